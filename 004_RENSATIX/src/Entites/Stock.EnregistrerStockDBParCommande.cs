/*
 * Saves stock lots to MySQL and reads their quantities per branch. The two save methods share one
 * pattern. They look the lot up by id on the caller's command, normalise some fields of the passed
 * object, bind every field as a named parameter, and then run an UPDATE if the lot was found or a
 * positional INSERT if not. Parameters are cleared after each statement so the same command can be
 * reused. The price helpers set PrixDetail on every lot of a product. The quantity readers work
 * through the shared static connexion: they add parameters, set CommandText, read one row, then
 * call Fermer and ViderParametres, so calls on that object must not overlap.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Stock
    {

        #region Methodes

        /// <summary>
        /// Inserts or updates one stock row through the caller's command, which must be ready to
        /// execute before the lookup runs. The passed Stock is changed in place: null strings
        /// become empty, placeholder values become null, and after an insert its id is replaced. If
        /// ExecuteNonQuery throws, the Clear that follows it is skipped and the bound parameters
        /// stay on the command.
        /// </summary>
        public static void EnregistrerStockDB(Stock s, MySqlCommand commande)
        {
            GetDatabase2 db = new GetDatabase2();
            // The lookup runs on the same command before any parameters are bound here. A null
            // result is the only thing that sends the lot down the INSERT branch; any found row
            // means UPDATE by id.
            Stock stock = db.GetStock.GetStockParId(commande, s.id);

            // Ajouter un traitement pour mettre les chaines de caractères en string.empty si elles sont à null
            if (s.lotTeinture == null)
                s.lotTeinture = string.Empty;

            // Like lotTeinture above, a null label is stored as an empty string rather than bound
            // as null.
            if (s.etiquette == null)
                s.etiquette = string.Empty;

            if (s.bonCommande == null)
                s.bonCommande = string.Empty;

            if (s.fournisseur == null)
                s.fournisseur = string.Empty;

            // A liquidation price of zero or less counts as "none". For example, PrixLiquidation =
            // 0 or -5 becomes null, so only a positive price is bound to @prixLiquidation.
            if (s.PrixLiquidation != null && s.PrixLiquidation <= 0)
                s.PrixLiquidation = null;

            // Same rule as the liquidation price: a box count per pallet of zero or less is
            // replaced by null before binding.
            if (s.BoiteParPalette != null && s.BoiteParPalette <= 0)
                s.BoiteParPalette = null;

            // DateTime.MinValue serves as a "no date" placeholder and is turned into null, so that
            // value is never bound to the Date column.
            if (s.DateExpiration != null && s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;

            // An empty or whitespace-only handle such as "   " becomes null, so no blank handle is
            // written.
            if (string.IsNullOrWhiteSpace(s.UrlHandle))
                s.UrlHandle = null;

            if (stock != null)
            {
                // UPDATE branch. Every parameter name must match a placeholder in the SQL below,
                // and @id is used only in the WHERE clause.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                // VenduEnLigne and GelerPrix are bound as they are, while SeVendEnLot on the line
                // after is first passed through Convert.ToInt16 to fit the Int16 parameter.
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;

                // Rewrites every listed column of the single row whose id is @id. The promotion
                // flag is not in this statement, so an update leaves the stored value untouched.
                commande.CommandText =
                    "UPDATE `stock` SET  `IdProduit` = @idProduit, `Numero` = @numero, `DateDebut` = @dateDebut, `DateReception` = @dateReception," +
                    "`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, `PrixDetail` = @prixDetail, `QuantiteDebut` = @quantiteDebut," +
                    "`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, idsuccursale = @idSucc, dernier_cout = @dernierCout, " +
                           "nbre_unite = @nbre, contenant_total = @contenant, en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration, url_handle = @url_handle WHERE id = @id;";

                commande.ExecuteNonQuery();

                // Clearing lets the caller reuse the command. Without it, the next call would add
                // @id and the other names a second time on the same command.
                commande.Parameters.Clear();
            }
            else
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                // @estPromotion is bound only when inserting, which matches the UPDATE above not
                // touching that column.
                commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;

                // The INSERT has no column list, so the values must follow the table's column
                // order exactly, with null first for the id column. A column added to or reordered
                // in the stock table breaks this statement.
                commande.CommandText =
                    "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                // The new id is read from LastInsertedId and written back to s, so the caller's
                // object points at the new row. Convert.ToInt32 throws if the id is beyond the int
                // range.
                s.id = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Same normalisation, lookup and insert as EnregistrerStockDB, except for the update.
        /// There, the category's reservation mode can widen the update from one lot to all lots of
        /// the product. cat is read only in the update branch, so an insert never uses it.
        /// </summary>
        public static void EnregistrerStockDBSolvaria(Stock s, Categories cat, MySqlCommand commande)
        {
            GetDatabase2 db = new GetDatabase2();
            Stock stock = db.GetStock.GetStockParId(commande, s.id);

            // Ajouter un traitement pour mettre les chaines de caractères en string.empty si elles sont à null
            if (s.lotTeinture == null)
                s.lotTeinture = string.Empty;

            if (s.etiquette == null)
                s.etiquette = string.Empty;

            if (s.bonCommande == null)
                s.bonCommande = string.Empty;

            if (s.fournisseur == null)
                s.fournisseur = string.Empty;

            if (s.PrixLiquidation != null && s.PrixLiquidation <= 0)
                s.PrixLiquidation = null;

            if (s.BoiteParPalette != null && s.BoiteParPalette <= 0)
                s.BoiteParPalette = null;

            if (s.DateExpiration != null && s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;

            if (string.IsNullOrWhiteSpace(s.UrlHandle))
                s.UrlHandle = null;

            if (stock != null)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;

                // In reserveQteDisponible mode the UPDATE matches on idproduit, not id, and sets
                // only the price, cost, unit, packaging and expiry columns. Example: product 42
                // has lots 7 and 8, and saving lot 7 also overwrites PrixDetail and CoutAchat on
                // lot 8. Lot-specific columns such as Numero, LotTeinture, QuantiteDebut,
                // IdSuccursale and url_handle are left as they were on both lots.
                if (cat.ModeDeReservation == Categories.ModeReservation.reserveQteDisponible)
                {
                    commande.CommandText = "UPDATE `stock` SET `PrixDetail` = @prixDetail, `Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, dernier_cout = @dernierCout, nbre_unite = @nbre, contenant_total = @contenant, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration WHERE idproduit = @idProduit;";
                }
                else
                {
                    // Other modes update only this lot by id, the same as EnregistrerStockDB.
                    commande.CommandText = "UPDATE `stock` SET  `IdProduit` = @idProduit, `Numero` = @numero, `DateDebut` = @dateDebut, `DateReception` = @dateReception," +
                   "`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, `PrixDetail` = @prixDetail, `QuantiteDebut` = @quantiteDebut," +
                   "`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, idsuccursale = @idSucc, dernier_cout = @dernierCout, " +
                          "nbre_unite = @nbre, contenant_total = @contenant, en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration, url_handle = @url_handle  WHERE id = @id;";
                }

                // Only one of the two statements above runs. Its parameter set is the same,
                // because all values were bound before the mode was checked.
                commande.ExecuteNonQuery();

                // Cleared for the same reason as in EnregistrerStockDB: names repeated on the next
                // call would otherwise collide.
                commande.Parameters.Clear();
            }
            else
            {
                // INSERT branch, identical to the one in EnregistrerStockDB whatever the category
                // mode.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                // As in the other save method, the promotion flag is written only when the row is
                // created.
                commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;

                // The values are positional, with the leading null in the id column, so they must
                // follow the stock table's column order.
                commande.CommandText =
                    "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration, @estPromotion,@url_handle); ";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();

                // The generated id is copied back onto s, so later saves of the same object take
                // the UPDATE branch.
                s.id = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Sets one retail price on every stock row of a product, using a Connexion built from the
        /// optional database, address and pooling arguments. Example: idproduit 42 with prix 19.99
        /// sets PrixDetail to 19.99 on every lot whose idproduit is 42. If no row matches, nothing
        /// changes and no error is raised.
        /// </summary>
        public static void UpdatePrixDetailSurTousLesStock(int idproduit, double prix, string database = null, string address = null, bool pooling = true)
        {
            using (var c = new Connexion(database, address, pooling))
            {
                // The command comes from the Connexion created just above, so this method does not
                // depend on the shared static connexion.
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduit;

                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = prix;

                commande.CommandText =
                    "UPDATE `stock` SET `PrixDetail` = @prixDetail WHERE idproduit = @idProduit;";


                // The connection is opened only for the one statement and closed right after it.
                // If ExecuteNonQuery throws, the explicit Close and Clear are skipped and only the
                // using block's disposal runs.
                commande.Connection.Open();

                commande.ExecuteNonQuery();

                commande.Connection.Close();

                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Runs the same product-wide price UPDATE as the method above, but on the caller's
        /// command. That command needs a connection that is already open, because this method
        /// neither opens nor closes one.
        /// </summary>
        public static void UpdatePrixDetailSurTousLesStock2(MySqlCommand commande, int idproduit, double prix, string database = null, string address = null, bool pooling = true)
        {

            commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idproduit;

            commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = prix;

            commande.CommandText =
                "UPDATE `stock` SET `PrixDetail` = @prixDetail WHERE idproduit = @idProduit;";

            commande.ExecuteNonQuery();

            // Clearing leaves the caller's command free of @idProduit and @prixDetail for its next
            // statement.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Returns four quantities for one lot in one branch. Index 0 is stock on hand, 1 is the
        /// quantity still to process in transactions, 2 is the quantity ordered but not yet
        /// received, and 3 is derived from the first three. Each value left NULL by the query stays
        /// 0. If no stock row has idStock, Read fails and all four slots stay 0.
        /// </summary>
        public static double[] GetQuantitesParSuccSansLocSpecial(int idStock, int idSucc, bool locRetourBloque)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;

            connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;

            // Both statements skip locations of type 2 and 5 for the on-hand sum. The only
            // difference is that when locRetourBloque is true, type 4 is also left out, the same
            // type GetEnMainParSucc drops when returns are blocked.
            if (locRetourBloque == false)
                connexion.Commande.CommandText =
                    "select " +
                    // #1 Quantité en main dans la succursale
                    "(select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 2 and l.type <> 5 where ls.idstock = stck.id), " +
                    // #2 Quantité déjà en transaction dans un autre dossier
                    "(select sum(dtl.qteasuivre) from detail_transaction as dtl where dtl.idstock = stck.id and dtl.idsuccursale = @succ), " +
                    // #3 Quantité déjà en commande dans un autre dossier
                    "(select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0) from stock as stck where stck.id = @idStck;";

            else
                connexion.Commande.CommandText =
                    "select " +
                    // #1 Quantité en main dans la succursale
                    "(select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 4 and l.type <> 2 and l.type <> 5 where ls.idstock = stck.id), " +
                    // #2 Quantité déjà en transaction dans un autre dossier
                    "(select sum(dtl.qteasuivre) from detail_transaction as dtl where dtl.idstock = stck.id and dtl.idsuccursale = @succ), " +
                    // #3 Quantité déjà en commande dans un autre dossier
                    "(select sum(dtl.qtecommande - dtl.qterecu) from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @succ and dtl.service = 0) " +
                    "from stock as stck where stck.id = @idStck;";


            // The query returns at most one row, since it selects from stock by primary id and
            // each column is a scalar subquery.
            MySqlDataReader reader = connexion.ExecuteReader();

            // The array has four slots, not three: the last holds the value derived from the
            // others.
            double[] resultat = new double[4];

            if (reader.Read())
            {
                // SUM over no rows gives NULL, so a lot with no location, transaction or order
                // lines in this branch reads as 0 instead of throwing.
                if (!reader.IsDBNull(0))
                    resultat[0] = reader.GetDouble(0);

                if (!reader.IsDBNull(1))
                    resultat[1] = reader.GetDouble(1);

                if (!reader.IsDBNull(2))
                    resultat[2] = reader.GetDouble(2);

                // Example: 10 on hand, 3 still to process and 5 on order give 10 - 3 + 5 = 12.
                // Transactions reduce the total and outstanding orders add to it.
                resultat[3] = resultat[0] - resultat[1] + resultat[2];
            }

            // Fermer runs before ViderParametres, so the shared command's connection and
            // parameters are both reset before the next caller adds @idStck and @succ again.
            connexion.Fermer();

            connexion.ViderParametres();

            return resultat;
        }

        /// <summary>
        /// Sums the on-hand quantity of one lot across the locations of one branch. Unlike
        /// GetQuantitesParSuccSansLocSpecial, locations of type 2 and 5 are counted here. Only type
        /// 4 can be excluded, and only when locRetourBloque is true.
        /// </summary>
        public static double GetEnMainParSucc(int idStock, int idSucc, bool locRetourBloque)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;

            connexion.Commande.Parameters.Add("@succ", MySqlDbType.Int32).Value = idSucc;

            if (!locRetourBloque) // si l'emplacement retour est considéré comme disponible
                connexion.Commande.CommandText =
                    "select " +
                    // #1 Quantité en main dans la succursale
                    "sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where ls.idstock = @idStck;";
            else // sinon on le compte pas dans la réserve
                connexion.Commande.CommandText =
                    "select " +
                    // #1 Quantité en main dans la succursale
                    "sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ and l.type <> 4 where ls.idstock = @idStck;";

            // Reads through the shared static connexion, so the parameters added above must be
            // cleared by ViderParametres before another method reuses it.
            MySqlDataReader reader = connexion.ExecuteReader();

            // Starts at 0 so that a lot with no location rows in the branch returns 0, because SUM
            // gives NULL there.
            double resultat = 0;

            if (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    resultat = reader.GetDouble(0);
            }

            // Closed and then cleared in the same order as the other readers, leaving the shared
            // command ready for the next query.
            connexion.Fermer();

            connexion.ViderParametres();

            return resultat;
        }

        /// <summary>
        /// Sums the on-hand quantity of one lot across every branch and every location type, with
        /// no filter on localisation. Example: 4 units in one branch and 6 in another return 10.
        /// </summary>
        public static double GetEnMain(int idStock)
        {
            connexion.Commande.Parameters.Add("@idStck", MySqlDbType.Int32).Value = idStock;


            connexion.Commande.CommandText =
                "select " +
                // #1 Quantité en main dans la succursale
                "sum(ls.quantite) from localisationstock as ls where ls.idstock = @idStck;";

            MySqlDataReader reader = connexion.ExecuteReader();

            double resultat = 0;

            // SUM always yields one row here, and it is NULL when the lot has no location entries,
            // so the result then stays 0.
            if (reader.Read())
            {
                if (!reader.IsDBNull(0))
                    resultat = reader.GetDouble(0);
            }

            // As in the other readers, the shared connexion is closed and its parameters cleared
            // before returning, so the next call starts from an empty command.
            connexion.Fermer();

            connexion.ViderParametres();

            return resultat;
        }

        #endregion
    }
}
