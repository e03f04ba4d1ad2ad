using System;
using MySqlConnector;
using System.Data;


namespace RENSATIX.Entites
{
    public partial class Stock
    {
        public int id { get; set; }
        public int idProduit { get; set; }
        public int numero { get; set; }
        public DateTime dateDebut { get; set; }
        public DateTime dateReception { get; set; }
        public string lotTeinture { get; set; }
        public string etiquette { get; set; }
        public double PrixDetail { get; set; }
        public decimal quantiteDebut { get; set; }
        public string bonCommande { get; set; }
        public string fournisseur { get; set; }
        public double prixTransport { get; set; }
        public double coutAchat { get; set; }
        public int IdSuccursale { get; set; }
        public decimal NbreUnite;

        public decimal ContenantTotal;
        public DateTime? DateCommande;

        /// <summary>
        /// Montant representant la dernier maj des information lier au cout du produit.
        /// </summary>
        public double DernierCout { get; set; } = 0;
        public bool VenduEnLigne { get; set; }

        /// <summary>
        /// Permet dempecher la maj automatique du PrixDetail
        /// </summary>
        public bool GelerPrix { get; set; } = false;

        public bool SeVendEnLot { get; set; } = false;

        public decimal? PrixLiquidation { get; set; }

        public decimal? BoiteParPalette { get; set; }
        public DateTime? DateExpiration { get; set; }
        public bool EstPromotion { get; set; } = false;
        public string UrlHandle { get; set; }
        public Stock() { }

        public Stock(int id, int idProduit, int numero, DateTime dateDebut, DateTime dateReception, string lotTeinture,
         string etiquette, double prixDetail, decimal quantiteDebut, string bonCommande, string fournisseur, double prixTransport, double coutAchat, int idSucc, double dernierCout, decimal nbreUnite, decimal contenantTotal, bool enLigne, bool gelerPrix, bool seVendEnLot, decimal? prixLiquidation, decimal? boiteParPalette, DateTime? dateExpiration, bool estPromotion, string url_handle)
        {
            this.id = id;
            this.idProduit = idProduit;
            this.numero = numero;
            this.dateDebut = dateDebut;
            this.dateReception = dateReception;
            this.lotTeinture = lotTeinture;
            this.etiquette = etiquette;
            this.PrixDetail = prixDetail;
            this.quantiteDebut = quantiteDebut;
            this.bonCommande = bonCommande;
            this.fournisseur = fournisseur;
            this.prixTransport = prixTransport;
            this.coutAchat = coutAchat;
            this.IdSuccursale = idSucc;
            this.DernierCout = dernierCout;
            this.NbreUnite = nbreUnite;
            this.ContenantTotal = contenantTotal;
            this.VenduEnLigne = enLigne;
            this.GelerPrix = gelerPrix;
            this.SeVendEnLot = seVendEnLot;
            this.PrixLiquidation = prixLiquidation;
            this.BoiteParPalette = boiteParPalette;
            this.DateExpiration = dateExpiration;
            this.EstPromotion = estPromotion;
            this.UrlHandle = url_handle;
        }

        /// <summary>
        /// Constructeur pour la serialization des donnees de l'objet 
        /// Interfaces.Entites.Stock
        /// </summary>
        /// <param name="stock">Instance de Interfaces.Entites.Stock a clonee dans cette instance.</param>
        public Stock(Interfaces.Entites.Stock stock)
        {
            /// Pour chaque propriete de la classe,
            /// voir si on peut le set avec la propriete du meme nom dans <paramref name="stock"/>
            foreach (var prop in this.GetType().GetProperties())
            {
                // Properties are matched by name only; a property with the same name but a
                // different type makes SetValue throw. Properties missing in the source keep their
                // current value.
                var src = stock.GetType().GetProperty(prop.Name);
                if (src != null) prop.SetValue(this, src.GetValue(stock));
            }

            /// Meme pour les champs
            foreach (var field in this.GetType().GetFields())
            {
                // Public fields such as NbreUnite, ContenantTotal and DateCommande are not
                // properties, so they need this second pass to be copied.
                var src = stock.GetType().GetField(field.Name);
                if (src != null) field.SetValue(this, src.GetValue(stock));
            }
        }

        public void AttribuerIdApresCreation()
        {
            // The id is taken as the highest id for this product rather than from the insert
            // itself, so it is only the new row's id when no other row for the same product was
            // inserted in between. If the product has no rows, Max returns NULL and GetInt32
            // throws.
            connexion.Commande.CommandText = "select Max(id) from stock where idProduit = " + this.idProduit.ToString() + ";";
            connexion.Ouvrir();
            var reader = connexion.ExecuteReader();
            if (reader.Read())
                this.id = reader.GetInt32(0);
            connexion.Fermer();
        }
        public void AttribuerIdApresCreation2(MySqlCommand commande)
        {
            // Same Max(id) lookup as above, run on the caller's command and connection; the reader
            // is disposed before returning because the connection cannot run another command while
            // a reader is open on it.
            commande.CommandText = "select Max(id) from stock where idProduit = " + this.idProduit.ToString() + ";";
            var reader = commande.ExecuteReader();
            if (reader.Read())
                this.id = reader.GetInt32(0);
            reader.Dispose();
            // Parameters are cleared so the caller can reuse the same command for the next
            // statement without stale or duplicate parameter names.
            commande.Parameters.Clear();
        }

#if false // déjà déclaré dans Stock.EnLignePiecesJointesEtNotes.cs
        public static ConnexionMySQL connexion;
#endif

        public void Insert()
        {
            // Null text fields become empty strings before binding, so these four columns receive
            // '' rather than NULL.
            if (lotTeinture == null)
                lotTeinture = string.Empty;
            if (etiquette == null)
                etiquette = string.Empty;
            if (bonCommande == null)
                bonCommande = string.Empty;
            if (fournisseur == null)
                fournisseur = string.Empty;

            // Zero or negative clearance price is stored as NULL, so "no clearance price" has a
            // single representation in the table. For example 0 becomes NULL while 12.50 is kept.
            if (PrixLiquidation != null && PrixLiquidation <= 0)
                PrixLiquidation = null;

            // A box-per-pallet count of zero or less is stored as NULL, the same way as the
            // clearance price.
            if (BoiteParPalette != null && BoiteParPalette <= 0)
                BoiteParPalette = null;

            // DateTime.MinValue is treated as an unset expiry date and written as NULL rather than
            // as year 1.
            if (DateExpiration != null && DateExpiration == DateTime.MinValue)
                DateExpiration = null;

            // A blank or whitespace-only handle is stored as NULL, so an empty string never
            // reaches the url_handle column.
            if (string.IsNullOrWhiteSpace(UrlHandle))
                UrlHandle = null;
            using (var conn = new Connexion(true))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = this.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = this.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = this.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = this.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = this.coutAchat;
                // The decimal quantity is bound as Double, so values beyond double precision are
                // rounded when written.
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = this.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = this.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = this.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = this.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = this.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = DernierCout;
                // Unit count and total container are decimals bound as Float, which keeps only
                // about seven significant digits; 1234567.89 would be stored as roughly 1234568.
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = this.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = this.ContenantTotal;
                // The bool is bound directly to an Int16 parameter; MySqlConnector sends it as 1
                // or 0.
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = this.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = this.GelerPrix;
                // Converting with Convert.ToInt16 gives 1 for true and 0 for false, the value
                // written to the flag column.
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(this.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = this.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = this.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = this.DateExpiration;
                commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(this.EstPromotion);
                commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = UrlHandle;
                // The INSERT lists no column names, so values bind by position: the leading null
                // feeds the auto-increment id and the remaining 24 parameters must follow the
                // table's column order exactly. Adding, removing or reordering a column in the
                // table shifts every value after it.
                commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration,@estPromotion,@url_handle);";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
                // LastInsertedId is read after the connection is closed; it holds the id
                // MySqlConnector recorded from the execution of the INSERT, so it must come after
                // ExecuteNonQuery and reflects only the last statement run on this command.
                this.id = Convert.ToInt32(conn.MySqlCommande.LastInsertedId);
            }
        }

        /// <summary>
        /// Opens its own connection for a single row; use the overload taking a command to run
        /// inside a caller's transaction.
        /// </summary>
        public void UpdateCoutDernierCoutEtProvision()
        {
            using (var conn = new Connexion(true))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.coutAchat;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = this.DernierCout;
                commande.Parameters.Add("@prov", MySqlDbType.Double).Value = this.prixTransport;
                commande.CommandText = "update stock set coutachat = @cout, dernier_cout = @dernierCout, prixtransport = @prov where id = @idstock;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }
        /// <summary>
        /// Runs on the caller's command, which must already have an open connection; the parameters
        /// are cleared afterwards so the command can be reused.
        /// </summary>
        public void UpdatePrixDetail(MySqlCommand commande, double prix)
        {
            commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = this.id;
            commande.Parameters.Add("@prix", MySqlDbType.Double).Value = prix;
            commande.CommandText = "update stock set prixdetail = @prix where id = @idstock;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Same update as the overload above, but on the caller's open command so it can share a
        /// transaction with other statements.
        /// </summary>
        public void UpdateCoutDernierCoutEtProvision(MySqlCommand commande)
        {
            commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = this.id;
            commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.coutAchat;
            commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = this.DernierCout;
            commande.Parameters.Add("@prov", MySqlDbType.Double).Value = this.prixTransport;
            commande.CommandText = "update stock set coutachat = @cout, dernier_cout = @dernierCout, prixtransport = @prov where id = @idstock;";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        public void UpdateBoiteParPalette()
        {
            // Applies the same rule as Insert: zero or negative becomes NULL in the table.
            if (this.BoiteParPalette != null && this.BoiteParPalette <= 0)
                BoiteParPalette = null;

            using (var conn = new Connexion(true))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = this.BoiteParPalette;
                commande.CommandText = "update stock set  boite_par_palette = @boiteParPalette where id = @id;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }


        public void UpdateCoutDernierCoutPrixEtContenantTotal()
        {
            using (var conn = new Connexion(true))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@cout", MySqlDbType.Double).Value = this.coutAchat;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = this.DernierCout;
                commande.Parameters.Add("@prix", MySqlDbType.Double).Value = this.PrixDetail;
                commande.Parameters.Add("@contenant", MySqlDbType.Decimal).Value = this.ContenantTotal;
                commande.CommandText = "update stock set coutachat = @cout, dernier_cout = @dernierCout, prixdetail = @prix, contenant_total = @contenant where id = @id;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }
        public void SeVendEnLigne()
        {
            using (var conn = new Connexion(true))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;

                // Only sets the flag to 1; nothing here turns online sale back off.
                commande.CommandText = "update stock set en_ligne = 1 where id = @id;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }
        /// <summary>
        /// Rewrites every column of the row except the promotion flag, which this UPDATE leaves
        /// untouched. database and address are passed to Connexion; when null its own defaults
        /// apply.
        /// </summary>
        public void UpdateStockMobile(string database = null, string address = null)
        {
            if (lotTeinture == null)
                lotTeinture = string.Empty;
            if (etiquette == null)
                etiquette = string.Empty;
            if (bonCommande == null)
                bonCommande = string.Empty;
            if (fournisseur == null)
                fournisseur = string.Empty;
            // The same normalisations as Insert are repeated here so an update writes NULL and ''
            // in the same cases as an insert.
            if (PrixLiquidation != null && PrixLiquidation <= 0)
                PrixLiquidation = null;

            if (BoiteParPalette != null && BoiteParPalette <= 0)
                BoiteParPalette = null;

            if (DateExpiration != null && DateExpiration == DateTime.MinValue)
                DateExpiration = null;

            if (string.IsNullOrWhiteSpace(UrlHandle))
                UrlHandle = null;

            using (var conn = new Connexion(database, address, true, 0, null, null))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
                commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = this.numero;
                commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = this.dateDebut;
                commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = this.dateReception;
                commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
                commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = this.etiquette;
                commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = this.coutAchat;
                commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = this.quantiteDebut;
                commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = this.bonCommande;
                commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = this.fournisseur;
                commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = this.prixTransport;
                commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = this.PrixDetail;
                commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = this.IdSuccursale;
                commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = DernierCout;
                commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = this.NbreUnite;
                commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = this.ContenantTotal;
                commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = this.VenduEnLigne;
                commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = this.GelerPrix;
                commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(this.SeVendEnLot);
                commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = this.PrixLiquidation;
                commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = this.BoiteParPalette;
                commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = this.DateExpiration;
                commande.Parameters.Add("@urlHandle", MySqlDbType.String).Value = this.UrlHandle;

                // Rows are matched on id only, so id must already hold the row's database id, for
                // example as set by Insert.
                commande.CommandText = "UPDATE `stock` SET  `IdProduit` = @idProduit, `Numero` = @numero, `DateDebut` = @dateDebut, `DateReception` = @dateReception,`LotTeinture` = @lotTeinture,`Etiquette` = @etiquette, `PrixDetail` = @prixDetail, `QuantiteDebut` = @quantiteDebut,`BonCommande` = @bonCommande, `Fournisseur` = @fournisseur, `PrixTransport` = @prixTransport, `CoutAchat` = @coutAchat, idsuccursale = @idSucc, dernier_cout = @dernierCout, nbre_unite = @nbre, contenant_total = @contenant, en_ligne = @enLigne, geler_prix = @gelerPrix, vend_en_lot = @enLot, prix_liquidation = @prixLiquidation, boite_par_palette = @boiteParPalette,date_expiration = @dateExpiration, url_handle = @urlHandle WHERE id = @id;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }
        }

        public void DeletePourScriptSolvaria(string database = null, string address = null)
        {
            using (var conn = new Connexion(database, address, true, 0, null, null))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@idstock", MySqlDbType.Int32).Value = this.id;
                // Both statements run in one ExecuteNonQuery; the online row for this lot is
                // removed along with the lot itself.
                commande.CommandText = "delete from stock where id = @idstock;" +
                "delete from stock_en_ligne where idstock = @idstock;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }

        public void SetNumeroStockAZeroPourScriptSolvaria(string database = null, string address = null)
        {
            using (var conn = new Connexion(database, address, true, 0, null, null))
            {
                var commande = conn.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.id;
                // The row is kept; only its numero is reset to 0.
                commande.CommandText = "update stock set numero = 0 where id = @id;";
                conn.MySqlCommande.Connection.Open();
                conn.MySqlCommande.ExecuteNonQuery();
                conn.MySqlCommande.Connection.Close();
                conn.MySqlCommande.Parameters.Clear();
            }

        }


        /// <summary>
        /// Same insert as the parameterless Insert, but on the caller's command, which must already
        /// have an open connection; the column order rule stated there applies here too.
        /// </summary>
        public void Insert(MySqlCommand commande)
        {
            if (lotTeinture == null)
                lotTeinture = string.Empty;
            if (etiquette == null)
                etiquette = string.Empty;
            if (bonCommande == null)
                bonCommande = string.Empty;
            if (fournisseur == null)
                fournisseur = string.Empty;

            if (PrixLiquidation != null && PrixLiquidation <= 0)
                PrixLiquidation = null;

            if (BoiteParPalette != null && BoiteParPalette <= 0)
                BoiteParPalette = null;

            if (DateExpiration != null && DateExpiration == DateTime.MinValue)
                DateExpiration = null;

            if (string.IsNullOrWhiteSpace(UrlHandle))
                UrlHandle = null;

            commande.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = this.idProduit;
            commande.Parameters.Add("@numero", MySqlDbType.Int32).Value = this.numero;
            commande.Parameters.Add("@dateDebut", MySqlDbType.DateTime).Value = this.dateDebut;
            commande.Parameters.Add("@dateReception", MySqlDbType.DateTime).Value = this.dateReception;
            commande.Parameters.Add("@lotTeinture", MySqlDbType.String).Value = this.lotTeinture;
            commande.Parameters.Add("@etiquette", MySqlDbType.String).Value = this.etiquette;
            commande.Parameters.Add("@coutAchat", MySqlDbType.Double).Value = this.coutAchat;
            commande.Parameters.Add("@quantiteDebut", MySqlDbType.Double).Value = this.quantiteDebut;
            commande.Parameters.Add("@bonCommande", MySqlDbType.String).Value = this.bonCommande;
            commande.Parameters.Add("@fournisseur", MySqlDbType.String).Value = this.fournisseur;
            commande.Parameters.Add("@prixTransport", MySqlDbType.Double).Value = this.prixTransport;
            commande.Parameters.Add("@prixDetail", MySqlDbType.Double).Value = this.PrixDetail;
            commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = this.IdSuccursale;
            commande.Parameters.Add("@dernierCout", MySqlDbType.Double).Value = DernierCout;
            commande.Parameters.Add("@nbre", MySqlDbType.Float).Value = this.NbreUnite;
            commande.Parameters.Add("@contenant", MySqlDbType.Float).Value = this.ContenantTotal;
            commande.Parameters.Add("@enLigne", MySqlDbType.Int16).Value = this.VenduEnLigne;
            commande.Parameters.Add("@gelerPrix", MySqlDbType.Int16).Value = this.GelerPrix;
            commande.Parameters.Add("@enLot", MySqlDbType.Int16).Value = Convert.ToInt16(this.SeVendEnLot);
            commande.Parameters.Add("@prixLiquidation", MySqlDbType.Decimal).Value = this.PrixLiquidation;
            commande.Parameters.Add("@boiteParPalette", MySqlDbType.Decimal).Value = this.BoiteParPalette;
            commande.Parameters.Add("@dateExpiration", MySqlDbType.Date).Value = this.DateExpiration;
            commande.Parameters.Add("@estPromotion", MySqlDbType.Int16).Value = Convert.ToInt16(this.EstPromotion);
            commande.Parameters.Add("@url_handle", MySqlDbType.String).Value = UrlHandle;


            commande.CommandText = "INSERT INTO stock VALUES(null,@idProduit,@numero,@dateDebut,@dateReception,@lotTeinture,@etiquette,@prixDetail,@quantiteDebut,@bonCommande,@fournisseur,@prixTransport,@coutAchat,@idSucc, @dernierCout, @nbre, @contenant, @enLigne, @gelerPrix, @enLot, @prixLiquidation, @boiteParPalette,@dateExpiration, @estPromotion, @url_handle);";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
            // Read straight after ExecuteNonQuery, before any other statement runs on this
            // command, so it is the id of this row.
            this.id = Convert.ToInt32(commande.LastInsertedId);
        }
    }
}
