/*
 * Saves a Stock to the MySQL `stock` table, updating the row when a lookup by the object's id
 * through GetDatabase finds one and inserting a new row otherwise. Before writing, both methods
 * normalize the passed object in place, so the caller keeps these changes afterward. Each write
 * opens a Connexion, binds the fields as typed parameters, opens the command's connection,
 * executes the statement, then closes the connection and clears the parameters. After an insert,
 * the id generated by the server is copied back into the object. EnregistrerStockDBSolvaria
 * differs only in its update path: a category in reserveQteDisponible mode updates supplier, cost,
 * price, unit and expiry columns on every row of the product instead of on one row by id.
 */
using MySqlConnector;
using System;
using System.Diagnostics.Contracts;
namespace RENSATIX.Entites
{
    public partial class Stock
    {
        /// <summary>
        /// Writes one Stock and mutates it along the way: some fields are normalized, and after an
        /// insert its id changes. The lookup only reads s.id, so the other fields may still hold
        /// raw values when it runs.
        /// </summary>
        public static void EnregistrerStockDB(Stock s, string database,
           string address, bool pooling = true)
        {
            GetDatabase getStock = new GetDatabase();
            Stock stockExistant = null;
            // Insert or update is chosen here. A null result means no row has this id. For
            // example, a new stock with id 0 and no row 0 goes to the INSERT branch.
            stockExistant = getStock.GetStock.GetStockParId(s.id, database, address, pooling);
            // These four text fields are always bound as strings, so the columns receive '' rather
            // than a missing value.
            if (s.lotTeinture == null) s.lotTeinture = string.Empty;
            if (s.etiquette == null) s.etiquette = string.Empty;
            if (s.bonCommande == null) s.bonCommande = string.Empty;
            if (s.fournisseur == null) s.fournisseur = string.Empty;
            // Zero and negative values count as "not set". A liquidation price of 0 or -3 becomes
            // null, while 12.5 is kept. The same rule applies to boxes per pallet on the next
            // line.
            if (s.PrixLiquidation != null && s.PrixLiquidation <= 0) s.PrixLiquidation = null;
            if (s.BoiteParPalette != null && s.BoiteParPalette <= 0) s.BoiteParPalette = null;
            // DateTime.MinValue also counts as "no expiration date", so it is nulled before it can
            // be bound as a real date.
            if (s.DateExpiration != null && s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;
            // Empty and whitespace-only handles both become null, so "" and "   " are stored the
            // same way as a missing handle.
            if (string.IsNullOrWhiteSpace(s.UrlHandle)) s.UrlHandle = null;
            // Update path: the row already exists, so it is rewritten by id and keeps its id.
            if (stockExistant != null)
            {
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    // The command belongs to the Connexion. Its connection is opened explicitly
                    // further down, after the parameters and SQL text are set.
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                    cmd.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                    cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                    cmd.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                    cmd.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                    cmd.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                    cmd.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                    cmd.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                    cmd.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                    cmd.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                    cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                    cmd.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                    cmd.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                    cmd.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                    cmd.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                    cmd.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                    // VenduEnLigne and GelerPrix are bound directly as 16-bit integers, while
                    // SeVendEnLot goes through Convert.ToInt16 first.
                    cmd.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                    cmd.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                    cmd.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                    // The liquidation price and boxes per pallet may be null after normalization,
                    // so these two columns can receive null.
                    cmd.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                    cmd.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                    // Bound as Date rather than DateTime, so only the day part of the expiration
                    // is used for this column.
                    cmd.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                    cmd.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                    // Every column is rewritten from the object, including ones the caller did not
                    // change. Only the row whose id equals @id is affected, and est_promotion is
                    // not part of the SET list.
                    cmd.CommandText = "UPDATE `stock` SET " +
                        " `IdProduit` = @idProduit, `Numero` = @numero, " +
                        "`DateDebut` = @dateDebut, `DateReception` = @dateReception," +
                        "`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, " +
                        "`PrixDetail` = @prixDetail, `QuantiteDebut` = @quantiteDebut," +
                        "`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, " +
                        "`PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, " +
                        "idsuccursale = @idSucc, dernier_cout = @dernierCout, " +
                        $"nbre_unite = @nbre, contenant_total = @contenant, " +
                        $"en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration, url_handle = @url_handle WHERE id = @id;";
                    // The connection is opened only for this one statement and closed right after
                    // it executes.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    // Leaves the command with no parameters bound after the write.
                    cmd.Parameters.Clear();
                }
            }
            else if (stockExistant == null)
            {
                // Insert path, taken when the lookup found no row with s.id.
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                    cmd.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                    cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                    cmd.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                    cmd.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                    cmd.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                    cmd.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                    cmd.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                    cmd.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                    cmd.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                    cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                    cmd.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                    cmd.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                    cmd.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                    cmd.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                    cmd.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                    cmd.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                    cmd.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                    cmd.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                    cmd.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                    cmd.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                    cmd.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                    // Only the insert binds est_promotion, so a stock's promotion flag is set when
                    // its row is created.
                    cmd.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                    cmd.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                    // The VALUES list has no column list, so values map to the table's columns by
                    // position. There are 25 values, starting with null for the id, and this order
                    // must match the table's column order exactly. A column added or reordered in
                    // the table shifts every later value.
                    cmd.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // The server-assigned id replaces s.id. If a caller passed a non-zero id that
                    // matched no row, that id is discarded, not inserted. Convert.ToInt32 throws
                    // if the generated id exceeds Int32.MaxValue.
                    s.id = Convert.ToInt32(cmd.LastInsertedId);
                }
            }
        }

        /// <summary>
        /// Same normalization, lookup and insert as EnregistrerStockDB. The category passed in only
        /// changes how an existing stock is updated.
        /// </summary>
        public static void EnregistrerStockDBSolvaria(Stock s, Categories cat, string database,
           string address, bool pooling = true)
        {
            GetDatabase getStock = new GetDatabase();
            Stock stockExistant = null;
            // Existence is still checked by stock id, even when the update below targets rows by
            // product id.
            stockExistant = getStock.GetStock.GetStockParId(s.id, database, address, pooling);
            if (s.lotTeinture == null) s.lotTeinture = string.Empty;
            if (s.etiquette == null) s.etiquette = string.Empty;
            if (s.bonCommande == null) s.bonCommande = string.Empty;
            if (s.fournisseur == null) s.fournisseur = string.Empty;
            if (s.PrixLiquidation != null && s.PrixLiquidation <= 0) s.PrixLiquidation = null;
            if (s.BoiteParPalette != null && s.BoiteParPalette <= 0) s.BoiteParPalette = null;
            if (s.DateExpiration != null && s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;
            if (string.IsNullOrWhiteSpace(s.UrlHandle)) s.UrlHandle = null;
            // Update path. The SQL text depends on the category's reservation mode, but the same
            // full set of parameters is bound for both variants.
            if (stockExistant != null)
            {
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                    cmd.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                    cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                    cmd.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                    cmd.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                    cmd.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                    cmd.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                    cmd.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                    cmd.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                    cmd.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                    cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                    cmd.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                    cmd.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                    cmd.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                    cmd.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                    cmd.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                    cmd.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                    cmd.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                    cmd.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                    cmd.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                    cmd.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                    cmd.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                    cmd.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                    // In reserveQteDisponible mode, stock rows are treated as a pool per product
                    // rather than separate lots.
                    if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                    {
                        // Keyed by idproduit, not id, so every stock row of the product gets these
                        // values. For example, if lots 7 and 9 both belong to product 42, saving
                        // lot 7 also rewrites PrixDetail, CoutAchat and the other listed columns
                        // of lot 9. Lot-specific columns such as Numero, dates, LotTeinture and
                        // Etiquette stay as stored.
                        cmd.CommandText = "UPDATE `stock` SET `PrixDetail` = @prixDetail, `Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, " +
                                          "dernier_cout = @dernierCout, " +
                                          "nbre_unite = @nbre, contenant_total = @contenant, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration WHERE idproduit = @idProduit;";
                    }
                    else
                    {
                        // As in EnregistrerStockDB, this per-lot update does not write
                        // est_promotion, so it keeps its stored value.
                        cmd.CommandText = "UPDATE `stock` SET " +
                                          " `IdProduit` = @idProduit, `Numero` = @numero, " +
                                          "`DateDebut` = @dateDebut, `DateReception` = @dateReception," +
                                          "`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, " +
                                          "`PrixDetail` = @prixDetail, `QuantiteDebut` = @quantiteDebut," +
                                          "`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, " +
                                          "`PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, " +
                                          "idsuccursale = @idSucc, dernier_cout = @dernierCout, " +
                                          $"nbre_unite = @nbre, contenant_total = @contenant, " +
                                        $"en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration, url_handle = @url_handle  WHERE id = @id;";


                    }
                    // One execute covers both update variants, so the number of rows touched
                    // depends on which SQL text was chosen above.
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            else if (stockExistant == null)
            {

                // Insert path, identical to EnregistrerStockDB: the category plays no part when
                // the stock is new.
                using (Connexion con = new Connexion(database, address, pooling))
                {
                    var cmd = con.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                    cmd.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                    cmd.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                    cmd.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                    cmd.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                    cmd.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                    cmd.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                    cmd.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                    cmd.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                    cmd.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                    cmd.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                    cmd.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                    cmd.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                    cmd.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                    cmd.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                    cmd.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                    cmd.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                    cmd.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                    cmd.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                    cmd.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                    cmd.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                    cmd.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                    cmd.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                    // As in the other insert, the promotion flag is written only when the row is
                    // created.
                    cmd.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                    cmd.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                    // The positional VALUES list must stay in the same order as the stock table's
                    // columns and as the INSERT in EnregistrerStockDB.
                    cmd.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration, @estPromotion,@url_handle); ";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // The new id is read back and stored in the object, so the caller can use s.id
                    // right after the call.
                    s.id = Convert.ToInt32(cmd.LastInsertedId);
                }
            }
        }
    }
}
