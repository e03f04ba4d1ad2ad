/*
 * Reads and deletes supplier agreements for a product, lists a supplier's manufacturers, and loads
 * stock rows from MySQL into entity objects, looked up by id, number, product or online shop id.
 * Each query method follows the same path: create a Connexion, take its MySqlCommand, bind named
 * parameters, set the SQL text, open the connection, read, close it, then clear the parameters
 * before returning. The stock readers all map a `select *` (or `stck.*`) of the stock table by
 * position, so ordinals 0 to 24 must match the table layout and the Stock constructor. Lookups
 * that find nothing give back null, 0 or an empty collection instead of throwing.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using RENSATIX;
using static ShopifySync.Synchronisation;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {


        public partial class Produit
        {
            #region ENTENTE FOURNISSEUR

            /// <summary>
            /// Retourne l'entente fournisseur pour un produit
            /// </summary>
            /// <param name="idProduit">Id du produit</param>
            /// <param name="idFourn">Id du fournisseur</param>
            /// <param name="database">Database</param>
            /// <param name="address">Address</param>
            /// <param name="pooling">Pooling</param>
            /// <returns>L'entente fournisseur pour le produit(idProduit)</returns>
            public RENSATIX.Entites.Produit.EntenteFournisseur GetEntenteFournisseur(int idProduit, int idFourn, string database = null, string address = null, bool pooling = false)
            {
                // Unlike most methods here, the caller picks the database, address and pooling;
                // pooling defaults to false here, while the stock readers that expose it default
                // to true.
                using (Connexion c = new Connexion(database, address, pooling))
                {
                    // All work goes through the command exposed by c; its connection is opened and
                    // closed explicitly around the read.
                    MySqlCommand cmd = c.MySqlCommande;
                    // Both ids are bound as named parameters, so their values never become part of
                    // the SQL text.
                    cmd.Parameters.Add("@idProduit", DbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;
                    cmd.CommandText = "select * from produit_entente_fournisseur where idproduit = @idProduit and idfournisseur = @idFourn;";

                    ((DbConnection)cmd.Connection).Open();
                    // Only the first matching row is used, even if several rows share the same
                    // product and supplier pair.
                    MySqlDataReader query = cmd.ExecuteReader();
                    // Starting from null means a pair with no agreement row returns null to the
                    // caller.
                    RENSATIX.Entites.Produit.EntenteFournisseur entente = null;
                    if (query.Read())
                    {
                        // Columns 0 and 1 are read as non-null ints and passed to the constructor;
                        // a NULL in either would make its GetInt32 call throw.
                        entente = new RENSATIX.Entites.Produit.EntenteFournisseur(query.GetInt32(0), query.GetInt32(1));
                        // Columns 2 to 7 are optional: each property is assigned only when its
                        // column is not NULL, so a NULL leaves that property as the constructor
                        // set it.
                        if (!query.IsDBNull(2))
                            entente.DateEffective = query.GetDateTime(2);
                        if (!query.IsDBNull(3))
                            entente.DateFin = query.GetDateTime(3);
                        if (!query.IsDBNull(4))
                            entente.EscompteSurPDSF = query.GetDecimal(4);
                        if (!query.IsDBNull(5))
                            entente.EscompteAdditionnel = query.GetDecimal(5);
                        if (!query.IsDBNull(6))
                            entente.PrixFournisseurNet = query.GetDecimal(6);
                        if (!query.IsDBNull(7))
                            entente.DerniereModification = query.GetDateTime(7);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    // Clearing removes the @idProduit and @idFourn bindings added above from the
                    // command that c exposes.
                    cmd.Parameters.Clear();
                    return entente;
                }
            }

            /// <summary>
            /// Supprimer une entente fournisseur
            /// </summary>
            /// <param name="idProduit">Id du produit</param>
            /// <param name="idFourn">Id du fournisseur</param>
            public void SupprimerEntenteFournisseur(int idProduit, int idFourn)
            {
                // Uses the Connexion(true) overload, so the caller cannot choose a database or
                // address for the delete.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idProduit", DbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;
                    // Removes every row for the pair; if none exists the statement simply affects
                    // nothing.
                    cmd.CommandText = "delete from produit_entente_fournisseur where idproduit = @idProduit and idfournisseur = @idFourn;";
                    ((DbConnection)cmd.Connection).Open();
                    // The affected-row count returned by ExecuteNonQuery is discarded, so the
                    // caller cannot tell whether anything was deleted.
                    cmd.ExecuteNonQuery();
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                }
            }
            #endregion
            /// <summary>
            /// Builds the sorted, de-duplicated list of manufacturers tied to one supplier, drawn
            /// from two tables.
            /// </summary>
            public string[] GetFabricantDistinctParFournisseur(int idFourn, string numFourn)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    // The supplier is matched two ways: its id against
                    // categories_marge_profit.idfournisseur and its number against
                    // stock.fournisseur; the two arguments are not checked against each other.
                    cmd.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;
                    cmd.Parameters.Add("@numFourn", DbType.String).Value = numFourn;

                    // Example: if the stock branch yields 'A','B','A' and the margin branch yields
                    // 'B','C', union all gives five rows and distinct plus order by returns A, B,
                    // C. NULL is dropped in both branches (the first by is not null, the second
                    // because NULL <> '' is not true), but an empty string is filtered only from
                    // the margin branch.
                    cmd.CommandText = "select distinct(Fabricant) from (" +
                        "select p.fabricant Fabricant from produit as p join stock as stck on stck.idproduit = p.id and stck.fournisseur = @numFourn where p.fabricant is not null " +
                        "union all " +
                        "select fabricant Fabricant from categories_marge_profit where idfournisseur = @idFourn and fabricant <> '') x order by Fabricant;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    List<string> list = new List<string>();
                    while (query.Read())
                    {
                        // GetString cannot meet a NULL here because both branches of the query
                        // exclude them.
                        list.Add(query.GetString(0));
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();


                    // A supplier with no manufacturers gets an empty array, not null.
                    return list.ToArray();
                }
            }
        }

        public partial class Stock
        {
            #region CONSTRUCTEUR
            /// <summary>
            /// Empty constructor; the methods keep no state between calls and each opens its own
            /// Connexion.
            /// </summary>
            public Stock()
            {


            }

            #endregion

            /// <summary>
            /// Translates a stock primary key id into its numero.
            /// </summary>
            public int GetNumStockParId(int id)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "select numero from stock where id = @idStck;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    // numero stays 0 when no stock row has that id, so 0 also means not found.
                    Int32 numero = 0;


                    if (query.Read())
                        numero = query.GetInt32(0);
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return numero;
                }
            }

            /// <summary>
            /// Looks a stock row up by numero rather than by primary key; pooling is always passed
            /// as true here.
            /// </summary>
            public RENSATIX.Entites.Stock GetStockParNumero(int numero, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                    cmd.CommandText = "select * from stock where numero = @num;";
                    ((DbConnection)cmd.Connection).Open();
                    // Only the first row is mapped; any further rows with the same numero are
                    // ignored.
                    MySqlDataReader query = cmd.ExecuteReader();
                    RENSATIX.Entites.Stock stck = null;
                    if (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        // Columns 20, 21, 22 and 24 are the only ones guarded against NULL; the
                        // first three map to nullable locals, while idFolder falls back to an
                        // empty string instead of null.
                        DateTime? date_reception = null; if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        // Ordinal map shared by every stock reader: 0–2 int, 3–4 DateTime, 5–6
                        // string, 7 double, 8 decimal, 9–10 string, 11–12 double, 13 int, 14
                        // double, 15–16 decimal, 17–19 read as Int16 then turned into bool (0
                        // gives false, 1 or 2 gives true), 20–22 nullable, 23 bool, 24 string. A
                        // NULL in any unguarded column makes its Get call throw.
                        stck = new RENSATIX.Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }

            /// <summary>
            /// Retourne l'article(Stock) correspondant à l'id recu en paramétre
            /// </summary>
            /// <param name="idStck">id Stock</param>
            /// <param name="database">database</param>
            /// <param name="pooling">Permet de chager les connexions via le pooling (idéal lors de la synchronisation des stocks avec les boutiques en ligne)</param>
            /// <returns>Retourne l'article(Stock) correspondant à l'id recu en paramétre</returns>
            public RENSATIX.Entites.Stock GetStockParId(int idStck,
                string database = null,
                string address = null,
                bool pooling = true,
                int port = 0,
                string user = null,
                string pwd = null)
            {
                // The only reader that forwards port, user and password to Connexion, so a caller
                // can reach a server other than the one the shorter overloads use; pooling
                // defaults to true.
                using (Connexion c = new Connexion(database, address, pooling, port, user, pwd))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStck;
                    cmd.CommandText = "select * from stock where id = @idStck;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    // null is returned when no stock row has this id.
                    RENSATIX.Entites.Stock stck = null;
                    if (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);


                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);

                        // Same argument order as GetStockParNumero; if the stock table or the
                        // constructor changes, every reader in this class must change with it.
                        stck = new RENSATIX.Entites.Stock(
                            query.GetInt32(0),
                            query.GetInt32(1),
                            query.GetInt32(2),
                            query.GetDateTime(3),
                            query.GetDateTime(4),
                            query.GetString(5),
                            query.GetString(6),
                            query.GetDouble(7),
                            query.GetDecimal(8),
                            query.GetString(9),
                            query.GetString(10),
                            query.GetDouble(11),
                            query.GetDouble(12),
                            query.GetInt32(13),
                            query.GetDouble(14),
                            query.GetDecimal(15),
                            query.GetDecimal(16),
                            Convert.ToBoolean(query.GetInt16(17)),
                            Convert.ToBoolean(query.GetInt16(18)),
                            Convert.ToBoolean(query.GetInt16(19)),
                            cout_share,
                            pourc_share_retour,
                            date_reception, query.GetBoolean(23),
                            idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }

            /// <summary>
            /// Finds the stock row linked to a Shopify id through stock_en_ligne; which Shopify
            /// column is matched depends on the shop the online order came from.
            /// </summary>
            public Entites.Stock GetStockParShopifyId(long shopify_id, Boutique boutiqueDeLaCommandeEnLigne)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    // The long is bound with MySqlDbType.UInt64.
                    cmd.Parameters.Add("@shopify_id", MySqlDbType.UInt64).Value = shopify_id;
                    // Boutique, brought in by the using static directive, selects the column:
                    // original matches shopify_id, deuxième matches shopify_idboutique2.
                    if (boutiqueDeLaCommandeEnLigne == Boutique.original)
                        cmd.CommandText = "select stck.* from stock_en_ligne as param join stock as stck on stck.id = param.idstock where param.shopify_id = @shopify_id;";
                    else if (boutiqueDeLaCommandeEnLigne == Boutique.deuxième)

                        cmd.CommandText = "select stck.* from stock_en_ligne as param join stock as stck on stck.id = param.idstock where param.shopify_idboutique2 = @shopify_id;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    Entites.Stock stck = null;
                    // The join selects only stck.*, so the ordinals line up with the plain stock
                    // selects used by the other readers.
                    if (query.Read())
                    {
                        // Nullable columns are read the same way as in GetStockParId, so a missing
                        // reception date or shared cost stays null.
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        // Unqualified Stock inside this nested class would name GetDatabase.Stock
                        // itself, so the entity is written Entites.Stock to reach
                        // RENSATIX.Entites.Stock.
                        stck = new Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }


            /// <summary>
            /// Same lookup as GetStockParShopifyId but matched on shopify_id_archived, with no shop
            /// argument.
            /// </summary>
            public Entites.Stock GetStockParShopifyIdArchived(long shopify_id)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@shopify_id", MySqlDbType.UInt64).Value = shopify_id;
                  
                    cmd.CommandText = "select stck.* from stock_en_ligne as param join stock as stck on stck.id = param.idstock where param.shopify_id_archived = @shopify_id;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    Entites.Stock stck = null;
                    // Returns null when no stock_en_ligne row carries this id in
                    // shopify_id_archived or its idstock has no stock row.
                    if (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        stck = new Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }
            /// <summary>
            /// Retourne l'article(Stock) correspondant au stock recu en paramétre
            /// </summary>
            /// <param name="numStock">Numéro Stock</param>
            /// <param name="idProduit">idProduit</param>
            /// <returns>Retourne l'article(Stock) correspondant au stock recu en paramétre</returns>
            public RENSATIX.Entites.Stock GetStockParIdProduitetNumStock(int numStock, int idProduit)
            {
                // Both conditions must hold, so a numero that belongs to another product returns
                // null.
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    // Parameters are bound by name, so their order here does not need to follow
                    // the WHERE clause.
                    cmd.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@numStock", MySqlDbType.Int32).Value = numStock;
                    cmd.CommandText = "SELECT * FROM stock WHERE idProduit = @idProduit AND Numero = @numStock;";

                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    RENSATIX.Entites.Stock stck = null;
                    if (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        stck = new RENSATIX.Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }




            /// <summary>
            /// Retourne l'article(Stock) correspondant aux paramètres recu en paramétre
            /// </summary>
            /// <param name="idProduit">idProduit</param>
            /// <param name="database">database</param>
            /// <param name="address">address</param>
            /// <param name="pooling">pooling</param>
            /// <returns>Retourne le premier article(Stock) du produit recu en paramétre</returns>
            public RENSATIX.Entites.Stock GetStockParIdProduit(int idProduit, string database = null, string address = null, bool pooling = true)
            {
                // The caller can choose database, address and pooling; pooling defaults to true.
                using (Connexion c = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // limit 1 with no order by, so when a product has several stock rows the one
                    // returned is whichever the server yields first.
                    cmd.CommandText = "select * from stock where idproduit = @idProd limit 1;";

                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    RENSATIX.Entites.Stock stck = null;
                    // null is returned when the product has no stock row at all.
                    if (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        stck = new RENSATIX.Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder);
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return stck;
                }
            }

            /// <summary>
            /// Lists all stock rows of a product; pooling is always passed as true.
            /// </summary>
            public List<Entites.Stock> GetLstStockParProduit(int idProduit, string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address, true))
                {
                    MySqlCommand cmd = c.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // Rows come highest numero first, e.g. numeros 3, 7, 5 come back as 7, 5, 3.
                    cmd.CommandText = "select * from stock where idproduit = @idProd order by numero desc;";
                    ((DbConnection)cmd.Connection).Open();
                    MySqlDataReader query = cmd.ExecuteReader();
                    // The list starts empty, so a product with no stock returns an empty list
                    // rather than null.
                    List<Entites.Stock> list = new List<Entites.Stock>();

                    // The nullable locals are declared inside the loop, so each row starts from
                    // null or an empty string and no value carries over from the previous row.
                    while (query.Read())
                    {
                        decimal? cout_share = null;
                        decimal? pourc_share_retour = null;
                        DateTime? date_reception = null;
                        string idFolder = string.Empty;
                        if (!query.IsDBNull(24))
                            idFolder = query.GetString(24);

                        if (!query.IsDBNull(20))
                            cout_share = query.GetDecimal(20);
                        if (!query.IsDBNull(21))
                            pourc_share_retour = query.GetDecimal(21);
                        if (!query.IsDBNull(22))
                            date_reception = query.GetDateTime(22);
                        // Each row goes through the same constructor call and ordinal map as the
                        // single-row readers.
                        list.Add(new RENSATIX.Entites.Stock(query.GetInt32(0), query.GetInt32(1), query.GetInt32(2), query.GetDateTime(3), query.GetDateTime(4), query.GetString(5), query.GetString(6), query.GetDouble(7), query.GetDecimal(8), query.GetString(9), query.GetString(10), query.GetDouble(11), query.GetDouble(12), query.GetInt32(13), query.GetDouble(14), query.GetDecimal(15), query.GetDecimal(16), Convert.ToBoolean(query.GetInt16(17)), Convert.ToBoolean(query.GetInt16(18)), Convert.ToBoolean(query.GetInt16(19)), cout_share, pourc_share_retour, date_reception, query.GetBoolean(23), idFolder));
                    }
                    ((DbConnection)cmd.Connection).Close();
                    cmd.Parameters.Clear();
                    return list;
                }
            }
           
        }
    }
}
