/*
 * Maps a supplier agreement and its per-category details to MySQL rows and writes them with
 * parameterized statements. Entente stands for one row of entente_fournisseur, found by supplier
 * id. The nested Detail stands for one row of entente_fournisseur_detail, found by the supplier
 * and category pair. The nested DetailHistorique stands for one row of
 * entente_fournisseur_detail_historique, found by a database-generated id. Each write method
 * either builds its own Connexion and opens and closes that command's connection around one
 * statement, or runs on a MySqlCommand from the caller without opening or closing anything. Apart
 * from the generated history id and the row check in IsExisting, nothing is read back from the
 * database.
 */
using MySqlConnector;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    /// <summary>
    /// One agreement per supplier. The supplier id is fixed at construction and is the only key
    /// used by Update and UpdateDate.
    /// </summary>
    public class Entente
    {
        #region Props
        private int idFournisseur;
        public int IdFournisseur { get => idFournisseur; }

        private string detailEntente;
        public string DetailEntente { get => detailEntente; set => detailEntente = value; }

        private string jourLivraison;
        public string JourLivraison { get => jourLivraison; set => jourLivraison = value; }

        /// <summary>
        /// Only the date part is bound in Insert and Update, so any time of day is dropped before
        /// it is stored.
        /// </summary>
        private DateTime dateEntente;
        public DateTime DateEntente { get => dateEntente; set => dateEntente = value; }

        private bool afficherProvision;
        public bool AfficherProvision { get => afficherProvision; set => afficherProvision = value; }

        /// <summary>
        /// Nullable so that no surcharge can be stored as null. Insert and Update turn 0 into null
        /// before binding.
        /// </summary>
        public decimal? SurchargeAchat { get; set; }

        /// <summary>
        /// Nullable like SurchargeAchat. DateTime.MinValue is treated as "no date" and becomes null
        /// before Insert or Update binds it.
        /// </summary>
        public DateTime? DateSurcharge { get; set; }
        #endregion

        #region Constructors

        /// <summary>
        /// Only the supplier id is required. The other properties keep their defaults (null
        /// strings, DateTime.MinValue, false, null) until the caller sets them.
        /// </summary>
        public Entente(int idFourn)
        {
            idFournisseur = idFourn;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Insert l'entente dans la base de données.
        /// </summary>
        public void Insert()
        {
            //Si la surcharge est égale à zéro, on nettoie la valeur avant de l'insérer en base de donnée.
            if (SurchargeAchat == 0)
                SurchargeAchat = null;

            //Si la date de la surcharge est égale au mindate, on nettoie la valeur avant de l'insérer en base de donnée.
            if (DateSurcharge == DateTime.MinValue)
                DateSurcharge = null;

            // The zero and MinValue checks above assign to the properties themselves. After this
            // call the object keeps null in SurchargeAchat or DateSurcharge, so a caller reading
            // them back sees null instead of 0 or MinValue.
            using (Connexion c = new Connexion(true))
            {
                // The command comes from the Connexion created above. Disposing that Connexion at
                // the end of the using block ends this method's use of it.
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                // .Date cuts off the time. For example, a dateEntente of 14:30 on some day is
                // bound as midnight of that same day.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateEntente.Date;
                commande.Parameters.Add("@detail", MySqlDbType.String).Value = detailEntente;
                commande.Parameters.Add("@livraison", MySqlDbType.String).Value = jourLivraison;
                // Convert.ToInt16 turns true into 1 and false into 0 for the afficher_entente
                // column.
                commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = Convert.ToInt16(afficherProvision);
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = SurchargeAchat;
                commande.Parameters.Add("@dateSurcharge", MySqlDbType.Date).Value = DateSurcharge;

                // No column list is given, so the seven parameters must follow the physical column
                // order of entente_fournisseur. Adding, removing or reordering a column in that
                // table breaks this statement.
                commande.CommandText = "insert into entente_fournisseur values(@idFourn, @date, @detail, @livraison, @aff, @surcharge, @dateSurcharge);";
                // The connection is opened here and closed just after the statement runs. If
                // ExecuteNonQuery throws, the Close and Parameters.Clear calls below are skipped
                // and only the using block's dispose runs.
                commande.Connection.Open();
                commande.ExecuteNonQuery();

                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Met à jour l'entente dans la base de données.
        /// </summary>
        public void Update()
        {
            //Si la surcharge est égale à zéro, on nettoie la valeur avant de l'insérer en base de donnée.
            if (SurchargeAchat == 0)
                SurchargeAchat = null;

            //Si la date de la surcharge est égale au mindate, on nettoie la valeur avant de l'insérer en base de donnée.
            if (DateSurcharge == DateTime.MinValue)
                DateSurcharge = null;

            // Uses the same zero-to-null and MinValue-to-null cleanup as Insert, with the same
            // side effect on the properties, so both methods store an unset surcharge the same
            // way.
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateEntente.Date;
                commande.Parameters.Add("@detail", MySqlDbType.String).Value = detailEntente;
                commande.Parameters.Add("@livraison", MySqlDbType.String).Value = jourLivraison;
                commande.Parameters.Add("@aff", MySqlDbType.Int16).Value = Convert.ToInt16(afficherProvision);
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = SurchargeAchat;
                commande.Parameters.Add("@dateSurcharge", MySqlDbType.Date).Value = DateSurcharge;

                // The WHERE clause filters on the supplier id only, so every entente_fournisseur
                // row for this supplier gets these values. If no row exists yet, nothing is
                // changed and no error is raised; Insert must be used first.
                commande.CommandText = "update entente_fournisseur set date_entente = @date, detail_entente = @detail, jour_livraison = @livraison, afficher_entente = @aff, surcharge_achat = @surcharge, date_surcharge = @dateSurcharge where idfournisseur = @idFourn;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();

                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Sets the stored agreement date to the current moment without touching any other column.
        /// The in-memory DateEntente is not changed, so after this call it can differ from the
        /// database.
        /// </summary>
        public void UpdateDate()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand commande = c.MySqlCommande;

                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                // Unlike the other date bindings, DateTime.Now is passed without .Date, so the
                // time of day is left to the Date parameter type and the column.
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = DateTime.Now;

                commande.CommandText = "update entente_fournisseur set date_entente = @date where idfournisseur = @idFourn;";
                commande.Connection.Open();
                commande.ExecuteNonQuery();

                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        #endregion

        #region Classes

        /// <summary>
        /// One per-category line of a supplier's agreement. The pair (supplier id, category id) is
        /// fixed at construction and serves as the row key for Update, IsExisting and Delete.
        /// </summary>
        public class Detail
        {
            #region Props
            private int idFournisseur;
            public int IdFournisseur { get => idFournisseur; }

            private int idCategorie;
            public int IdCategorie { get => idCategorie; }

            private int idFrequence;
            public int IdFrequence { get => idFrequence; set => idFrequence = value; }

            private float provisionUnitaire;
            public float ProvisionUnitaire { get => provisionUnitaire; set => provisionUnitaire = value; }

            private float provisionFixe;
            public float ProvisionFixe { get => provisionFixe; set => provisionFixe = value; }

            private DateTime date;
            public DateTime Date { get => date; set => date = value; }

            /// <summary>
            /// Non-nullable, unlike SurchargeAchat. An unset value is bound as 0, not as null.
            /// </summary>
            private decimal surcharge;
            public decimal Surcharge { get => surcharge; set => surcharge = value; }

            /// <summary>
            /// Non-nullable. If never set, it keeps DateTime.MinValue, and that value's date is
            /// what gets bound. No MinValue-to-null cleanup is done in this class.
            /// </summary>
            private DateTime dateSurcharge;
            public DateTime DateSurcharge { get => dateSurcharge; set => dateSurcharge = value; }

            /// <summary>
            /// Bound as it stands. A null here is passed as the parameter value with no zero check,
            /// unlike Entente.SurchargeAchat.
            /// </summary>
            public decimal? SurchargeAchat { get; set; }
            #endregion

            #region Constructors

            /// <summary>
            /// Only the two key ids are set. Provisions, frequency, surcharges and dates keep their
            /// defaults (0, 0f, DateTime.MinValue, null) until assigned.
            /// </summary>
            public Detail(int idFourn, int idCat)
            {
                idFournisseur = idFourn;
                idCategorie = idCat;
            }

            #endregion

            #region Methods

            /// <summary>
            /// Opens and closes its own connection. The overload that takes a MySqlCommand binds
            /// the same nine values for callers that run several statements on one command.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    commande.Parameters.Add("@provUnit", MySqlDbType.Float).Value = provisionUnitaire;
                    commande.Parameters.Add("@provFixe", MySqlDbType.Float).Value = provisionFixe;
                    commande.Parameters.Add("@idFrequence", MySqlDbType.Int32).Value = idFrequence;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = surcharge;
                    commande.Parameters.Add("@dateSur", MySqlDbType.Date).Value = dateSurcharge.Date;
                    commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;

                    // No column list is given, so the nine parameters must match the physical
                    // column order of entente_fournisseur_detail. Inserting an existing supplier
                    // and category pair a second time relies on the table's own constraints;
                    // IsExisting can be called first to choose between Insert and Update.
                    commande.CommandText = "insert into entente_fournisseur_detail values(@idFourn, @idCat, @provUnit, @provFixe, @idFrequence, @date, @surcharge, @dateSur, @surchargeAchat);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Insert l'entente dans la base de données.
            /// </summary>
            /// <param name="commande"></param>
            public void Insert(MySqlCommand commande)
            {
                // The caller owns the command and its connection. Nothing here opens or closes it,
                // so the connection must already be open when ExecuteNonQuery runs.
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                commande.Parameters.Add("@provUnit", MySqlDbType.Float).Value = provisionUnitaire;
                commande.Parameters.Add("@provFixe", MySqlDbType.Float).Value = provisionFixe;
                commande.Parameters.Add("@idFrequence", MySqlDbType.Int32).Value = idFrequence;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = surcharge;
                commande.Parameters.Add("@dateSur", MySqlDbType.Date).Value = dateSurcharge.Date;
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;

                commande.CommandText = "insert into entente_fournisseur_detail values(@idFourn, @idCat, @provUnit, @provFixe, @idFrequence, @date, @surcharge, @dateSur, @surchargeAchat);";
                commande.ExecuteNonQuery();
                // Clearing the parameters leaves the command ready for the next call. Otherwise
                // the @idFourn, @idCat and the other names would still be attached to it.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites every non-key column of the supplier and category row. The two ids are used
            /// only in the WHERE clause, so a Detail can never move to another supplier or
            /// category.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    commande.Parameters.Add("@provUnit", MySqlDbType.Float).Value = provisionUnitaire;
                    commande.Parameters.Add("@provFixe", MySqlDbType.Float).Value = provisionFixe;
                    commande.Parameters.Add("@idFrequence", MySqlDbType.Int32).Value = idFrequence;
                    commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                    commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = surcharge;
                    commande.Parameters.Add("@dateSur", MySqlDbType.Date).Value = dateSurcharge.Date;
                    commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;

                    // Matches on both ids. If no row exists for this pair, nothing is changed and
                    // no error is raised.
                    commande.CommandText = "update entente_fournisseur_detail set provision_unitaire = @provUnit, provision_fixe = @provFixe, frequence = @idFrequence, date = @date, surcharge = @surcharge, date_surcharge = @dateSur, surcharge_achat = @surchargeAchat where idfournisseur = @idFourn and idcategorie = @idCat;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Met à jour l'entente dans la base de données.
            /// </summary>
            /// <param name="commande"></param>
            public void Update(MySqlCommand commande)
            {
                // Same statement and bindings as Update(), but on the caller's command. It neither
                // opens nor closes the connection, and it clears the parameters afterwards so the
                // command can be reused.
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                commande.Parameters.Add("@provUnit", MySqlDbType.Float).Value = provisionUnitaire;
                commande.Parameters.Add("@provFixe", MySqlDbType.Float).Value = provisionFixe;
                commande.Parameters.Add("@idFrequence", MySqlDbType.Int32).Value = idFrequence;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
                commande.Parameters.Add("@surcharge", MySqlDbType.Decimal).Value = surcharge;
                commande.Parameters.Add("@dateSur", MySqlDbType.Date).Value = dateSurcharge.Date;
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = SurchargeAchat;

                commande.CommandText = "update entente_fournisseur_detail set provision_unitaire = @provUnit, provision_fixe = @provFixe, frequence = @idFrequence, date = @date, surcharge = @surcharge, date_surcharge = @dateSur, surcharge_achat = @surchargeAchat where idfournisseur = @idFourn and idcategorie = @idCat;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Indique si l'entente existe déjà dans la base de données.
            /// </summary>
            /// <returns></returns>
            public bool IsExisting()
            {
                // Stays false unless the query below returns at least one row.
                bool val = false;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                    // Only existence matters, so a single column is selected. Two or more matching
                    // rows also give true.
                    commande.CommandText = "select idfournisseur from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";

                    commande.Connection.Open();
                    // HasRows is read straight away, before any Read call. The reader is not
                    // disposed explicitly before the connection is closed just below.
                    MySqlDataReader dr = commande.ExecuteReader();

                    val = dr.HasRows;

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }

                // true when at least one row exists for this supplier and category pair, false
                // when none does.
                return val;
            }

            /// <summary>
            /// Deletes the row for this supplier and category pair on its own connection. If no
            /// such row exists, nothing happens.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                    commande.CommandText = "delete from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same delete as Delete(), but on the caller's already-open command. The parameters
            /// are cleared afterwards so the command can be reused.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                commande.CommandText = "delete from entente_fournisseur_detail where idfournisseur = @idFourn and idcategorie = @idCat;";
                commande.ExecuteNonQuery();
                
                commande.Parameters.Clear();
            }

            #endregion
        }

        /// <summary>
        /// Classe représentant un historique d'entente entre un fournisseur et une catégorie avec surcharge
        /// </summary>
        public class DetailHistorique
        {
            #region Props
            /// <summary>
            /// Zero until Insert stores the generated key, or until it is given to the six-argument
            /// constructor. Update, UpdateDateFin and Delete use it as their only key, so with the
            /// default 0 they only affect a row whose id is 0.
            /// </summary>
            private int idEntenteDetailHistorique;
            public int IdEntenteDetailHistorique { get => idEntenteDetailHistorique; }

            private int idFournisseur;
            public int IdFournisseur { get => idFournisseur; }

            private int idCategorie;
            public int IdCategorie { get => idCategorie; }

            private decimal surchargeAchat;
            public decimal SurchargeAchat { get => surchargeAchat; set => surchargeAchat = value; }

            private DateTime dateDebut;
            public DateTime DateDebut { get => dateDebut; set => dateDebut = value; }

            /// <summary>
            /// null means the history entry is still open. It is then bound as DBNull.Value, so
            /// date_fin is stored as NULL.
            /// </summary>
            private DateTime? dateFin;
            public DateTime? DateFin { get => dateFin; set => dateFin = value; }

            /// <summary>
            /// Plain public fields that no constructor or persistence method in this class reads or
            /// writes. They are set by the caller.
            /// </summary>
            public string Categorie;
            public string Fournisseur;
            #endregion

            #region Constructors
            /// <summary>
            /// Builds an entry that is not yet stored, with idEntenteDetailHistorique left at 0.
            /// Call Insert before Update, UpdateDateFin or Delete.
            /// </summary>
            public DetailHistorique(int idFourn, int idCat, decimal surchargeAchat, DateTime dateDebut, DateTime? dateFin = null)
            {
                this.idFournisseur = idFourn;
                this.idCategorie = idCat;
                this.surchargeAchat = surchargeAchat;
                this.dateDebut = dateDebut;
                this.dateFin = dateFin;
            }

            /// <summary>
            /// Chains to the other constructor for the shared fields and then sets the id, for
            /// entries that already match a stored row.
            /// </summary>
            public DetailHistorique(int idHistorique, int idFourn, int idCat, decimal surchargeAchat, DateTime dateDebut, DateTime? dateFin = null)
                : this(idFourn, idCat, surchargeAchat, dateDebut, dateFin)
            {
                this.idEntenteDetailHistorique = idHistorique;
            }
            #endregion

            #region Methods
            /// <summary>
            /// Opens and closes its own connection, then keeps the id the database generated for
            /// the new row.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                    commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = surchargeAchat;
                    commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = dateDebut.Date;
                    // The cast to object is needed because a C# conditional needs one common type
                    // for DateTime and DBNull. A null dateFin becomes DBNull.Value; otherwise only
                    // its date part is bound.
                    commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.HasValue ? (object)dateFin.Value.Date : DBNull.Value;

                    // Unlike the Entente and Detail inserts, the columns are named here. The id
                    // column is left out, so the database generates it.
                    commande.CommandText = "insert into entente_fournisseur_detail_historique (idfournisseur, idcategorie, surcharge_achat, date_debut, date_fin) values (@idFourn, @idCat, @surchargeAchat, @dateDebut, @dateFin);";
                    commande.Connection.Open();
                    // LastInsertedId is read from the same command right after the insert. It is a
                    // long, so the cast to int would overflow once ids exceed Int32.MaxValue.
                    commande.ExecuteNonQuery();

                    // Récupérer l'ID généré
                    this.idEntenteDetailHistorique = (int)commande.LastInsertedId;

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same insert on the caller's already-open command. The generated id is still read
            /// from that command before its parameters are cleared.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = surchargeAchat;
                commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = dateDebut.Date;
                commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.HasValue ? (object)dateFin.Value.Date : DBNull.Value;

                // Because the columns are listed, this statement does not depend on the table's
                // column order.
                commande.CommandText = "insert into entente_fournisseur_detail_historique (idfournisseur, idcategorie, surcharge_achat, date_debut, date_fin) values (@idFourn, @idCat, @surchargeAchat, @dateDebut, @dateFin);";
                commande.ExecuteNonQuery();

                // Récupérer l'ID généré
                this.idEntenteDetailHistorique = (int)commande.LastInsertedId;

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Rewrites the surcharge and both dates of the row with this entry's id. The supplier
            /// and category ids are not bound, so they never change through this method.
            /// </summary>
            public void Update()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    // The generated history id is the only key. An entry whose id is still 0 will
                    // not match a row created by Insert.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;
                    commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = surchargeAchat;
                    commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = dateDebut.Date;
                    commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.HasValue ? (object)dateFin.Value.Date : DBNull.Value;

                    // If no row has this id, nothing is updated and no error is raised.
                    commande.CommandText = "update entente_fournisseur_detail_historique set surcharge_achat = @surchargeAchat, date_debut = @dateDebut, date_fin = @dateFin where identente_fournisseur_detail_historique = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update as Update(), but on the caller's open command, with the parameters
            /// cleared afterwards.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;
                commande.Parameters.Add("@surchargeAchat", MySqlDbType.Decimal).Value = surchargeAchat;
                commande.Parameters.Add("@dateDebut", MySqlDbType.Date).Value = dateDebut.Date;
                commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.HasValue ? (object)dateFin.Value.Date : DBNull.Value;

                commande.CommandText = "update entente_fournisseur_detail_historique set surcharge_achat = @surchargeAchat, date_debut = @dateDebut, date_fin = @dateFin where identente_fournisseur_detail_historique = @id;";

                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Clôture cet historique en définissant la date de fin (ne met à jour que la date de fin)
            /// </summary>
            /// <param name="dateFin">Date de fin à définir</param>
            public void UpdateDateFin(DateTime dateFin)
            {
                // The field is set before the database write. If the write fails, the object still
                // holds the new end date. The parameter hides the field of the same name, which is
                // why this. is needed.
                this.dateFin = dateFin;
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;
                    // Here dateFin is the non-nullable parameter, not the field, so no DBNull case
                    // comes up. Only its date part is stored.
                    commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.Date;

                    // Only date_fin changes. The surcharge and start date in the database stay as
                    // they are, even if the in-memory values differ.
                    commande.CommandText = "update entente_fournisseur_detail_historique set date_fin = @dateFin where identente_fournisseur_detail_historique = @id;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Clôture cet historique en définissant la date de fin (ne met à jour que la date de fin)
            /// </summary>
            /// <param name="commande">Commande SQL</param>
            /// <param name="dateFin">Date de fin à définir</param>
            public void UpdateDateFin(MySqlCommand commande, DateTime dateFin)
            {
                // The in-memory end date is updated first, as in the other overload, and then
                // written through the caller's open command.
                this.dateFin = dateFin;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;
                commande.Parameters.Add("@dateFin", MySqlDbType.Date).Value = dateFin.Date;

                commande.CommandText = "update entente_fournisseur_detail_historique set date_fin = @dateFin where identente_fournisseur_detail_historique = @id;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes only the history row with this entry's id. With the default id 0, no row
            /// created by Insert matches.
            /// </summary>
            public void Delete()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;

                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;

                    commande.CommandText = "delete from entente_fournisseur_detail_historique where identente_fournisseur_detail_historique = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same delete on the caller's open command. The parameters are cleared afterwards so
            /// the command can be reused.
            /// </summary>
            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idEntenteDetailHistorique;

                commande.CommandText = "delete from entente_fournisseur_detail_historique where identente_fournisseur_detail_historique = @id;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }
            #endregion
        }

        #endregion
    }
}
