/*
 * Reads stock-related records from a MySQL database through MySqlConnector and maps each result
 * row into entity objects: last purchase cost, stock rows, label templates, online-sale settings,
 * notes and attachments. Every method follows the same sequence: build a Connexion, take its
 * MySqlCommand, bind parameters, set the SQL, open the connection, read the result, then close the
 * connection and clear the parameters before the using block disposes the Connexion. Single-row
 * lookups return zero, an empty string, null or false when nothing matches, and list lookups
 * return an empty list. Most columns are read by position from SELECT * queries, so the mappings
 * depend on each table's column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MySqlConnector;
using static RENSATIX.Entites.Stock;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Stock
        {
            /// <summary>
            /// Returns the purchase cost of the most recent non-promotional stock row for the
            /// product, where most recent means highest id. Example: rows (id 10, cost 5.00, promo
            /// 0), (id 11, cost 6.00, promo 0), (id 12, cost 4.00, promo 1) give 6.00, because id
            /// 12 is excluded by est_promotion = 0 and id 11 then sorts first.
            /// </summary>
            public decimal GetDernierCoutPourUnProduit(int ceProduit, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@ceProduit", MySqlDbType.Int32).Value = ceProduit;
                    cmd.CommandText = "SELECT coutachat FROM stock where idproduit = @ceProduit and est_promotion = 0 order by id desc limit 1";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // default(decimal) is 0, so a product with no qualifying stock row yields 0,
                    // which callers cannot tell apart from a stored cost of zero.
                    decimal coutachat = default(decimal);
                    if (reader.Read())
                    {
                        coutachat = reader.GetDecimal(0);
                    }
                    cmd.Connection.Close();
                    // Clearing the parameters leaves the command object without @ceProduit bound
                    // once the lookup is done.
                    cmd.Parameters.Clear();

                    return coutachat;
                }
            }

            /// <summary>
            /// Finds the stock row whose numero equals numStock and whose product number matches
            /// codeProduit. The match uses LIKE, so % and _ in codeProduit act as wildcards. For
            /// example, "AB%" matches every product number starting with AB. Only the first row
            /// read is returned, and with no ORDER BY the server decides which one that is when
            /// several match. Returns null when nothing matches.
            /// </summary>
            public Entites.Stock GetStockParCodeProduitetNumStock(int numStock, string codeProduit)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;

                    cmd.Parameters.Add("@prod", MySqlDbType.String).Value = codeProduit;
                    cmd.Parameters.Add("@numStck", MySqlDbType.Int32).Value = numStock;

                    cmd.CommandText = @"select stck.* from produit as p join stock as stck on stck.idproduit = p.id and stck.numero = @numStck where p.numero like @prod;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Entites.Stock leStock = null;
                    if (reader.Read())
                    {
                        decimal? prixAchatCAN = null;
                        // Only columns 20, 21, 22 and 24 are checked for NULL. Every other column
                        // is read directly, so a NULL in any of them makes the matching Get call
                        // throw instead of producing a value.
                        if (!reader.IsDBNull(20))
                            prixAchatCAN = reader.GetDecimal(20);

                        decimal? prixCoutantCAN = null;
                        if (!reader.IsDBNull(21))
                            prixCoutantCAN = reader.GetDecimal(21);

                        DateTime? dateDemandSQL = null;
                        if (!reader.IsDBNull(22))
                            dateDemandSQL = reader.GetDateTime(22);

                        // A NULL comment becomes an empty string rather than null.
                        string commentaire = string.Empty;
                        if (!reader.IsDBNull(24))
                            commentaire = reader.GetString(24);

                        // The arguments are positional and follow the column order of stock via
                        // stck.*, so adding or reordering a column in that table shifts every
                        // index after it. Columns 17 to 19 are read as small integers and
                        // converted, so 0 gives false and any other value gives true. Column 23 is
                        // read with GetBoolean directly.
                        leStock = new Entites.Stock(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetDateTime(3), reader.GetDateTime(4), reader.GetString(5), reader.GetString(6), reader.GetDouble(7), reader.GetDecimal(8), reader.GetString(9), reader.GetString(10),
                                                 reader.GetDouble(11), reader.GetDouble(12), reader.GetInt32(13), reader.GetDouble(14), reader.GetDecimal(15), reader.GetDecimal(16), Convert.ToBoolean(reader.GetInt16(17)), Convert.ToBoolean(reader.GetInt16(18)),
                                                 Convert.ToBoolean(reader.GetInt16(19)), prixAchatCAN, prixCoutantCAN, dateDemandSQL, reader.GetBoolean(23), commentaire);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return leStock;
                }
            }

            /// <summary>
            /// Returns the template name for the given modelestock id, or an empty string when the
            /// id does not exist.
            /// </summary>
            public string GetNomModeleParId(int idEtiquette)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idEtiquette;
                    cmd.CommandText = @"select nommodele from modelestock where id = @id;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    string result = string.Empty;
                    if (reader.Read())
                        result = reader.GetString(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Returns the label templates owned by the user plus every template stored with
            /// IdUsager = -1, which the query includes for any user. Example: for user 4, rows with
            /// IdUsager 4 and -1 are returned and rows with IdUsager 7 are not.
            /// </summary>
            public List<EtiquetteStock> GetEtiquettesPourUsager(int idUsager, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                    cmd.CommandText = "SELECT * FROM modelestock WHERE IdUsager = @idUsager OR IdUsager = -1";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<EtiquetteStock> lstEtiquettesStock = new List<EtiquetteStock>();
                    while (reader.Read())
                    {
                        // Each of the 25 columns maps by position into the EtiquetteStock
                        // constructor. Only columns 1 and 23 are strings; columns 2 and 3 are
                        // doubles and the rest are integers. None is null-checked.
                        EtiquetteStock uneEtiquetteStock =
                            new EtiquetteStock(reader.GetInt32(0), reader.GetString(1), reader.GetDouble(2), reader.GetDouble(3),
                                reader.GetInt32(4), reader.GetInt32(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8),
                                reader.GetInt32(9), reader.GetInt32(10), reader.GetInt32(11), reader.GetInt32(12), reader.GetInt32(13),
                                reader.GetInt32(14), reader.GetInt32(15), reader.GetInt32(16), reader.GetInt32(17), reader.GetInt32(18),
                                reader.GetInt32(19), reader.GetInt32(20), reader.GetInt32(21), reader.GetInt32(22), reader.GetString(23), reader.GetInt32(24));

                        lstEtiquettesStock.Add(uneEtiquetteStock);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstEtiquettesStock;
                }
            }

            /// <summary>
            /// Loads the online-sale settings row for one stock id, or returns null when the stock
            /// has no stock_en_ligne row.
            /// </summary>
            public EnLigne GetParametreEnLigne(int idStock, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                    cmd.CommandText = @"select * from stock_en_ligne where idstock = @id;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Entites.Stock.EnLigne parametreEnLigne = null;
                    if (reader.Read())
                    {
                        // Column 0 goes to the constructor. The three flag columns are small
                        // integers where 0 means false and any other value means true.
                        parametreEnLigne = new Entites.Stock.EnLigne(reader.GetInt32(0));
                        parametreEnLigne.ShowOnHomePage = Convert.ToBoolean(reader.GetInt16(1));
                        parametreEnLigne.ShowQuantity = Convert.ToBoolean(reader.GetInt16(2));
                        parametreEnLigne.AllowBackorder = Convert.ToBoolean(reader.GetInt16(3));
                        // Each nullable column is assigned only when present, so a NULL leaves the
                        // property at whatever value EnLigne starts with.
                        if (!reader.IsDBNull(4))
                            parametreEnLigne.IdDelaiLivraisonAvecQteEnMain = reader.GetInt32(4);
                        if (!reader.IsDBNull(5))
                            parametreEnLigne.IdDelaiLivraisonSansQteEnMain = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            parametreEnLigne.ShopifyID = reader.GetInt64(6);
                        if (!reader.IsDBNull(7))
                            parametreEnLigne.ShopifyId2 = reader.GetInt64(7);
                        if (!reader.IsDBNull(8))
                            parametreEnLigne.ShopifyArchivedID = reader.GetInt64(8);
                        // RetarderSynchro comes from column 10 and is read without a null check.
                        parametreEnLigne.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(10));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return parametreEnLigne;
                }
            }

            /// <summary>
            /// Returns the settings of every stock whose en_ligne flag is 1. A stock_en_ligne row
            /// for a stock with en_ligne = 0 is skipped by the join. The pooling argument is handed
            /// to Connexion along with database and address.
            /// </summary>
            public List<EnLigne> GetLstParametreEnLigne(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion uneConnexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.CommandText = @"select sel.* from stock_en_ligne as sel join stock as s on s.id = sel.idstock where s.en_ligne = 1;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Entites.Stock.EnLigne> lstParametre = new List<EnLigne>();
                    while (reader.Read())
                    {
                        // The row mapping is the same as in GetParametreEnLigne, applied once per
                        // row.
                        EnLigne parametreEnLigne = new EnLigne(reader.GetInt32(0));
                        parametreEnLigne.ShowOnHomePage = Convert.ToBoolean(reader.GetInt16(1));
                        parametreEnLigne.ShowQuantity = Convert.ToBoolean(reader.GetInt16(2));
                        parametreEnLigne.AllowBackorder = Convert.ToBoolean(reader.GetInt16(3));
                        if (!reader.IsDBNull(4))
                            parametreEnLigne.IdDelaiLivraisonAvecQteEnMain = reader.GetInt32(4);
                        if (!reader.IsDBNull(5))
                            parametreEnLigne.IdDelaiLivraisonSansQteEnMain = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            parametreEnLigne.ShopifyID = reader.GetInt64(6);
                        if (!reader.IsDBNull(7))
                            parametreEnLigne.ShopifyId2 = reader.GetInt64(7);
                        if (!reader.IsDBNull(8))
                            parametreEnLigne.ShopifyArchivedID = reader.GetInt64(8);
                        parametreEnLigne.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(10));

                        lstParametre.Add(parametreEnLigne);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstParametre;
                }
            }

            /// <summary>
            /// Same selection as GetLstParametreEnLigne, but product number and French description
            /// are appended after the sel.* columns. They are read at positions 12 and 13, which
            /// assumes stock_en_ligne has exactly twelve columns (0 to 11). One more column in that
            /// table would shift both reads.
            /// </summary>
            public List<EnLigne> GetLstParametreEnLignePourLog(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion uneConnexion = new Connexion(database, address, pooling))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.CommandText = @"select sel.*,p.numero,p.descriptionfr from stock_en_ligne as sel join stock as s on s.id = sel.idstock join produit as p on p.id = s.idproduit where s.en_ligne = 1;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<Entites.Stock.EnLigne> lstParametre = new List<EnLigne>();
                    while (reader.Read())
                    {
                        EnLigne parametreEnLigne = new EnLigne(reader.GetInt32(0));
                        parametreEnLigne.ShowOnHomePage = Convert.ToBoolean(reader.GetInt16(1));
                        parametreEnLigne.ShowQuantity = Convert.ToBoolean(reader.GetInt16(2));
                        parametreEnLigne.AllowBackorder = Convert.ToBoolean(reader.GetInt16(3));
                        if (!reader.IsDBNull(4))
                            parametreEnLigne.IdDelaiLivraisonAvecQteEnMain = reader.GetInt32(4);
                        if (!reader.IsDBNull(5))
                            parametreEnLigne.IdDelaiLivraisonSansQteEnMain = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            parametreEnLigne.ShopifyID = reader.GetInt64(6);
                        if (!reader.IsDBNull(7))
                            parametreEnLigne.ShopifyId2 = reader.GetInt64(7);
                        if (!reader.IsDBNull(8))
                            parametreEnLigne.ShopifyArchivedID = reader.GetInt64(8);
                        parametreEnLigne.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(10));
                        parametreEnLigne.NumeroProduit = reader.GetString(12);
                        // The value read from column 6 into ShopifyID is copied into ShopifyId, so
                        // both properties hold the same id on these rows.
                        parametreEnLigne.ShopifyId = parametreEnLigne.ShopifyID;
                        parametreEnLigne.Description = reader.GetString(13);
                        lstParametre.Add(parametreEnLigne);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstParametre;
                }
            }

            /// <summary>
            /// Reads the same row as GetParametreEnLigne but fills fewer properties. Column 6 goes
            /// to ShopifyId here. Columns 8 and 10 are not read, so ShopifyArchivedID and
            /// RetarderSynchro keep their initial values. Returns null when no row exists.
            /// </summary>
            public EnLigne GetParametreEnLigneAvecShopifyIDs(int idStock)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                    cmd.CommandText = @"select * from stock_en_ligne where idstock = @id;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    EnLigne parametreEnLigne = null;
                    if (reader.Read())
                    {
                        parametreEnLigne = new Entites.Stock.EnLigne(reader.GetInt32(0));
                        parametreEnLigne.ShowOnHomePage = Convert.ToBoolean(reader.GetInt16(1));
                        parametreEnLigne.ShowQuantity = Convert.ToBoolean(reader.GetInt16(2));
                        parametreEnLigne.AllowBackorder = Convert.ToBoolean(reader.GetInt16(3));
                        if (!reader.IsDBNull(4))
                            parametreEnLigne.IdDelaiLivraisonAvecQteEnMain = reader.GetInt32(4);
                        if (!reader.IsDBNull(5))
                            parametreEnLigne.IdDelaiLivraisonSansQteEnMain = reader.GetInt32(5);
                        if (!reader.IsDBNull(6))
                            parametreEnLigne.ShopifyId = reader.GetInt64(6);
                        if (!reader.IsDBNull(7))
                            parametreEnLigne.ShopifyId2 = reader.GetInt64(7);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return parametreEnLigne;
                }
            }

            /// <summary>
            /// True when at least one stock of the product has a stock_en_ligne row, whatever the
            /// stock's en_ligne flag is. LIMIT 1 stops the server after the first match because
            /// only existence matters.
            /// </summary>
            public bool StockEnLigneExisteParIdProduit(int idproduit)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idproduit;
                    cmd.CommandText = @"select * from stock_en_ligne as sel join stock as s on s.id = sel.idstock where s.idproduit = @id limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    bool result = false;
                    if (reader.Read())
                    {
                        result = true;
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Unlike the single-argument overload, this one checks the en_ligne flag on stock
            /// itself and ignores stock_en_ligne. It also leaves out one stock id. Example: product
            /// 7 with stocks 3 and 5 both at en_ligne = 1, ignoring 3, gives true. With only stock
            /// 3 online, it gives false.
            /// </summary>
            public bool StockEnLigneExisteParIdProduit(int idProduit, int idStockAIgnorer)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@idProd", DbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idStck", DbType.Int32).Value = idStockAIgnorer;
                    cmd.CommandText = @"select id from stock where idproduit = @idProd and en_ligne = 1 and id <> @idStck;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();

                    // HasRows answers without calling Read, since the selected ids are not needed.
                    bool result = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return result;
                }
            }

            /// <summary>
            /// Looks up settings by an external id, and the boutique value chooses which column is
            /// matched: shopify_id for Principale, shopify_idboutique2 for Deuxieme. Only columns 0
            /// to 5 are mapped, so the id, archive and delay-sync properties are not filled.
            /// Returns null when no row matches.
            /// </summary>
            public Entites.Stock.EnLigne GetParametreEnLigneParShopifyId(long shopifyId, ShopifySync.Synchronisation.Boutique boutique)
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    // The id is bound as Int64 because the stored Shopify ids are read as 64-bit
                    // values elsewhere in this class.
                    cmd.Parameters.Add("@id", MySqlDbType.Int64).Value = shopifyId;
                    if (boutique == ShopifySync.Synchronisation.Boutique.Principale)
                        cmd.CommandText = @"select * from stock_en_ligne where shopify_id = @id";
                    else if (boutique == ShopifySync.Synchronisation.Boutique.Deuxieme)
                        cmd.CommandText = @"select * from stock_en_ligne where shopify_idboutique2 = @id";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Entites.Stock.EnLigne parametreEnLigne = null;
                    if (reader.Read())
                    {
                        parametreEnLigne = new Entites.Stock.EnLigne(reader.GetInt32(0));
                        parametreEnLigne.ShowOnHomePage = Convert.ToBoolean(reader.GetInt16(1));
                        parametreEnLigne.ShowQuantity = Convert.ToBoolean(reader.GetInt16(2));
                        parametreEnLigne.AllowBackorder = Convert.ToBoolean(reader.GetInt16(3));
                        if (!reader.IsDBNull(4))
                            parametreEnLigne.IdDelaiLivraisonAvecQteEnMain = reader.GetInt32(4);
                        if (!reader.IsDBNull(5))
                            parametreEnLigne.IdDelaiLivraisonSansQteEnMain = reader.GetInt32(5);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return parametreEnLigne;
                }
            }

            public List<Note_PJ> GetLstNotesPJInventairePourImportation()
            {
                using (Connexion uneConnexion = new Connexion(true))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@type", MySqlDbType.Int16).Value = 1;
                    cmd.CommandText = @"select n.* from note_pj as n where n.TypeNote = @type ;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Note_PJ> lstPJs = new List<Note_PJ>();
                    while (reader.Read())
                    {
                        // Column 9 holds a compressed blob. It is passed to
                        // Methodes.DeCompressByteArray when present, and a NULL yields a null
                        // attachment rather than an empty array.
                        byte[] pj = null;
                        if (!reader.IsDBNull(9))
                            pj = Methodes.DeCompressByteArray((byte[])reader.GetValue(9));

                        lstPJs.Add(new Note_PJ(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), reader.GetString(3), reader.GetString(4),
                                               reader.GetDateTime(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetInt32(8), pj));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstPJs;
                }
            }

            /// <summary>
            /// Merges three sources into one shape so a stock's history can be listed together.
            /// Notes come with type 0 and a title. File attachments come from stock_pj type 0 with
            /// the file name in the body column. Link attachments come from stock_pj type 1 with
            /// the URL in the body column. Attachments have no title and reuse the creation date as
            /// modification date. There is no ORDER BY, so row order is left to the server.
            /// </summary>
            public List<Entites.Stock.Note> GetNotesEtPjsParIdStock(int idstock, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    // The one @idstock binding serves all three SELECTs of the union.
                    cmd.Parameters.Add("@idstock", MySqlDbType.Int32).Value = idstock;
                    // The left join with ifnull turns a missing or deleted user into an empty name
                    // instead of dropping the row or returning NULL.
                    cmd.CommandText = "select idstock_note ID, idstock, titre TITRE, corps,date_creation, date_modif,idusager, 0 Type,ifnull(u.NomUsager,'') from stock_note as sn left join usager as u on u.Id = sn.idusager where idstock = @idstock " +
                                      " union all select idstock_pj ID, idstock, '' TITRE, sp.nom ,date_creation,date_creation,idusager, 1 Type,ifnull(u.NomUsager,'') from stock_pj as sp left join usager as u on u.Id = sp.idusager where idstock = @idstock and sp.type = 0" +
                                      " union all select idstock_pj ID, idstock, '' TITRE, sp.url ,date_creation,date_creation,idusager, 1 Type,ifnull(u.NomUsager,'') from stock_pj as sp left join usager as u on u.Id = sp.idusager where idstock = @idstock and sp.type = 1;";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();
                    List<Entites.Stock.Note> lstNotes = new List<Entites.Stock.Note>();
                    while (reader.Read())
                    {
                        Entites.Stock.Note uneNote = new Entites.Stock.Note(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2),
                            reader.GetString(3), reader.GetDateTime(4), reader.GetDateTime(5), reader.GetInt32(6));
                        // Column 7 is the literal 0 or 1 from the union, cast to Note.TypePJ to
                        // mark each row as a note or an attachment.
                        uneNote.TypeNote = (Entites.Stock.Note.TypePJ)reader.GetInt16(7);
                        uneNote.NomUsager = reader.GetString(8);
                        lstNotes.Add(uneNote);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstNotes;
                }
            }

            /// <summary>
            /// Loads one attachment by its stock_pj id with all its columns, or returns null when
            /// the id does not exist.
            /// </summary>
            public PieceJointe GetPieceJointeParIdStockPJ(int idstockpj, string database = null, string address = null)
            {
                using (Connexion uneConnexion = new Connexion(database, address))
                {
                    MySqlCommand cmd = uneConnexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idstockpj;
                    cmd.CommandText = @"select * from stock_pj where idstock_pj = @id";
                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    Entites.Stock.PieceJointe uneNote = null;
                    if (reader.Read())
                    {
                        // A NULL blob becomes an empty array, so the constructor always receives a
                        // non-null byte array.
                        byte[] pj = new byte[0];
                        if (!reader.IsDBNull(3))
                            pj = (byte[])reader.GetValue(3);

                        // A NULL in column 4 becomes an empty string before it reaches the
                        // constructor.
                        string url = string.Empty;
                        if (!reader.IsDBNull(4))
                            url = reader.GetString(4);

                        uneNote = new PieceJointe(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2), pj, url, reader.GetDateTime(5), reader.GetInt32(6));
                        // Column 7 is assigned to URL after construction only when it is not NULL.
                        if (!reader.IsDBNull(7))
                            uneNote.URL = reader.GetString(7);
                        // Columns 8 and 10 are read as small integers and cast to Parametre.Langue
                        // and PieceJointe.Type, so each stored number must match a value of those
                        // enums.
                        uneNote.Langue = (Parametre.Langue)reader.GetInt16(8);
                        if (!reader.IsDBNull(9))
                            uneNote.TypeDeDocument = reader.GetString(9);
                        uneNote.TypePieceJointe = (PieceJointe.Type)reader.GetInt16(10);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return uneNote;
                }
            }
        }
    }
}
