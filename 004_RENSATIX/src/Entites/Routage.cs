/*
 * Maps the routage table and its child table routage_detail to objects, and runs their inserts,
 * updates, deletes and lookups with parameterized MySQL commands. Most operations come in up to
 * three forms: one through the shared static connexion, one that opens and disposes its own
 * Connexion, and one that runs on a MySqlCommand the caller supplies, whose connection must
 * already be open. Reads build objects by column position from select *, so they depend on each
 * table's column order. Inserts read the generated key back into IdRoutage or IdDetail, so later
 * updates and deletes on the same object target the right row. The forms that take a command clear
 * its parameters after executing, so the caller can reuse it for the next statement.
 */
using MySqlConnector;
using RENSATIX.Entites;
using RENSATIX.VirtualMode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Holds one routage row: its key, the supplier-service and vehicle it links, and a date fixed
    /// at construction, with its routage_detail rows handled by the nested Detail class.
    /// </summary>
    public class Routage
    {
        // Champs qui doivent être mis à jour dans la BD au besoin
        public int IdRoutage { get; set; }
        /// <summary>
        /// Insert writes this and IdVehicule, and Update rewrites them. Update matches on
        /// IdRoutage, so these two are the only routage columns it can change.
        /// </summary>
        public int IdFournisseurService { get; set; }
        public int IdVehicule { get; set; }

        // Champ en lecture seulement
        public DateTime Date { get; }


        /// <summary>
        /// One ConnexionMySQL shared by every method here, including Detail's, that takes neither a
        /// command nor connection arguments. Its Commande is reused from call to call, which is why
        /// the read methods call Fermer and ViderParametres before returning.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Only the key and the date are set here. Date has no setter, so a loaded date stays fixed
        /// and Update never writes it. The readers below set IdFournisseurService and IdVehicule
        /// after construction.
        /// </summary>
        public Routage(int idRoutage, DateTime date)
        {
            IdRoutage = idRoutage;
            Date = date;
        }

        /// <summary>
        /// No query in this class reads or writes DisplayValue, NomFournisseur or NomVehicule, so
        /// Insert and Update never save them.
        /// </summary>
        public string DisplayValue { get; set; }
        public string NomFournisseur { get; set; }
        public string NomVehicule { get; set; }





        //##############################################################################################
        #region "       METHODES D'INSERT, D'UPDATE ET DE DELETE"

        public void Insert()
        {
            // Binds the values on the shared command. Date.Date drops the time of day, so a value
            // at 18:30 is sent as midnight of that same day.
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = this.IdFournisseurService;
            connexion.Commande.Parameters.Add("@idVeh", MySqlDbType.Int32).Value = this.IdVehicule;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;

            // Values are positional: the key is sent as null, then the supplier-service id, the
            // vehicle id and the date, so this text must follow the column order of the routage
            // table.
            connexion.Commande.CommandText = "insert into routage values(null, @idFs, @idVeh, @date);";
            connexion.ExecuteNonQuery();

            // Reads back the key generated for the new row, so this object can then be updated or
            // deleted by id.
            this.IdRoutage = (int)connexion.Commande.LastInsertedId;
        }

        /// <summary>
        /// Same insert on a command the caller supplies. Nothing here opens the connection, so it
        /// must already be open, which lets several statements share one connection or transaction.
        /// </summary>
        public void Insert(MySqlConnector.MySqlCommand commande)
        {
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = this.IdFournisseurService;
            commande.Parameters.Add("@idVeh", MySqlDbType.Int32).Value = this.IdVehicule;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;

            commande.CommandText = "insert into routage values(null, @idFs, @idVeh, @date);";
            commande.ExecuteNonQuery();

            // Convert.ToInt32 throws OverflowException rather than wrapping if the generated key
            // is beyond int range.
            this.IdRoutage = Convert.ToInt32(commande.LastInsertedId);

            // Clearing leaves the command ready for the next statement. It runs only after a
            // successful execute, so if ExecuteNonQuery throws, these parameters stay on the
            // caller's command.
            commande.Parameters.Clear();
        }

        /// <summary>
        /// Opens its own Connexion for this single insert and disposes it through using. database
        /// and address go straight to the Connexion constructor, and are null when omitted.
        /// </summary>
        public void InsertMobile(string database = null, string address = null)
        {
            using (Connexion maConnexion = new Connexion(database, address))
            {
                var commande = maConnexion.MySqlCommande;
                commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = this.IdFournisseurService;
                commande.Parameters.Add("@idVeh", MySqlDbType.Int32).Value = this.IdVehicule;
                commande.Parameters.Add("@date", MySqlDbType.Date).Value = this.Date.Date;
                commande.CommandText = "insert into routage values(null, @idFs, @idVeh, @date);";

                // The connection is opened just for this statement and closed right after it.
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();

                // LastInsertedId is kept on the command from its last execution, so reading it
                // after Close and Clear still gives this row's key.
                this.IdRoutage = Convert.ToInt32(commande.LastInsertedId);
            }
        }

        /// <summary>
        /// Rewrites only the supplier-service and vehicle columns of the row whose key is
        /// IdRoutage, through the shared connexion. If no row has that key, the statement matches
        /// nothing.
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = this.IdRoutage;
            connexion.Commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = this.IdFournisseurService;
            connexion.Commande.Parameters.Add("@idVeh", MySqlDbType.Int32).Value = this.IdVehicule;

            connexion.Commande.CommandText = "update routage set idfournisseur_service = @idFs, idvehicule = @idVeh where idroutage = @idRoutage;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Form of Update that takes a command. The caller's connection must be open, and
        /// parameters are cleared afterwards so the command can be reused.
        /// </summary>
        public void Update(MySqlConnector.MySqlCommand commande)
        {
            commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = this.IdRoutage;
            commande.Parameters.Add("@idFs", MySqlDbType.Int32).Value = this.IdFournisseurService;
            commande.Parameters.Add("@idVeh", MySqlDbType.Int32).Value = this.IdVehicule;

            commande.CommandText = "update routage set idfournisseur_service = @idFs, idvehicule = @idVeh where idroutage = @idRoutage;";
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        /// <summary>
        /// Deletes the row by IdRoutage on a short-lived connection of its own. Only the routage
        /// row is targeted; this method deletes none of its routage_detail rows.
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            using (Connexion maConnexion = new Connexion(database, address))
            {
                var commande = maConnexion.MySqlCommande;
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdRoutage;

                commande.CommandText = "delete from routage where idroutage = @id;";

                commande.Connection.Open();
                commande.ExecuteNonQuery();
                commande.Connection.Close();
                commande.Parameters.Clear();
            }
        }

        /// <summary>
        /// Form of Delete that takes a command, so it can run on the caller's open connection in
        /// the same sequence as the Detail deletes.
        /// </summary>
        public void Delete(MySqlConnector.MySqlCommand commande)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdRoutage;
            commande.CommandText = "delete from routage where idroutage = @id;";
            commande.ExecuteNonQuery();

            commande.Parameters.Clear();
        }

        #endregion
        //##############################################################################################



        #region "       METHODES DE CLASSE"

        public static List<Routage> GetLstRoutageParDate(DateTime date)
        {
            // date(date) = date(@date) compares whole days, so a row at any time of the given day
            // matches, and the time part of the argument is ignored.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date.Date;
            connexion.Commande.CommandText = "select * from routage where date(date) = date(@date);";

            // The reader comes from the shared connexion and is read to the end before Fermer
            // closes it.
            MySqlDataReader reader = connexion.ExecuteReader();
            var r = new List<Routage>();

            while (reader.Read())
            {
                // Columns are read by position from select *: 0 is the key, 1 the supplier-service
                // id, 2 the vehicle id and 3 the date. Reordering the table's columns would shift
                // these reads.
                Routage routage = new Routage(reader.GetInt32(0), reader.GetDateTime(3));
                routage.IdFournisseurService = reader.GetInt32(1);
                routage.IdVehicule = reader.GetInt32(2);
                r.Add(routage);
            }

            // Fermer and ViderParametres reset the shared connexion so the next call does not
            // inherit this query's parameters. A day with no routage returns an empty list, not
            // null.
            connexion.Fermer();
            connexion.ViderParametres();

            return r;
        }

        /// <summary>
        /// Looks up one routage by key through the shared connexion. It returns null when no row
        /// matches, and only the first row read is used.
        /// </summary>
        public static Routage GetRoutage(int idRoutage)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idRoutage;
            connexion.Commande.CommandText = "select * from routage where idroutage = @id;";

            MySqlDataReader reader = connexion.ExecuteReader();
            Routage routage = null;

            if (reader.Read())
            {
                routage = new Routage(reader.GetInt32(0), reader.GetDateTime(3));
                routage.IdFournisseurService = reader.GetInt32(1);
                routage.IdVehicule = reader.GetInt32(2);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return routage;
        }

        /// <summary>
        /// Form of GetRoutage that takes a command. It runs on the caller's open connection and
        /// returns null when the key is not found.
        /// </summary>
        public static Routage GetRoutage(MySqlCommand commande, int idRoutage)
        {
            commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idRoutage;
            commande.CommandText = "SELECT * FROM routage WHERE idroutage = @id;";

            var reader = commande.ExecuteReader();
            Routage routage = null;

            if (reader.Read())
            {
                routage = new Routage(reader.GetInt32(0), reader.GetDateTime(3))
                {
                    IdFournisseurService = reader.GetInt32(1),
                    IdVehicule = reader.GetInt32(2)
                };
            }

            // The reader is disposed before the parameters are cleared and the method returns,
            // because a MySQL connection allows only one open reader at a time, and the caller's
            // next command on it would fail otherwise.
            reader.Dispose();
            commande.Parameters.Clear();

            return routage;
        }

        /// <summary>
        /// Picks the row with the highest key, which need not be the one with the latest Date. It
        /// returns null when the table is empty.
        /// </summary>
        public static Routage GetLastRoutage()
        {
            connexion.Commande.CommandText = "select * from routage order by idroutage desc limit 1;";

            MySqlDataReader reader = connexion.ExecuteReader();
            Routage routage = null;

            if (reader.Read())
            {
                routage = new Routage(reader.GetInt32(0), reader.GetDateTime(3));
                routage.IdFournisseurService = reader.GetInt32(1);
                routage.IdVehicule = reader.GetInt32(2);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return routage;
        }

        #endregion



        //##############################################################################################



        #region "       CLASSE DETAIL"

        public class Detail
        {
            // Champs qui doivent être mis à jour dans la BD au besoin
            public int IdDetail { get; set; }
            /// <summary>
            /// Key of the parent routage. Insert writes it, Update leaves it alone, and
            /// UpdateIdRoutage moves an existing row to another routage.
            /// </summary>
            public int IdRoutage { get; set; }
            /// <summary>
            /// Stored on insert; after that, only UpdateLivraison changes it in the database.
            /// </summary>
            public int IdLivraison { get; set; }
            public int Ordre { get; set; }
            public string Adresse { get; set; }
            /// <summary>
            /// Stored as its integer value in temps_reserve and cast back from a 16-bit read, so
            /// its values must fit in 16 bits. GetLstHoraireLivraison sorts on it before Ordre.
            /// </summary>
            public InstallationTemps TempsReserve { get; set; }
            public string Heure { get; set; }
            public string Commentaire { get; set; }

            // Champ en lecture seulement
            public int IdClient { get; }
            /// <summary>
            /// Settable, unlike IdClient, but after insert only UpdateOccurence writes it to the
            /// database.
            /// </summary>
            public int IdOccurence { get; set; }



            /// <summary>
            /// IdClient can only be set here, so it stays fixed for the object's life. The readers
            /// pass columns 0, 1, 2, 8 and 9, in that order, as these five arguments.
            /// </summary>
            public Detail(int idDtl, int idRoutage, int idLiv, int idClient, int idOcc)
            {
                this.IdDetail = idDtl;
                this.IdRoutage = idRoutage;
                this.IdLivraison = idLiv;
                this.IdClient = idClient;
                this.IdOccurence = idOcc;
            }

            /// <summary>
            /// The display fields from here through InformationUsager are never read or written by
            /// the queries in this class, so Insert and Update don't save them.
            /// </summary>
            public string NumeroLivraison { get; set; }
            public string NomClient { get; set; }
            public string TempsReserveString { get; set; }

            public bool Complete { get; set; }
            public string Statut { get; set; }
            public string Reference { get; set; }
            public int NumeroStatut { get; set; }
            public bool LivraisonSigne { get; set; }
            public string CouleurStatut { get; set; }
            public string InformationUsager { get; set; }




            #region "           METHODES D'INSERT, D'UPDATE ET DE DELETE"

            public void Insert(string database = null, string address = null)
            {
                // A null Adresse, Heure or Commentaire becomes an empty string before binding, so
                // these columns get '' rather than NULL, and the GetString reads below don't meet
                // NULL for rows written here.
                if (this.Adresse == null) this.Adresse = string.Empty;
                if (this.Heure == null) this.Heure = string.Empty;
                if (this.Commentaire == null) this.Commentaire = string.Empty;

                // Opens and disposes its own Connexion for this one insert; database and address
                // are handed to its constructor as given.
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;

                    commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = this.IdRoutage;
                    commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.IdLivraison;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = this.Adresse;
                    // The enum's integer value is sent, and the readers read this column back with
                    // GetInt16.
                    commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)TempsReserve;
                    commande.Parameters.Add("@heure", MySqlDbType.VarChar).Value = this.Heure;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                    commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                    commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = this.IdOccurence;

                    // Positional insert: the key as null, then idroutage, idlivraison, ordre,
                    // adresse, temps_reserve, heure, commentaire, idclient and idoccurence. This
                    // order must match the table and the reader ordinals 0 to 9 used below.
                    commande.CommandText = "insert into routage_detail values(null, @idRoutage, @idLiv, @ordre, @adr, @tr, @heure, @comment, @idClient, @idOcc);";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                    // Sets IdDetail to the generated key, so that later Update, Delete or
                    // single-column updates target this row.
                    this.IdDetail = (int)commande.LastInsertedId;
                }
            }

            /// <summary>
            /// Form of Insert that takes a command. It applies the same null-to-empty rule, and the
            /// caller's connection must already be open.
            /// </summary>
            public void Insert(MySqlConnector.MySqlCommand commande)
            {
                if (this.Adresse == null) this.Adresse = string.Empty;
                if (this.Heure == null) this.Heure = string.Empty;
                if (this.Commentaire == null) this.Commentaire = string.Empty;

                commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = this.IdRoutage;
                commande.Parameters.Add("@idLiv", MySqlDbType.Int32).Value = this.IdLivraison;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = this.Adresse;
                commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)TempsReserve;
                commande.Parameters.Add("@heure", MySqlDbType.VarChar).Value = this.Heure;
                commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;
                commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = this.IdOccurence;

                commande.CommandText = "insert into routage_detail values(null, @idRoutage, @idLiv, @ordre, @adr, @tr, @heure, @comment, @idClient, @idOcc);";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
                this.IdDetail = (int)commande.LastInsertedId;
            }

            /// <summary>
            /// Rewrites ordre, adresse, temps_reserve, heure and commentaire of the row whose key
            /// is IdDetail. idroutage, idlivraison, idclient and idoccurence are left as they are.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                // Same null-to-empty rule as Insert, so an update never writes NULL into these
                // three text columns.
                if (this.Adresse == null) this.Adresse = string.Empty;
                if (this.Heure == null) this.Heure = string.Empty;
                if (this.Commentaire == null) this.Commentaire = string.Empty;

                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;
                    commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                    commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = this.Adresse;
                    commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)TempsReserve;
                    commande.Parameters.Add("@heure", MySqlDbType.VarChar).Value = this.Heure;
                    commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;

                    commande.CommandText = "update routage_detail set ordre = @ordre, adresse = @adr, temps_reserve = @tr, heure = @heure, commentaire = @comment where idroutage_detail = @idDtlRoutage;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Form of Update that takes a command. It sets the same five columns and clears its
            /// parameters afterwards.
            /// </summary>
            public void Update(MySqlConnector.MySqlCommand commande)
            {
                if (this.Adresse == null) this.Adresse = string.Empty;
                if (this.Heure == null) this.Heure = string.Empty;
                if (this.Commentaire == null) this.Commentaire = string.Empty;

                commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                commande.Parameters.Add("@adr", MySqlDbType.VarChar).Value = this.Adresse;
                commande.Parameters.Add("@tr", MySqlDbType.Int16).Value = (int)TempsReserve;
                commande.Parameters.Add("@heure", MySqlDbType.VarChar).Value = this.Heure;
                commande.Parameters.Add("@comment", MySqlDbType.VarChar).Value = this.Commentaire;

                commande.CommandText = "update routage_detail set ordre = @ordre, adresse = @adr, temps_reserve = @tr, heure = @heure, commentaire = @comment where idroutage_detail = @idDtlRoutage;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Deletes this detail by IdDetail on a short-lived connection of its own.
            /// </summary>
            public void Delete(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;

                    commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.CommandText = "delete from routage_detail where idroutage_detail = @idDtl;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Form of Delete that takes a command. It clears the parameters so the same command
            /// can go on to the next statement.
            /// </summary>
            public void Delete(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = this.IdDetail;
                commande.CommandText = "DELETE FROM routage_detail WHERE idroutage_detail = @idDtl;";

                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Supprime plusieurs lignes de routage_detail en batch, une seule requête SQL.
            /// </summary>
            public void DeleteRoutageDetailEnBatch(MySqlConnector.MySqlCommand commande, List<int> ids)
            {
                // A null or empty list returns before the command is touched, so an empty IN () is
                // never sent. The method depends only on its arguments, not on this instance's
                // fields.
                if (ids == null || ids.Count == 0)
                    return;

                // One parameter per id, named by position: ids 4, 7 and 9 give @id0, @id1 and @id2
                // bound to those values. A duplicated id simply appears twice in the list.
                var paramNames = new List<string>();
                for (int i = 0; i < ids.Count; i++)
                {
                    var paramName = "@id" + i;
                    paramNames.Add(paramName);
                    commande.Parameters.Add(paramName, MySqlDbType.Int32).Value = ids[i];
                }

                var inClause = string.Join(", ", paramNames);
                // Only the generated parameter names go into the SQL text, and the ids stay in
                // parameters. The caller's connection must be open.
                commande.CommandText = $"DELETE FROM routage_detail WHERE idroutage_detail IN ({inClause});";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Changes only idlivraison of the row keyed by IdDetail, through the shared connexion.
            /// </summary>
            public void UpdateLivraison()
            {
                connexion.Commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                connexion.Commande.Parameters.Add("@idLivraison", MySqlDbType.Int32).Value = this.IdLivraison;
                connexion.Commande.CommandText = "update routage_detail set idlivraison = @idLivraison where idroutage_detail = @idDtlRoutage;";
                connexion.ExecuteNonQuery();
            }

            /// <summary>
            /// Form of UpdateLivraison that takes a command; it clears the parameters after
            /// executing.
            /// </summary>
            public void UpdateLivraison(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                commande.Parameters.Add("@idLivraison", MySqlDbType.Int32).Value = this.IdLivraison;
                commande.CommandText = "update routage_detail set idlivraison = @idLivraison where idroutage_detail = @idDtlRoutage;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Changes only idoccurence of the row keyed by IdDetail, on its own connection.
            /// </summary>
            public void UpdateOccurence(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;
                    commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = this.IdOccurence;
                    commande.CommandText = "update routage_detail set idoccurence = @occ where idroutage_detail = @idDtlRoutage;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Form of UpdateOccurence that takes a command, on the caller's open connection.
            /// </summary>
            public void UpdateOccurence(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                commande.Parameters.Add("@occ", MySqlDbType.Int32).Value = this.IdOccurence;
                commande.CommandText = "update routage_detail set idoccurence = @occ where idroutage_detail = @idDtlRoutage;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Moves this detail to the routage in IdRoutage by rewriting only its idroutage
            /// column.
            /// </summary>
            public void UpdateIdRoutage(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;
                    commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@idroutage", MySqlDbType.Int32).Value = this.IdRoutage;
                    commande.CommandText = "update routage_detail set idroutage = @idroutage where idroutage_detail = @idDtlRoutage;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Writes only the ordre column, for example after one detail is moved within its
            /// routage.
            /// </summary>
            public void UpdateOrdre(string database = null, string address = null)
            {
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;
                    commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                    commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                    commande.CommandText = "update routage_detail set ordre = @ordre where idroutage_detail = @idDtlRoutage;";

                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Form of UpdateOrdre that takes a command; it clears the parameters after executing.
            /// </summary>
            public void UpdateOrdre(MySqlConnector.MySqlCommand commande)
            {
                commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = this.IdDetail;
                commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = this.Ordre;
                commande.CommandText = "update routage_detail set ordre = @ordre where idroutage_detail = @idDtlRoutage;";
                commande.ExecuteNonQuery();

                commande.Parameters.Clear();
            }

            /// <summary>
            /// Met à jour l'ordre de plusieurs lignes de type routage_detail sur une seule connexion.
            /// </summary>
            public static void UpdateOrdreBatch(List<Detail> lignes, string database = null, string address = null)
            {
                // Uses one connection for the whole list instead of one per row. A null list
                // throws at the foreach, and an empty list opens and closes the connection without
                // running a query.
                using (Connexion maConnexion = new Connexion(database, address))
                {
                    var commande = maConnexion.MySqlCommande;
                    commande.Connection.Open();

                    foreach (var ligne in lignes)
                    {
                        // Cleared at the top of each pass, so each row binds fresh @idDtlRoutage
                        // and @ordre values rather than adding a second set of the same names.
                        commande.Parameters.Clear();
                        commande.Parameters.Add("@idDtlRoutage", MySqlDbType.Int32).Value = ligne.IdDetail;
                        commande.Parameters.Add("@ordre", MySqlDbType.Int32).Value = ligne.Ordre;
                        commande.CommandText = "UPDATE routage_detail SET ordre = @ordre WHERE idroutage_detail = @idDtlRoutage;";
                        // Each UPDATE runs separately and no transaction is opened here, so rows
                        // updated before a failure keep their new order.
                        commande.ExecuteNonQuery();
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }


            /// <summary>
            /// Builds the schedule rows of one routage by joining routage_detail to client,
            /// occurrence, assignation and status data, plus delivery data when there is any, on a
            /// Connexion it opens and disposes itself.
            /// </summary>
            public static List<VmHoraireDuJour> GetLstHoraireLivraison(int idRoutage)
            {
                using (Connexion sql = new Connexion(true))
                {
                    var commande = sql.MySqlCommande;
                    commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = idRoutage;
                    // For client type 1 the name is nom alone; for any other type it is prenom, a
                    // space, then nom, with each null replaced by ''. The inner joins drop detail
                    // rows that lack a client, occurrence, assignation or status type, while the
                    // left joins keep rows with no delivery.
                    commande.CommandText = "select r.idroutage_detail, r.ordre, ifnull(l.numero, ''), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), r.adresse, r.temps_reserve TR, " +
                        "r.heure, r.commentaire, if (ifnull(tyLiv.numero, ty.numero) = '9' or ifnull(tyLiv.numero, ty.numero) = '10', 1, 0), r.idoccurence, ins.noreference,ty.Numero " +
                        "from routage_detail as r " +
                        "join client_s as c on c.idclient = r.idclient " +
                        "join installationoccurence as occ on occ.id = r.idoccurence " +
                        "join installationassignation as ins on ins.id = occ.idassignation " +
                        "join typeentite as ty on ty.id = occ.statut " +
                        "left join livraisons as l on l.idlivraisons = r.idlivraison " +
                        "left join typeentite as tyLiv on tyLiv.id = l.statut " +
                        "where r.idroutage = @idRoutage order by TR, r.ordre;";
                    // Rows come back ordered by temps_reserve (alias TR) and then by ordre.
                    commande.Connection.Open();
                    var reader = commande.ExecuteReader();

                    var liste = new List<VmHoraireDuJour>();
                    while (reader.Read())
                    {
                        var r = new VmHoraireDuJour();
                        r.IdDtlRoutage = reader.GetInt32(0);
                        r.Ordre = reader.GetInt16(1);
                        // Column 2 is '' when the detail has no linked delivery, because ifnull
                        // covers the null from the left join.
                        r.Livraison = reader.GetString(2);
                        r.Client = reader.GetString(3);
                        r.ExpediaA = reader.GetString(4);
                        r.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                        r.Heure = reader.GetString(6);
                        r.Commentaire = reader.GetString(7);
                        // Column 8 is 1 when the delivery's status numero is '9' or '10', or, when
                        // there is no delivery, when the occurrence's status numero is.
                        // Convert.ToBoolean turns 1 into true.
                        r.Complete = Convert.ToBoolean(reader.GetInt16(8));
                        r.IdOccurence = reader.GetInt32(9);
                        r.Reference = reader.GetInt32(10);

                        // Column 11 is the occurrence's status numero alone. A value of 5 or 6
                        // sets ReporteAnnule and forces Complete to false, even when column 8 set
                        // it to true because a delivery had status 9.
                        int numStatut = reader.GetInt16(11);
                        if (numStatut == 5 || numStatut == 6)
                        {
                            r.ReporteAnnule = true;
                            r.Complete = false;
                        }

                        liste.Add(r);
                    }

                    commande.Connection.Close();
                    commande.Parameters.Clear();

                    return liste;
                }
            }

            #endregion



            #region "           METHODES DE CLASSE"

            /// <summary>
            /// Loads every detail of one routage through the shared connexion. There is no ORDER
            /// BY, so callers that need the stop order must sort by Ordre themselves.
            /// </summary>
            public static List<Routage.Detail> GetLstDetailParRoutage(int idRoutage)
            {
                connexion.Commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = idRoutage;
                connexion.Commande.CommandText = "select * from routage_detail where idroutage = @idRoutage;";

                MySqlDataReader reader = connexion.ExecuteReader();
                var r = new List<Routage.Detail>();

                while (reader.Read())
                {
                    // Ordinals follow select *: column 0 (key), 1 (idroutage), 2 (idlivraison), 8
                    // (idclient) and 9 (idoccurence) go to the constructor, and columns 3 to 7
                    // fill the remaining fields below.
                    Routage.Detail detail = new Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                    // ordre is read as a 16-bit value and widened to int.
                    detail.Ordre = reader.GetInt16(3);
                    // GetString fails on a NULL column. Insert and Update store '' instead of
                    // null, so rows written through this class read without error.
                    detail.Adresse = reader.GetString(4);
                    detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                    detail.Heure = reader.GetString(6);
                    detail.Commentaire = reader.GetString(7);

                    r.Add(detail);
                }

                // Resets the shared connexion so the next query starts with no parameters. A
                // routage with no details returns an empty list.
                connexion.Fermer();
                connexion.ViderParametres();

                return r;
            }

            /// <summary>
            /// Form of GetLstDetailParRoutage that takes a command, reading the same ordinals on
            /// the caller's open connection.
            /// </summary>
            public static List<Routage.Detail> GetLstDetailParRoutage(MySqlConnector.MySqlCommand commande, int idRoutage)
            {
                commande.Parameters.Add("@idRoutage", MySqlDbType.Int32).Value = idRoutage;
                commande.CommandText = "select * from routage_detail where idroutage = @idRoutage;";

                var reader = commande.ExecuteReader();
                var liste = new List<Routage.Detail>();

                while (reader.Read())
                {
                    Routage.Detail detail = new Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                    detail.Ordre = reader.GetInt16(3);
                    detail.Adresse = reader.GetString(4);
                    detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                    detail.Heure = reader.GetString(6);
                    detail.Commentaire = reader.GetString(7);

                    liste.Add(detail);
                }

                // The reader is closed before the parameters are cleared, so the caller's
                // connection is free for its next command.
                reader.Close();
                commande.Parameters.Clear();

                return liste;
            }

            /// <summary>
            /// Returns every detail tied to one occurrence, which may span several routages, with
            /// no ordering.
            /// </summary>
            public static List<Routage.Detail> GetLstDetailParOccurence(int idOcc)
            {
                connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                connexion.Commande.CommandText = "select * from routage_detail where idoccurence = @idOcc;";

                MySqlDataReader reader = connexion.ExecuteReader();
                var r = new List<Routage.Detail>();

                while (reader.Read())
                {
                    Routage.Detail detail = new Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                    detail.Ordre = reader.GetInt16(3);
                    detail.Adresse = reader.GetString(4);
                    detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                    detail.Heure = reader.GetString(6);
                    detail.Commentaire = reader.GetString(7);

                    r.Add(detail);
                }

                connexion.Fermer();
                connexion.ViderParametres();

                return r;
            }

            /// <summary>
            /// Looks up one detail by key through the shared connexion, and returns null when no
            /// row matches.
            /// </summary>
            public static Routage.Detail GetDetail(int idDtlRoutage)
            {
                connexion.Commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlRoutage;
                connexion.Commande.CommandText = "select * from routage_detail where idroutage_detail = @idDtl;";

                MySqlDataReader reader = connexion.ExecuteReader();
                Routage.Detail detail = null;

                if (reader.Read())
                {
                    detail = new Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                    detail.Ordre = reader.GetInt16(3);
                    detail.Adresse = reader.GetString(4);
                    detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                    detail.Heure = reader.GetString(6);
                    detail.Commentaire = reader.GetString(7);
                }

                connexion.Fermer();
                connexion.ViderParametres();

                return detail;
            }

            /// <summary>
            /// Form of GetDetail that takes a command. It returns null when the key is missing and
            /// closes its reader before returning.
            /// </summary>
            public static Routage.Detail GetDetail(MySqlConnector.MySqlCommand commande, int idDtlRoutage)
            {
                commande.Parameters.Add("@idDtl", MySqlDbType.Int32).Value = idDtlRoutage;
                commande.CommandText = "SELECT * FROM routage_detail WHERE idroutage_detail = @idDtl;";

                var reader = commande.ExecuteReader();
                Routage.Detail detail = null;

                if (reader.Read())
                {
                    detail = new Routage.Detail(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(8), reader.GetInt32(9));
                    detail.Ordre = reader.GetInt16(3);
                    detail.Adresse = reader.GetString(4);
                    detail.TempsReserve = (InstallationTemps)reader.GetInt16(5);
                    detail.Heure = reader.GetString(6);
                    detail.Commentaire = reader.GetString(7);
                }

                reader.Close();
                commande.Parameters.Clear();

                return detail;
            }

            #endregion
        }

        #endregion

    }
}
