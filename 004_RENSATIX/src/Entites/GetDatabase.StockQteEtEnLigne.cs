/*
 * Reads and updates MySQL `stock` rows: it lists a product's stock entries, finds the latest
 * matching entry, sums undelivered, on-hand and inventory quantities, and sets the online flag.
 * Every method creates its own `Connexion` in a `using` block. It then adds parameters to that
 * connection's `MySqlCommande`, sets the SQL text and opens the connection, then runs the query
 * and closes it. All methods but `GetNbreStock` then clear the parameters. Five methods map a
 * `stock` row to `Entites.Stock` the same way, by column position 0 to 24. Because of that, the
 * column order of the `stock` table and the constructor's parameter order must stay in step.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Stock
        {
            /// <summary>
            /// Returns every stock entry of the product, sorted by `numero` descending, each paired
            /// with the date of an order linked through `detail_commande`. The left joins keep
            /// entries that have no order line; for those, `c.date` is NULL and `DateCommande` is
            /// not set.
            /// </summary>
            public List<Entites.Stock> GetLstStockParProduitAvecDateCommande(int idProduit)
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;
                    MyCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                    // `group by stck.id` collapses the rows produced by several order lines into
                    // one row per stock entry. When more than one order exists, the query does not
                    // fix which order's date is returned.
                    MyCommande.CommandText = "select stck.*, c.date from stock as stck " +
                        "left join detail_commande as dtl on dtl.idstock = stck.id " +
                        "left join commande as c on c.id = dtl.idcommande " +
                        "where stck.idproduit = @idProd " +
                        "group by stck.id order by stck.numero desc;";

                    MyCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    List<Entites.Stock> lstStck = new List<Entites.Stock>();

                    while (MyReader.Read())
                    {
                        decimal? qteAffecter = null;
                        // Only ordinals 20, 21, 22 and 24 are checked for NULL. NULL becomes null
                        // for the two quantities and the date, and `string.Empty` for the
                        // observation. Every other column read below must hold a value.
                        if (!MyReader.IsDBNull(20))
                            qteAffecter = MyReader.GetDecimal(20);

                        decimal? qteBonLiv = null;
                        if (!MyReader.IsDBNull(21))
                            qteBonLiv = MyReader.GetDecimal(21);

                        DateTime? DateLivOptimum = null;
                        if (!MyReader.IsDBNull(22))
                            DateLivOptimum = MyReader.GetDateTime(22);

                        string obs = string.Empty;
                        if (!MyReader.IsDBNull(24))
                            obs = MyReader.GetString(24);

                        // Columns 17 to 19 are read as 16-bit integers, and `Convert.ToBoolean`
                        // turns any nonzero value into true; column 23 is read directly as a
                        // boolean. The argument order must match the `Entites.Stock` constructor
                        // exactly.
                        Entites.Stock stck = new Entites.Stock(MyReader.GetInt32(0), MyReader.GetInt32(1), MyReader.GetInt32(2), MyReader.GetDateTime(3), MyReader.GetDateTime(4),
                            MyReader.GetString(5), MyReader.GetString(6), MyReader.GetDouble(7), MyReader.GetDecimal(8), MyReader.GetString(9), MyReader.GetString(10),
                            MyReader.GetDouble(11), MyReader.GetDouble(12), MyReader.GetInt32(13), MyReader.GetDouble(14), MyReader.GetDecimal(15), MyReader.GetDecimal(16),
                            Convert.ToBoolean(MyReader.GetInt16(17)), Convert.ToBoolean(MyReader.GetInt16(18)), Convert.ToBoolean(MyReader.GetInt16(19)),
                            qteAffecter, qteBonLiv, DateLivOptimum, MyReader.GetBoolean(23), obs);

                        // Ordinal 25 is `c.date`, because the select lists it right after
                        // `stck.*`. If a column is added to or removed from `stock`, this ordinal
                        // and the 0–24 ordinals above shift.
                        if (!MyReader.IsDBNull(25))
                            stck.DateCommande = MyReader.GetDateTime(25);

                        lstStck.Add(stck);
                    }

                    // The parameters are cleared after closing so the names added above do not
                    // stay on the command.
                    myConnection.MySqlCommande.Connection.Close();
                    MyCommande.Parameters.Clear();

                    return lstStck;
                }
            }

            /// <summary>
            /// Totals the quantity of a stock entry that sits on deliveries not yet completed,
            /// optionally limited to one branch. The SQL is two halves joined by `union all`, and
            /// an outer `sum` adds up their rows. If no row matches, the sum is NULL and 0 is
            /// returned.
            /// </summary>
            public decimal GetQteNonExpedie(int idStck, int idSucc)
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;
                    // The five status ids are found in the in-memory status list by their
                    // `Numero`. If a `Numero` is absent, `Find` returns null and reading `Id`
                    // throws before any SQL runs.
                    MyCommande.Parameters.Add("@cmpl", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(x => x.Numero == 9).Id;
                    MyCommande.Parameters.Add("@exp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(x => x.Numero == 4).Id;
                    MyCommande.Parameters.Add("@ann", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(x => x.Numero == 5).Id;
                    MyCommande.Parameters.Add("@pexp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(x => x.Numero == 7).Id;
                    MyCommande.Parameters.Add("@ppp", MySqlDbType.Int32).Value = Singleton.GetInstance.LstStatutInstallation.Find(x => x.Numero == 8).Id;
                    MyCommande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;

                    // A branch id of 0 or less means all branches. `@idSucc` is added only when
                    // the matching join is also appended, so the parameter and the SQL text stay
                    // consistent.
                    if (idSucc > 0)
                        MyCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // The first half sums the quantities on every delivery-location row of this
                    // stock entry. Each value is cast to `decimal(12,4)` so the union and the
                    // outer sum work on exact decimals.
                    MyCommande.CommandText = "select sum(Qte) from (" +
                        "select sum(cast(ll.qte_livree as decimal(12,4))) Qte from livraisons as l " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock and ls.idstock = @idStck ";

                    // The branch filter is an inner join on `localisation`, so location rows
                    // belonging to other branches drop out of the sum.
                    if (idSucc > 0)
                        MyCommande.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";

                    // Deliveries in any of the five looked-up statuses, or in status 0, are left
                    // out of the first half. The second half then adds back the `@pexp` and `@ppp`
                    // deliveries with their own rule.
                    MyCommande.CommandText += "where l.statut <> @exp and l.statut<> @ann and l.statut <> 0 and l.statut<> @pexp and l.statut<> @ppp and l.statut <> @cmpl " +
                        "union all " +
                        "select if (l.statut = @pexp, sum(cast(ll.qte_livree as decimal(12,4))) -(select qte_reelle_livre from livraison_traite where idlivraison = l.idlivraisons and idlignetransaction = ln.idlignetransaction), sum(cast(ll.qte_livree as decimal(12,4)))) Qte " +
                        "from livraisons as l join livraison_traite as ln on ln.idlivraison = l.idlivraisons " +
                        "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons and ll.iddetail_transac = ln.idlignetransaction " +
                        "join localisationstock as ls on ls.id = ll.idlocalisation_stock and ls.idstock = @idStck ";

                    // The same branch join is repeated in the second half so both halves filter
                    // the same locations.
                    if (idSucc > 0)
                        MyCommande.CommandText += "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";

                    // The second half yields one row per delivery. For `@pexp`, it subtracts the
                    // `qte_reelle_livre` recorded in `livraison_traite` from the delivered sum.
                    // For `@ppp`, the full sum counts. Example: a `@pexp` delivery with location
                    // rows of 10 and 5 and a recorded 12 gives 3. Adding an open delivery of 4
                    // from the first half returns 7.
                    MyCommande.CommandText += "where l.statut = @pexp or l.statut = @ppp group by l.idlivraisons) x;";

                    MyCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    decimal qte = 0;

                    // The outer `sum` always returns one row; it is NULL when neither half
                    // matched, and `qte` then stays 0.
                    if (MyReader.Read())
                    {
                        if (!MyReader.IsDBNull(0))
                            qte = MyReader.GetDecimal(0);
                    }

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();

                    return qte;
                }
            }

            /// <summary>
            /// Sets `en_ligne` on every stock entry whose product belongs to the given category, in
            /// a single multi-table update.
            /// </summary>
            public void UpdateEnLigneParIdCategorie(int idCategorie, bool enLigne)
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;
                    MyCommande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    // `Convert.ToInt16` maps true to 1 and false to 0, which is the value stored
                    // in `en_ligne`.
                    MyCommande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(enLigne);

                    // The join condition on `categorieproduit` acts as the filter, so only stock
                    // rows of products in that category are updated.
                    MyCommande.CommandText = "update stock as stck join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat set stck.en_ligne = @enLigne;";

                    myConnection.MySqlCommande.Connection.Open();

                    MyCommande.ExecuteNonQuery();

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets `en_ligne` on every stock entry of one product. The optional database, address
            /// and pooling values go straight to the `Connexion` constructor.
            /// </summary>
            public void UpdateEnLigneParIdProduit(int idProduit, bool enLigne, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion myConnection = new Connexion(database, address, pooling))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;
                    MyCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    MyCommande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(enLigne);
                    MyCommande.Parameters.Add("@desactiver", MySqlDbType.Int16).Value = Convert.ToInt16(!enLigne);

                    MyCommande.CommandText = "update stock as stck set stck.en_ligne = @enLigne where stck.idproduit = @idProd;";

                    myConnection.MySqlCommande.Connection.Open();

                    MyCommande.ExecuteNonQuery();

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets `en_ligne` on every stock entry of a product and sets the product's option
            /// combinations to the opposite state. Putting the product online therefore re-enables
            /// its combinations, and taking it offline disables them.
            /// </summary>
            public void UpdateEnLigneParIdProduitEtDesactiverCombinaison(int idProduit, bool enLigne, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion myConnection = new Connexion(database, address, pooling))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;
                    MyCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    MyCommande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = Convert.ToInt16(enLigne);
                    // `@desactiver` is the inverse of `@enLigne`: `enLigne` true gives 0, false
                    // gives 1.
                    MyCommande.Parameters.Add("@desactiver", MySqlDbType.Int16).Value = Convert.ToInt16(!enLigne);

                    // Both statements are sent as one batch in a single `ExecuteNonQuery` and run
                    // in the order written, each filtered by the same `@idProd`.
                    MyCommande.CommandText = "update stock as stck set stck.en_ligne = @enLigne where stck.idproduit = @idProd;update produit_sous_option_combinaison set desactiver = @desactiver where idproduit = @idProd;";

                    myConnection.MySqlCommande.Connection.Open();

                    MyCommande.ExecuteNonQuery();

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Counts the stock rows whose `numero` is greater than 1; rows with `numero` 1 or
            /// lower are not counted. No parameters are used, so there is nothing to clear
            /// afterwards.
            /// </summary>
            public int GetNbreStock()
            {
                using (Connexion myConnection = new Connexion(true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.CommandText = "select count(id) from stock where numero > 1;";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    int nbr = 0;

                    // `count` always returns one row, so `nbr` is 0 only when no row matches.
                    if (MyReader.Read())
                        nbr = MyReader.GetInt32(0);

                    myConnection.MySqlCommande.Connection.Close();

                    return nbr;
                }
            }

            /// <summary>
            /// Returns a two-element array for one stock entry. Index 0 is the quantity across all
            /// its locations valued at cost, and index 1 is the same quantity valued at retail
            /// price (`prixdetail`), both rounded to 2 decimals.
            /// </summary>
            public decimal[] GetValeurEnInventaire(int idStock, string database = null, string address = null)
            {
                using (Connexion myConnection = new Connexion(database, address, true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@idStock", MySqlDbType.Int32).Value = idStock;

                    // The unit cost is the entry's own `coutachat` when the category has
                    // `mode_reservation` 0 or `aucune_incidence` 5, and the product's `coutmoyen`
                    // otherwise. Example: locations holding 3 and 2 with `coutachat` 4 and
                    // `prixdetail` 10 give [20.00, 50.00].
                    MyCommande.CommandText = "SELECT CAST(SUM(IF(ls.quantite IS NULL, 0, ls.Quantite * (IF(c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat, p.coutmoyen)))) AS DECIMAL (9 , 2 )), " +
                        "CAST(SUM(IF(ls.quantite IS NULL, 0, ls.quantite * stck.prixdetail)) AS DECIMAL (9 , 2 )) " +
                        "FROM stock AS stck " +
                        "JOIN produit AS p ON p.id = stck.idproduit " +
                        "JOIN categories AS c ON c.idcategories = p.categorieproduit " +
                        "JOIN localisationstock AS ls ON ls.idstock = stck.id " +
                        "WHERE stck.Id = @idStock;";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    // Both slots start at 0. An entry with no location row makes the inner join
                    // return nothing, so the sums are NULL and both values stay 0.
                    decimal[] valInv = new decimal[2];

                    if (MyReader.Read())
                    {
                        if (!MyReader.IsDBNull(0))
                            valInv[0] = MyReader.GetDecimal(0);
                        if (!MyReader.IsDBNull(1))
                            valInv[1] = MyReader.GetDecimal(1);
                    }

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return valInv;
                }
            }

            /// <summary>
            /// Sums the quantity of a stock entry held in the locations of one branch and returns
            /// it as a double, 0 when no location matches.
            /// </summary>
            public double GetEnMainParSucc(int idStock, int idSucc, bool locRetourBloque, string database = null, string address = null)
            {
                using (Connexion myConnection = new Connexion(database, address,true))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                    MyCommande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;

                    // When `locRetourBloque` is true, locations of type 4 are left out of the sum;
                    // otherwise every location of the branch counts.
                    if (!locRetourBloque)
                        MyCommande.CommandText = "select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = @idStck;";
                    else
                        MyCommande.CommandText = "select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 4 where ls.idstock = @idStck;";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    double qteEnMain = 0;

                    if (MyReader.Read())
                    {
                        if (!MyReader.IsDBNull(0))
                            qteEnMain = MyReader.GetDouble(0);
                    }

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return qteEnMain;
                }
            }

            /// <summary>
            /// Returns the product's stock entry with the highest id, or null when the product has
            /// none.
            /// </summary>
            public Entites.Stock GetDernierStockPourUnProduit(int ceProduit, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion myConnection = new Connexion(database, address, pooling))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@ceProduit", MySqlDbType.Int32).Value = ceProduit;

                    MyCommande.CommandText = "SELECT * FROM stock where idproduit = @ceProduit order by id desc limit 1";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    Entites.Stock Stock = null;

                    if (MyReader.Read())
                    {
                        decimal? qteAffecter = null;
                        if (!MyReader.IsDBNull(20))
                            qteAffecter = MyReader.GetDecimal(20);

                        decimal? qteBonLiv = null;
                        if (!MyReader.IsDBNull(21))
                            qteBonLiv = MyReader.GetDecimal(21);

                        DateTime? DateLivOptimum = null;
                        if (!MyReader.IsDBNull(22))
                            DateLivOptimum = MyReader.GetDateTime(22);

                        string obs = string.Empty;
                        if (!MyReader.IsDBNull(24))
                            obs = MyReader.GetString(24);

                        Stock = new Entites.Stock(MyReader.GetInt32(0), MyReader.GetInt32(1), MyReader.GetInt32(2), MyReader.GetDateTime(3), MyReader.GetDateTime(4),
                            MyReader.GetString(5), MyReader.GetString(6), MyReader.GetDouble(7), MyReader.GetDecimal(8), MyReader.GetString(9), MyReader.GetString(10),
                            MyReader.GetDouble(11), MyReader.GetDouble(12), MyReader.GetInt32(13), MyReader.GetDouble(14), MyReader.GetDecimal(15), MyReader.GetDecimal(16),
                            Convert.ToBoolean(MyReader.GetInt16(17)), Convert.ToBoolean(MyReader.GetInt16(18)), Convert.ToBoolean(MyReader.GetInt16(19)), 
                            qteAffecter, qteBonLiv, DateLivOptimum, MyReader.GetBoolean(23), obs);
                    }

                    // For a promotional entry, the purchase cost is replaced by that of the
                    // product's latest non-promotional entry. If no such entry exists, the
                    // promotional cost is kept.
                    if(Stock != null && Stock.EstPromotion)
                    {
                        // The first reader must be closed before a second query runs on the same
                        // connection, because MySQL allows only one open reader per connection.
                        MyReader.Close();

                        // The same command is reused, so the `@ceProduit` parameter added earlier
                        // still applies to this query.
                        MyCommande.CommandText = "SELECT coutachat FROM stock where idproduit = @ceProduit and est_promotion = 0 order by id desc limit 1";

                        MyReader = MyCommande.ExecuteReader();

                        if (MyReader.Read())
                        {
                            Stock.coutAchat = MyReader.GetDouble(0);
                        }
                    }

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return Stock;
                }
            }
            /// <summary>
            /// Returns the newest entry (highest id) of the product that carries this `lotteinture`
            /// value, or null if none matches. The `Connexion` is built without a pooling argument
            /// here.
            /// </summary>
            public Entites.Stock GetStockParProduitEtLot(int ceProduit, string lot, string database = null, string address = null)
            {
                using (Connexion myConnection = new Connexion(database, address))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@ceProduit", MySqlDbType.Int32).Value = ceProduit;
                    MyCommande.Parameters.Add("@lot", MySqlDbType.String).Value = lot;

                    // `limit 1` after `order by id desc` keeps only the most recent entry when
                    // several share the same product and lot.
                    MyCommande.CommandText = "SELECT * FROM stock where idproduit = @ceProduit and lotteinture = @lot order by id desc limit 1";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    Entites.Stock Stock = null;

                    if (MyReader.Read())
                    {
                        decimal? qteAffecter = null;
                        if (!MyReader.IsDBNull(20))
                            qteAffecter = MyReader.GetDecimal(20);

                        decimal? qteBonLiv = null;
                        if (!MyReader.IsDBNull(21))
                            qteBonLiv = MyReader.GetDecimal(21);

                        DateTime? DateLivOptimum = null;
                        if (!MyReader.IsDBNull(22))
                            DateLivOptimum = MyReader.GetDateTime(22);

                        string obs = string.Empty;
                        if (!MyReader.IsDBNull(24))
                            obs = MyReader.GetString(24);

                        Stock = new Entites.Stock(MyReader.GetInt32(0), MyReader.GetInt32(1), MyReader.GetInt32(2), MyReader.GetDateTime(3), MyReader.GetDateTime(4),
                            MyReader.GetString(5), MyReader.GetString(6), MyReader.GetDouble(7), MyReader.GetDecimal(8), MyReader.GetString(9), MyReader.GetString(10),
                            MyReader.GetDouble(11), MyReader.GetDouble(12), MyReader.GetInt32(13), MyReader.GetDouble(14), MyReader.GetDecimal(15), MyReader.GetDecimal(16),
                            Convert.ToBoolean(MyReader.GetInt16(17)), Convert.ToBoolean(MyReader.GetInt16(18)), Convert.ToBoolean(MyReader.GetInt16(19)),
                             qteAffecter, qteBonLiv, DateLivOptimum, MyReader.GetBoolean(23), obs);
                    }
                    

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return Stock;
                }
            }
            /// <summary>
            /// Looks up a lot across all products and returns the newest entry (highest id) with
            /// that `lotteinture`, or null. When the same lot value appears under different
            /// products, the product is not considered.
            /// </summary>
            public Entites.Stock GetStockParLotTeinture(string lot, string database = null, string address = null)
            {
                using (Connexion myConnection = new Connexion(database, address))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@lot", MySqlDbType.String).Value = lot;

                    MyCommande.CommandText = "SELECT * FROM stock where lotteinture = @lot order by id desc limit 1";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    Entites.Stock Stock = null;

                    if (MyReader.Read())
                    {
                        decimal? qteAffecter = null;
                        if (!MyReader.IsDBNull(20))
                            qteAffecter = MyReader.GetDecimal(20);

                        decimal? qteBonLiv = null;
                        if (!MyReader.IsDBNull(21))
                            qteBonLiv = MyReader.GetDecimal(21);

                        DateTime? DateLivOptimum = null;
                        if (!MyReader.IsDBNull(22))
                            DateLivOptimum = MyReader.GetDateTime(22);

                        string obs = string.Empty;
                        if (!MyReader.IsDBNull(24))
                            obs = MyReader.GetString(24);

                        Stock = new Entites.Stock(MyReader.GetInt32(0), MyReader.GetInt32(1), MyReader.GetInt32(2), MyReader.GetDateTime(3), MyReader.GetDateTime(4),
                            MyReader.GetString(5), MyReader.GetString(6), MyReader.GetDouble(7), MyReader.GetDecimal(8), MyReader.GetString(9), MyReader.GetString(10),
                            MyReader.GetDouble(11), MyReader.GetDouble(12), MyReader.GetInt32(13), MyReader.GetDouble(14), MyReader.GetDecimal(15), MyReader.GetDecimal(16),
                            Convert.ToBoolean(MyReader.GetInt16(17)), Convert.ToBoolean(MyReader.GetInt16(18)), Convert.ToBoolean(MyReader.GetInt16(19)),
                             qteAffecter, qteBonLiv, DateLivOptimum, MyReader.GetBoolean(23), obs);
                    }

                    
                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return Stock;
                }
            }

            /// <summary>
            /// Returns the product's newest stock entry (highest id) flagged `en_ligne = 1`, or
            /// null when none of its entries is online. An older online entry is returned even when
            /// a newer offline one exists.
            /// </summary>
            public Entites.Stock GetDernierStockVenduEnLigne(int ceProduit, string database = null, string address = null)
            {
                using (Connexion myConnection = new Connexion(database, address))
                {
                    MySqlCommand MyCommande = myConnection.MySqlCommande;

                    MyCommande.Parameters.Add("@ceProduit", MySqlDbType.Int32).Value = ceProduit;

                    // `en_ligne` is compared with 1, the value the update methods above store for
                    // true.
                    MyCommande.CommandText = "SELECT * FROM stock where en_ligne = 1 and idproduit = @ceProduit order by id desc limit 1";

                    myConnection.MySqlCommande.Connection.Open();
                    MySqlDataReader MyReader = MyCommande.ExecuteReader();

                    Entites.Stock Stock = null;

                    if (MyReader.Read())
                    {
                        decimal? qteAffecter = null;
                        if (!MyReader.IsDBNull(20))
                            qteAffecter = MyReader.GetDecimal(20);

                        decimal? qteBonLiv = null;
                        if (!MyReader.IsDBNull(21))
                            qteBonLiv = MyReader.GetDecimal(21);

                        DateTime? DateLivOptimum = null;
                        if (!MyReader.IsDBNull(22))
                            DateLivOptimum = MyReader.GetDateTime(22);

                        string obs = string.Empty;
                        if (!MyReader.IsDBNull(24))
                            obs = MyReader.GetString(24);

                        Stock = new Entites.Stock(MyReader.GetInt32(0), MyReader.GetInt32(1), MyReader.GetInt32(2), MyReader.GetDateTime(3), MyReader.GetDateTime(4),
                            MyReader.GetString(5), MyReader.GetString(6), MyReader.GetDouble(7), MyReader.GetDecimal(8), MyReader.GetString(9), MyReader.GetString(10),
                            MyReader.GetDouble(11), MyReader.GetDouble(12), MyReader.GetInt32(13), MyReader.GetDouble(14), MyReader.GetDecimal(15), MyReader.GetDecimal(16),
                            Convert.ToBoolean(MyReader.GetInt16(17)), Convert.ToBoolean(MyReader.GetInt16(18)), Convert.ToBoolean(MyReader.GetInt16(19)), 
                            qteAffecter, qteBonLiv, DateLivOptimum, MyReader.GetBoolean(23), obs);
                    }

                    myConnection.MySqlCommande.Connection.Close();

                    MyCommande.Parameters.Clear();
                    return Stock;
                }
            }
        }
    }
}
