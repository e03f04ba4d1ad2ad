/*
 * Saves Stock objects into the MySQL stock table in three ways. EnregistrerStock looks the id up
 * through the shared connexion object, then updates the existing row or inserts a new one.
 * EnregistrerStock2 makes the same choice on a MySqlCommand the caller passes in.
 * InsererStockImportations and InsererStockImportation insert each record with no lookup at all.
 * Every path first normalizes the same fields of the Stock in place, and each insert writes the
 * generated key back into s.id. The command-based methods clear the command's parameters after
 * each execution so the same command can carry the next record.
 */
using MySqlConnector;
using System;

namespace RENSATIX.Entites
{
    public partial class Stock
    {
        /// <summary>
        /// Saves one Stock through the static connexion object: updates the row when the lookup
        /// finds s.id, otherwise inserts a new row. It mutates s itself, both by normalizing fields
        /// and by setting s.id after an insert.
        /// </summary>
        public static void EnregistrerStock(Stock s)
        {
            Stock stock = null;
            // Only whether the lookup returns null matters; the returned object is never read. A
            // new Stock whose id matches no row takes the insert branch.
            stock = GetStockIfExist(s.id);

            //Gérer les valeurs nulles
            if (s.lotTeinture == null)
                s.lotTeinture = string.Empty;

            if (s.etiquette == null)
                s.etiquette = string.Empty;

            if (s.bonCommande == null)
                s.bonCommande = string.Empty;

            if (s.fournisseur == null)
                s.fournisseur = string.Empty;

            // A zero or negative liquidation price is stored as SQL NULL rather than as a number:
            // 0 or -5 becomes null, while 12.5 is kept. A value that is already null stays null,
            // because a lifted comparison with null is false.
            if (s.PrixLiquidation <= 0)
                s.PrixLiquidation = null;

            // Same rule as the price: a box-per-pallet count of 0 or below is saved as NULL.
            if (s.BoiteParPalette <= 0)
                s.BoiteParPalette = null;

            // DateTime.MinValue is also default(DateTime), so an expiration date that was never
            // set is written as NULL rather than as year 1.
            if (s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;

            // Unlike the four text fields above, which become empty strings, a blank or
            // whitespace-only handle becomes NULL, so "" and "  " are both stored as NULL.
            if (string.IsNullOrWhiteSpace(s.UrlHandle))
                s.UrlHandle = null;

            //MODIFIER
            if (stock != null)
            {
                // ViderParametres runs before any Add, so every parameter below is added to the
                // shared Commande in this call.
                connexion.ViderParametres();
                // @id is used only by the WHERE clause and picks the row to update.
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                // @idProduit and @numero are bound here but never appear in the SET list, so an
                // update leaves those two columns as they are in the row.
                connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                connexion.Commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                connexion.Commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                connexion.Commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                connexion.Commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                connexion.Commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                connexion.Commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                connexion.Commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                connexion.Commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                connexion.Commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                connexion.Commande.Parameters.Add("@nbre", MySqlDbType.Decimal).Value = s.NbreUnite;
                connexion.Commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = s.ContenantTotal;
                connexion.Commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                connexion.Commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                // The lot flag is converted to a 16-bit integer to match the Int16 parameter type.
                // VenduEnLigne and GelerPrix are assigned as they are.
                connexion.Commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                // When normalization set PrixLiquidation, BoiteParPalette, DateExpiration or
                // UrlHandle to null, that null value is what gets sent for the column.
                connexion.Commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                connexion.Commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                connexion.Commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                connexion.Commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // The SET list names each column bound above except idProduit and numero. The
                // promotion flag has no parameter in this branch, so an update never changes it.
                // Parameters are matched by name, so the order of the Add calls does not have to
                // follow this list.
                connexion.Commande.CommandText = "UPDATE `stock` SET " +
                                                " `DateDebut` = @dateDebut" +
                                                ", `DateReception` = @dateReception" +
                                                ",`LotTeinture` = @lotTeinture" +
                                                ",`Etiquette` = @etiquette" +
                                                ", `PrixDetail` = @prixDetail" +
                                                ", `QuantiteDebut` = @quantiteDebut" +
                                                ",`BonCommande` = @bonCommande" +
                                                ", `Fournisseur` = @fournisseur" +
                                                ", `PrixTransport` = @prixTransport" +
                                                ", `CoutAchat` = @coutAchat" +
                                                ", idsuccursale = @idSucc" +
                                                ", dernier_cout = @dernierCout" +
                                                ", nbre_unite = @nbre" +
                                                ", contenant_total = @contenant" +
                                                ", en_ligne = @enLigne" +
                                                ", geler_prix = @gelerPrix" +
                                                ", vend_en_lot = @enLot" +
                                                ", prix_liquidation = @prixLiquidation" +
                                                ", boite_par_palette = @boiteParPalette" +
                                                ",date_expiration = @dateExpiration" +
                                                ", url_handle = @url_handle" +
                                                " WHERE id = @id;";
                // The connection is closed through Fermer only after the statement has run.
                connexion.ExecuteNonQuery();
                connexion.Fermer();
            }
            //INSÉRER
            else if (stock == null)
            {
                // Insert branch, taken whenever the lookup returned null. It clears the shared
                // parameters first, just as the update branch does.
                connexion.ViderParametres();
                connexion.Commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                connexion.Commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                connexion.Commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                connexion.Commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                connexion.Commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                connexion.Commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                connexion.Commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                connexion.Commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                connexion.Commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                connexion.Commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                connexion.Commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                connexion.Commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                connexion.Commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                connexion.Commande.Parameters.Add("@nbre", MySqlDbType.Decimal).Value = s.NbreUnite;
                connexion.Commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = s.ContenantTotal;
                connexion.Commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                connexion.Commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                connexion.Commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                connexion.Commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                connexion.Commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                connexion.Commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                // @estPromotion is bound only on insert, so the promotion flag is set once, when
                // the row is created.
                connexion.Commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                connexion.Commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // VALUES is positional with no column list, so its 25 entries must follow the
                // table's column order exactly. The first null fills the id column, and prixDetail
                // sits between etiquette and quantiteDebut, in a different place than in the Add
                // order above. A column added to or moved in the table has to be matched here.
                connexion.Commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";
                connexion.ExecuteNonQuery();
                // LastInsertedId is narrowed to int and stored back on the caller's object, so a
                // later save of the same object passes this new key to the lookup.
                s.id = Convert.ToInt32(connexion.Commande.LastInsertedId);
                connexion.Fermer();
            }
        }

        /// <summary>
        /// Same update-or-insert logic as EnregistrerStock, but everything runs on the command the
        /// caller owns. No Fermer is called, so opening and closing the connection, and any
        /// transaction on it, stay with the caller.
        /// </summary>
        public static void EnregistrerStock2(MySqlCommand commande, Stock s)
        {
            Stock stock = null;
            // The lookup runs through the same command before any parameter of this method is
            // added.
            stock = GetStockIfExist2(commande, s.id);

            //Gérer les valeurs nulles
            if (s.lotTeinture == null)
                s.lotTeinture = string.Empty;

            if (s.etiquette == null)
                s.etiquette = string.Empty;

            if (s.bonCommande == null)
                s.bonCommande = string.Empty;

            if (s.fournisseur == null)
                s.fournisseur = string.Empty;

            // The normalization rules repeat those in EnregistrerStock and
            // InsererStockImportation; all three copies produce the stored values, so a change to
            // one should be made in each.
            if (s.PrixLiquidation <= 0)
                s.PrixLiquidation = null;

            if (s.BoiteParPalette <= 0)
                s.BoiteParPalette = null;

            if (s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;

            if (string.IsNullOrWhiteSpace(s.UrlHandle))
                s.UrlHandle = null;

            //MODIFIER
            if (stock != null)
            {
                // Parameters are added without clearing first, so the command is expected to
                // arrive holding none of these names. Clearing happens after execution.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = s.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Decimal).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // The UPDATE text matches the one in EnregistrerStock: idProduit, numero and the
                // promotion flag are not changed, and @id selects the row.
                commande.CommandText = "UPDATE `stock` SET " +
                                                " `DateDebut` = @dateDebut" +
                                                ", `DateReception` = @dateReception" +
                                                ",`LotTeinture` = @lotTeinture" +
                                                ",`Etiquette` = @etiquette" +
                                                ", `PrixDetail` = @prixDetail" +
                                                ", `QuantiteDebut` = @quantiteDebut" +
                                                ",`BonCommande` = @bonCommande" +
                                                ", `Fournisseur` = @fournisseur" +
                                                ", `PrixTransport` = @prixTransport" +
                                                ", `CoutAchat` = @coutAchat" +
                                                ", idsuccursale = @idSucc" +
                                                ", dernier_cout = @dernierCout" +
                                                ", nbre_unite = @nbre" +
                                                ", contenant_total = @contenant" +
                                                ", en_ligne = @enLigne" +
                                                ", geler_prix = @gelerPrix" +
                                                ", vend_en_lot = @enLot" +
                                                ", prix_liquidation = @prixLiquidation" +
                                                ", boite_par_palette = @boiteParPalette" +
                                                ",date_expiration = @dateExpiration" +
                                                ",url_handle = @url_handle" +
                                                " WHERE id = @id;";
                // If ExecuteNonQuery throws, the Clear below is not reached and this record's
                // parameters stay on the caller's command.
                commande.ExecuteNonQuery();
                // Emptying the parameters leaves the command ready for the next record, as the
                // next save adds the same names again.
                commande.Parameters.Clear();
            }
            //INSÉRER
            else if (stock == null)
            {
                // Insert branch on the caller's command. It binds the same values as the update
                // plus @estPromotion, and leaves out @id.
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Decimal).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // Same positional VALUES list as EnregistrerStock, so it is bound to the table's
                // column order in the same way.
                commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";
                commande.ExecuteNonQuery();
                // The new key is read from the command that ran the insert and is written back to
                // s.id.
                s.id = Convert.ToInt32(commande.LastInsertedId);
                // Cleared after the insert too, so both branches leave the command with no
                // parameters.
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Inserts each Stock of the list in turn on one shared command, with no existence lookup,
        /// so every item becomes a new row.
        /// </summary>
        public static void InsererStockImportations(MySqlCommand commande, System.Collections.Generic.List<Stock> stocks)
        {
            // A null or empty list returns at once without touching the command.
            if (stocks == null || stocks.Count == 0)
                return;

            // Items are inserted in list order. If one insert throws, the earlier rows have
            // already been executed on the command and the loop stops there.
            for (int i = 0; i < stocks.Count; i++)
            {
                // Each call sets stocks[i].id to its new key, so after the loop every item holds
                // its generated id.
                InsererStockImportation(commande, stocks[i]);
            }
        }

        /// <summary>
        /// Inserts one Stock on the caller's command after applying the same normalization as the
        /// save methods. It never looks up s.id, so an id already set on s does not turn this into
        /// an update.
        /// </summary>
        public static void InsererStockImportation(MySqlCommand commande, Stock s)
        {
            Stock stock = null;

            // Null text fields become empty strings here, while non-positive numbers, the default
            // date and blank handles become NULL, as in the other two methods.
            if (s.lotTeinture == null)
                s.lotTeinture = string.Empty;

            if (s.etiquette == null)
                s.etiquette = string.Empty;

            if (s.bonCommande == null)
                s.bonCommande = string.Empty;

            if (s.fournisseur == null)
                s.fournisseur = string.Empty;

            if (s.PrixLiquidation <= 0)
                s.PrixLiquidation = null;

            if (s.BoiteParPalette <= 0)
                s.BoiteParPalette = null;

            if (s.DateExpiration == DateTime.MinValue)
                s.DateExpiration = null;

            if (string.IsNullOrWhiteSpace(s.UrlHandle))
                s.UrlHandle = null;

            if (stock == null)
            {
                // No clearing happens before these Add calls; the command must arrive with an
                // empty parameter collection, which the Clear at the end leaves it with for the
                // next list item.
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = s.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = s.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = s.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = s.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = s.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = s.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = s.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Decimal).Value = s.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = s.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = s.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = s.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = s.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = s.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = s.DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Decimal).Value = s.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = s.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = s.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = s.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(s.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = s.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = s.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = s.DateExpiration;
                commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(s.EstPromotion);
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = s.UrlHandle;
                // Same positional 25-value insert as the other methods, with null for the id
                // column.
                commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";
                commande.ExecuteNonQuery();
                // The generated key replaces whatever s.id held before, and the later Clear leaves
                // the command empty for the next item of InsererStockImportations.
                s.id = Convert.ToInt32(commande.LastInsertedId);
                commande.Parameters.Clear();
            }
        }
    }
}
