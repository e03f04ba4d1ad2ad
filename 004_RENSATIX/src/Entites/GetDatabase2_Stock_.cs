/*
 * Reads lots from the stock table and their online-selling settings from stock_en_ligne, and turns
 * MySQL rows into RENSATIX.Entites.Stock and EnLigne objects. Every method takes the caller's
 * MySqlCommand and sets its text and parameters. It then runs a reader and builds the result, then
 * disposes the reader and clears the parameters, so one command can be passed from call to call.
 * Full-row methods read the stock columns by position 0 to 24 in the same order each time, so the
 * table's column order and the entity constructor's argument order must stay matched. Single-row
 * lookups return null or 0 when nothing matches.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using static RENSATIX.Entites.Stock;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {

        public partial class Stock
        {
            /// <summary>
            /// Loads every row of stock in whatever order the server returns them, since the query
            /// has no order by. Inside this nested Stock class the bare name Stock means the nested
            /// class, which is why the entity type is always written in full.
            /// </summary>
            public List<RENSATIX.Entites.Stock> GetLstStock(MySqlCommand commande)
            {
                commande.CommandText = "select * from stock;";
                // The reader stays open until Dispose below, and a MySQL connection allows one
                // open reader at a time, so nothing else may use the connection while the loop
                // runs.
                MySqlDataReader rd = commande.ExecuteReader();

                // An empty table gives an empty list, not null.
                List<RENSATIX.Entites.Stock> lstStockRetour = new List<RENSATIX.Entites.Stock>();
                while (rd.Read())
                {
                    // Columns 20, 21, 22 and 24 may be NULL and are mapped to null, null, null and
                    // an empty string. Every other column is read with no null check, so those
                    // columns must hold values.
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);

                    // Columns 17, 18 and 19 are read as 16-bit integers and turned into bools,
                    // where 0 gives false and any other value, such as 1 or 2, gives true. Column
                    // 23 is read directly with GetBoolean. The argument order must match the
                    // constructor's parameter order exactly.
                    lstStockRetour.Add(new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner));
                }
                // Disposing the reader frees the connection for the next command. Clearing the
                // parameters leaves the shared command empty for the next method, which adds its
                // own.
                rd.Dispose();
                commande.Parameters.Clear();

                return lstStockRetour;
            }

            /// <summary>
            /// Uses the same row mapping as GetLstStock but keeps only one product's lots and sorts
            /// them by numero from high to low. For example, lots numbered 3, 7 and 5 come back as
            /// 7, 5, 3.
            /// </summary>
            public List<RENSATIX.Entites.Stock> GetLstStockParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from stock where idproduit = @idProd order by numero desc;";
                MySqlDataReader rd = commande.ExecuteReader();

                List<RENSATIX.Entites.Stock> lstStockRetour = new List<RENSATIX.Entites.Stock>();
                while (rd.Read())
                {
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);

                    // Builds the entity from the same 25 column positions as GetLstStock. A change
                    // to the stock table layout has to be made in each copy of this mapping in the
                    // file.
                    lstStockRetour.Add(new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner));
                }

                rd.Dispose();
                commande.Parameters.Clear();

                return lstStockRetour;
            }
            /// <summary>
            /// Reads only five columns per lot of a product: number, supplier, purchase cost and
            /// online flag, plus the id. Each returned object comes from the parameterless
            /// constructor, so every other property keeps its default. There is no order by, so the
            /// list order is the server's.
            /// </summary>
            public List<RENSATIX.Entites.Stock> GetLstNumStckFournEtCoutParIdProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select id, numero, fournisseur, coutachat, en_ligne from stock where idproduit = @idProd;";
                MySqlDataReader rd = commande.ExecuteReader();

                List<RENSATIX.Entites.Stock> lstStock = new List<RENSATIX.Entites.Stock>();
                while (rd.Read())
                {
                    RENSATIX.Entites.Stock stk = new RENSATIX.Entites.Stock();
                    stk.id = rd.GetInt32(0);
                    stk.numero = rd.GetInt32(1);
                    stk.fournisseur = rd.GetString(2);
                    stk.coutAchat = rd.GetDouble(3);
                    // en_ligne is read as a small integer, where 0 gives false and any non-zero
                    // value gives true.
                    stk.VenduEnLigne = Convert.ToBoolean(rd.GetInt16(4));
                    
                    lstStock.Add(stk);
                }
                rd.Dispose();
                commande.Parameters.Clear();

                return lstStock;
            }
            /// <summary>
            /// Returns the purchase cost of one lot, or 0 when the id has no row. A missing lot and
            /// a lot with a stored cost of 0 therefore give the same result.
            /// </summary>
            public double GetCoutParIdStock(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "select coutachat from stock where id = @idStck;";
                MySqlDataReader rd = commande.ExecuteReader();

                double coutAchat = 0;
                if (rd.Read())
                    coutAchat = rd.GetDouble(0);
                rd.Dispose();
                commande.Parameters.Clear();

                return coutAchat;
            }
            /// <summary>
            /// Looks up a lot's id from its number, with 0 meaning no match. If more than one row
            /// has that number, the first row returned is used, and no order by picks which one.
            /// </summary>
            public int GetStockIdParNumero(MySqlCommand commande, int numStock)
            {
                commande.Parameters.Add("@numStock", MySqlDbType.Int32).Value = numStock;
                // Putting the parameter on the left compares the same as Numero = @numStock.
                commande.CommandText = "SELECT Id FROM stock WHERE @numStock = Numero;";
                MySqlDataReader rd = commande.ExecuteReader();

                int id = 0;
                if (rd.Read()) {
                    id = rd.GetInt32(0);
                }
                rd.Dispose();
                commande.Parameters.Clear();
                // id is already an int, so this conversion returns it unchanged.
                int retour = Convert.ToInt32(id);
                return retour;
            }
            /// <summary>
            /// Does the reverse of GetStockIdParNumero and maps an id to its lot number, with 0 for
            /// an unknown id.
            /// </summary>
            public int GetNumeroParId(MySqlCommand commande, int id)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                commande.CommandText = "SELECT Numero FROM stock WHERE Id = @id";
                MySqlDataReader rd = commande.ExecuteReader();

                int numero = 0;
                if (rd.Read()) 
                {
                    numero = rd.GetInt32(0);
                }
                rd.Dispose();
                commande.Parameters.Clear();
                return numero;
            }
            /// <summary>
            /// Finds one lot by product code and lot number through a join of produit and stock.
            /// p.numero is compared with LIKE, so % or _ inside codeProduit act as wildcards and
            /// can match several products. Only the first row read is kept, and null is returned
            /// when nothing matches.
            /// </summary>
            public RENSATIX.Entites.Stock GetStockParCodeProduitetNumStock(MySqlCommand commande, int numStock, string codeProduit)
            {
                commande.Parameters.Add("@prod", MySqlDbType.String).Value = codeProduit;
                commande.Parameters.Add("@numStck", MySqlDbType.Int32).Value = numStock;
                // stck.* returns only the stock columns, so the positions read below are the same
                // as in select * from stock.
                commande.CommandText = "select stck.* from produit as p join stock as stck on stck.idproduit = p.id and stck.numero = @numStck where p.numero like @prod;";
                MySqlDataReader rd = commande.ExecuteReader();

                // retour stays null when the join finds no row.
                RENSATIX.Entites.Stock retour = null;
                if (rd.Read())
                {
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);


                    retour = new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner);
                }
                rd.Dispose();
                commande.Parameters.Clear();

                return retour;
            }
            /// <summary>
            /// Finds the lot linked to an online-store product id. The store decides which id
            /// column is matched: Talmevo uses shopify_id and baseTeintureUS uses
            /// shopify_idboutique2. Returns null when no row matches.
            /// </summary>
            public RENSATIX.Entites.Stock GetStockParShopifyId(MySqlCommand commande, Int64 shopify_id, ShopifySync.Synchronisation.Boutique boutiqueDeLaCommandeEnLigne)
            {
                // The id is bound once and used by whichever query the store selects below.
                commande.Parameters.Add("@shopify_id", MySqlDbType.UInt64).Value = shopify_id;
                 
                // The two queries differ only in which stock_en_ligne column is compared. Both
                // join through idstock and return the stock columns in table order.
                if (boutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.Talmevo)
                    commande.CommandText = "select stck.* from stock_en_ligne as param join stock as stck on stck.id = param.idstock where param.shopify_id = @shopify_id;";
                else if (boutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.baseTeintureUS)
                    commande.CommandText = "select stck.* from stock_en_ligne as param join stock as stck on stck.id = param.idstock where param.shopify_idboutique2 = @shopify_id;";
                
                MySqlDataReader rd = commande.ExecuteReader();

                RENSATIX.Entites.Stock retour = null;
                // Only the first matching row becomes an entity, and any further rows are ignored.
                if (rd.Read())
                {
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);

                    retour = new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner);
                }
                rd.Dispose();
                commande.Parameters.Clear();

                return retour;
            }
            /// <summary>
            /// Returns the lot with the highest stock id among a product's lots. It returns null
            /// when the code has no product or the product has no lots. Unlike
            /// GetStockParCodeProduitetNumStock, the code is compared with =, so wildcards have no
            /// effect.
            /// </summary>
            public RENSATIX.Entites.Stock GetStockParCodeProduit(MySqlCommand commande, string codeProduit)
            {
                commande.Parameters.Add("@prod", MySqlDbType.String).Value = codeProduit;
                commande.CommandText = "select stck.* from produit as p join stock as stck on stck.idproduit = p.id where p.numero = @prod order by stck.id desc limit 1;";
                MySqlDataReader rd = commande.ExecuteReader();

                RENSATIX.Entites.Stock retour = null;
                if (rd.Read())
                {
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);

                    retour = new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner);
                }
                rd.Dispose();
                commande.Parameters.Clear();

                return retour;
            }
            /// <summary>
            /// Récupère le stock qui a une lotteinture égale au lot entré en paramètres. ATTENTION, la limite est 1. Donc, il faut que l'application corrigen en sorte qu'aucun stock en main n'ai le même lot
            /// </summary>
            public RENSATIX.Entites.Stock GetStockParLotTeinture(MySqlCommand commande, string lot)
            {
                commande.Parameters.Add("@lot", MySqlDbType.String).Value = lot;

                // When several rows share the lot, order by id desc picks the highest id. For
                // example, rows 12 and 40 with the same lotteinture give row 40.
                commande.CommandText = "SELECT * FROM stock where lotteinture = @lot order by id desc limit 1";

                MySqlDataReader rd = commande.ExecuteReader();

                RENSATIX.Entites.Stock retour = null;

                if (rd.Read())
                {
                    decimal? lotJoint = null;
                    if (rd.IsDBNull(20) == false)
                        lotJoint = rd.GetDecimal(20);

                    decimal? carvienroule = null;
                    if (rd.IsDBNull(21) == false)
                        carvienroule = rd.GetDecimal(21);

                    DateTime? dateFournisseur = null;
                    if (rd.IsDBNull(22) == false)
                        dateFournisseur = rd.GetDateTime(22);

                    string sectionner = string.Empty;
                    if (rd.IsDBNull(24) == false)
                        sectionner = rd.GetString(24);

                    retour = new RENSATIX.Entites.Stock(rd.GetInt32(0), rd.GetInt32(1), rd.GetInt32(2), rd.GetDateTime(3), rd.GetDateTime(4), rd.GetString(5), rd.GetString(6), rd.GetDouble(7), rd.GetDecimal(8), rd.GetString(9), rd.GetString(10), rd.GetDouble(11), rd.GetDouble(12), rd.GetInt32(13), rd.GetDouble(14), rd.GetDecimal(15), rd.GetDecimal(16), Convert.ToBoolean(rd.GetInt16(17)), Convert.ToBoolean(rd.GetInt16(18)), Convert.ToBoolean(rd.GetInt16(19)), lotJoint, carvienroule, dateFournisseur, rd.GetBoolean(23), sectionner);
                }
                rd.Dispose();
                commande.Parameters.Clear();

                return retour;
            }
            /// <summary>
            /// Returns null when the lot has no row in stock_en_ligne. Column 9 is not read
            /// here. Nullable columns 4, 5, 6, 7, 8 and 11 are only assigned when present, so EnLigne
            /// keeps its own defaults for those properties.
            /// </summary>
            public EnLigne GetParametreEnLigne(MySqlCommand commande, int idStock)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                commande.CommandText = "select * from stock_en_ligne where idstock = @id;";
                MySqlDataReader rd = commande.ExecuteReader();

                EnLigne stk = null;
                
                if (rd.Read())
                {
                    // Column 0 goes to the constructor. Columns 1, 2, 3 and 10 are read as small
                    // integers with no null check, so they must hold values, and each becomes true
                    // for any non-zero value.
                    stk = new EnLigne(rd.GetInt32(0));
                    stk.ShowOnHomePage = Convert.ToBoolean(rd.GetInt16(1));
                    stk.ShowQuantity = Convert.ToBoolean(rd.GetInt16(2));
                    stk.AllowBackorder = Convert.ToBoolean(rd.GetInt16(3));
                    
                    if (rd.IsDBNull(4) == false)
                        stk.IdDelaiLivraisonAvecQteEnMain = rd.GetInt32(4);
                    
                    if (rd.IsDBNull(5) == false)
                        stk.IdDelaiLivraisonSansQteEnMain = rd.GetInt32(5);
                    
                    if (rd.IsDBNull(6) == false)
                        stk.ShopifyID = rd.GetInt64(6);
                    
                    if (rd.IsDBNull(7) == false)
                        stk.ShopifyId2 = rd.GetInt64(7);
                    
                    if (rd.IsDBNull(8) == false)
                        stk.ShopifyArchivedID = rd.GetInt64(8);
                    
                    stk.RetarderSynchro = Convert.ToBoolean(rd.GetInt16(10));

                    if (rd.IsDBNull(11) == false)
                        stk.DateEnVigueurEnLigne = rd.GetDateTime(11);
                }

                // The reader is closed and the parameters cleared whether or not a row was found,
                // so the command is ready for the next call.
                rd.Dispose();
                commande.Parameters.Clear();

                return stk;
            }
            public List<EnLigne> GetLstParametreEnLigne(MySqlCommand commande)
            {
                // The join keeps only settings rows whose lot has en_ligne = 1. sel.* returns the
                // stock_en_ligne columns alone, so the positions read below are the same as in
                // GetParametreEnLigne.
                commande.CommandText = "select sel.* from stock_en_ligne as sel join stock as s on s.id = sel.idstock where s.en_ligne = 1;";
                MySqlDataReader rd = commande.ExecuteReader();

                List<EnLigne> lstRetour = new List<EnLigne>();
                // When no lot is online the loop never runs, and an empty list is returned rather
                // than null.
                while (rd.Read())
                {
                    EnLigne stk = new EnLigne(rd.GetInt32(0));
                    stk.ShowOnHomePage = Convert.ToBoolean(rd.GetInt16(1));
                    stk.ShowQuantity = Convert.ToBoolean(rd.GetInt16(2));
                    stk.AllowBackorder = Convert.ToBoolean(rd.GetInt16(3));

                    if (rd.IsDBNull(4) == false)
                        stk.IdDelaiLivraisonAvecQteEnMain = rd.GetInt32(4);

                    if (rd.IsDBNull(5) == false)
                        stk.IdDelaiLivraisonSansQteEnMain = rd.GetInt32(5);

                    if (rd.IsDBNull(6) == false)
                        stk.ShopifyID = rd.GetInt64(6);

                    if (rd.IsDBNull(8) == false)
                        stk.ShopifyArchivedID = rd.GetInt64(8);

                    stk.RetarderSynchro = Convert.ToBoolean(rd.GetInt16(10));

                    if (rd.IsDBNull(11) == false)
                        stk.DateEnVigueurEnLigne = rd.GetDateTime(11);

                    lstRetour.Add(stk);
                }

                rd.Dispose();
                // This query adds no parameter, but clearing the collection still resets the
                // shared command for the next method.
                commande.Parameters.Clear();

                return lstRetour;
            }
        }


    }
}
