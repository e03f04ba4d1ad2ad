/*
 * Saves per-user settings to a MySQL database through classes nested in Usager. It covers a mail
 * redirection to another user, links from a user to order categories, a user's folder paths, SMTP
 * mail settings, acceptance of a service agreement, and multi-factor contact entries (a phone
 * number or an email address). Each insert and update method uses a new Connexion and runs the
 * same sequence on its shared MySqlCommande: add typed parameters, set the SQL text, open the
 * connection, execute, close it, then clear the parameters. Inserts give their values by position,
 * so the order in each VALUES clause must match the table's column order.
 * ConfigurationCourriel.Save and the Mfa get-or-create helpers read first and then decide whether
 * to update, insert or reuse an existing row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class Usager
    {
        public partial class Redirection
        {
            /// <summary>
            /// Id of the user who receives the redirection. Update writes it to column
            /// idusager_redirection, and Insert sends it as the second positional value.
            /// </summary>
            public int IdUsagerDesRedirections { get => idUsagerDesRedirections; set => idUsagerDesRedirections = value; }
            /// <summary>
            /// Du and Au bound the redirection period. Both are sent with MySqlDbType.Date, and the
            /// methods here do not check that Du is before Au.
            /// </summary>
            public DateTime Du { get => du; set => du = value; }
            public DateTime Au { get => au; set => au = value; }
            /// <summary>
            /// Statut is written as its integer value through a cast, so the enum's numeric values
            /// are what the table stores.
            /// </summary>
            public Statut StatutDesRedirections { get => statut; set => statut = value; }

            /// <summary>
            /// aucune is 0, pourUnePeriode is 1 and toujours is 2. Stored rows hold these numbers,
            /// so reordering or inserting members would change what existing rows mean.
            /// </summary>
            public enum Statut
            {
                aucune = 0, pourUnePeriode, toujours
            }

            /// <summary>
            /// Sets only the id of the user being redirected, which is the key used by Update and
            /// Existe. The target user, dates and status are set through the properties before
            /// Insert or Update.
            /// </summary>
            public Redirection(int idUserARediriger)
            {
                this.idUsagerARediriger = idUserARediriger;
            }

            /// <summary>
            /// Adds one row to redirection with positional values in the order: redirected user,
            /// target user, du, au, statut. Existe can be called first to choose between Insert and
            /// Update for the same redirected user.
            /// </summary>
            public void Insert()
            {
                using (Connexion cn = new Connexion())
                {
                    cn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.idUsagerARediriger;
                    cn.MySqlCommande.Parameters.Add("@idUserRedirec", MySqlConnector.MySqlDbType.Int32).Value = this.idUsagerDesRedirections;
                    cn.MySqlCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = this.du;
                    cn.MySqlCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = this.au;
                    // The enum is cast to int and sent as Int16. For example, pourUnePeriode is
                    // sent as 1.
                    cn.MySqlCommande.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = (int)this.statut;
                    cn.MySqlCommande.CommandText = "insert into redirection values(@idUser, @idUserRedirec, @du, @au, @statut);";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    // Clearing the parameters leaves the command empty. Adding a parameter with
                    // the same name again on this command would otherwise duplicate it.
                    cn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Finds rows only by idusager_rediriger, so every row for that redirected user is
            /// rewritten with the current target, dates and status. The affected-row count is
            /// ignored, so when no row exists nothing changes and no error is raised.
            /// </summary>
            public void Update()
            {
                using (Connexion cn = new Connexion())
                {
                    cn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.idUsagerARediriger;
                    cn.MySqlCommande.Parameters.Add("@idUserRedirec", MySqlConnector.MySqlDbType.Int32).Value = this.idUsagerDesRedirections;
                    cn.MySqlCommande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = this.du;
                    cn.MySqlCommande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = this.au;
                    cn.MySqlCommande.Parameters.Add("@statut", MySqlConnector.MySqlDbType.Int16).Value = (int)this.statut;
                    cn.MySqlCommande.CommandText = "update redirection set idusager_redirection = @idUserRedirec, du = @du, au = @au, statut = @statut where idusager_rediriger = @idUser;";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns true when redirection has at least one row whose idusager_rediriger equals
            /// the redirected user's id. The target user, dates and status play no part in the
            /// check.
            /// </summary>
            public bool Existe()
            {
                bool b;
                using (Connexion cn = new Connexion())
                {
                    cn.MySqlCommande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.idUsagerARediriger;
                    cn.MySqlCommande.CommandText = "select idusager_rediriger from redirection where idusager_rediriger = @id;";
                    cn.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cn.MySqlCommande.ExecuteReader();
                    // HasRows reports whether the query produced any rows without reading one. It
                    // is captured before the connection is closed, and that captured value is what
                    // the method returns.
                    b = dr.HasRows;
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
                return b;
            }
        }

        /// <summary>
        /// Immutable pair linking a user to an order category; both ids are fixed by the
        /// constructor and Insert writes them as one row.
        /// </summary>
        public class CategoriesDeCommande
        {
            public int IdUsager { get; }
            public int IdCategorie { get; }

            public CategoriesDeCommande(int idUsager, int idCategorie)
            {
                IdUsager = idUsager;
                IdCategorie = idCategorie;
            }

            public void Insert()
            {
                using (Connexion cn = new Connexion())
                {
                    cn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = IdUsager;
                    cn.MySqlCommande.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = IdCategorie;
                    // Positional values in the order user id, then category id. No existence check
                    // is made before inserting.
                    cn.MySqlCommande.CommandText = "insert into usager_categorie_commande values(@idUser,@idCat);";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Holds a user's folder paths for mail, cloud storage, word processing, spreadsheets and
        /// attachments, one row per user in usager_environnement.
        /// </summary>
        public class Environnement
        {
            public int IdUsager { get; set; }
            public string RepertoireCourriel { get; set; }
            public string RepertoireNuage { get; set; }
            public string RepertoireTraitementTexte { get; set; }
            public string RepertoireTableur { get; set; }
            public string RepertoirePiecesJointes { get; set; }

            public Environnement(int idusager, string courriel, string nuage, string traitementtexte, string tableur, string piecesjointesnotes)
            {
                IdUsager = idusager;
                RepertoireCourriel = courriel;
                RepertoireNuage = nuage;
                RepertoireTraitementTexte = traitementtexte;
                RepertoireTableur = tableur;
                RepertoirePiecesJointes = piecesjointesnotes;
            }

            /// <summary>
            /// The optional database and address are passed unchanged to Connexion, so the same
            /// object can be written to a connection other than the one the parameterless
            /// constructor opens.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                // Each blank path is replaced by null on the object itself before it is sent. For
                // example, a RepertoireNuage of "   " is stored as SQL NULL and stays null on the
                // object after the call.
                if (String.IsNullOrWhiteSpace(RepertoireCourriel))
                    RepertoireCourriel = null;
                if (String.IsNullOrWhiteSpace(RepertoireNuage))
                    RepertoireNuage = null;
                if (String.IsNullOrWhiteSpace(RepertoireTraitementTexte))
                    RepertoireTraitementTexte = null;
                if (String.IsNullOrWhiteSpace(RepertoireTableur))
                    RepertoireTableur = null;
                if (String.IsNullOrWhiteSpace(RepertoirePiecesJointes))
                    RepertoirePiecesJointes = null;

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.IdUsager;
                    cn.MySqlCommande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = this.RepertoireCourriel;
                    cn.MySqlCommande.Parameters.Add("@nuage", MySqlConnector.MySqlDbType.String).Value = this.RepertoireNuage;
                    cn.MySqlCommande.Parameters.Add("@traitementtexte", MySqlConnector.MySqlDbType.String).Value = this.RepertoireTraitementTexte;
                    cn.MySqlCommande.Parameters.Add("@tableur", MySqlConnector.MySqlDbType.String).Value = this.RepertoireTableur;
                    cn.MySqlCommande.Parameters.Add("@piecesjointes", MySqlConnector.MySqlDbType.String).Value = this.RepertoirePiecesJointes;
                    // Six positional values in the order user id, mail, cloud, word processing,
                    // spreadsheet, attachments. They must follow the column order of
                    // usager_environnement.
                    cn.MySqlCommande.CommandText = "insert into usager_environnement values(@idUser,@courriel,@nuage,@traitementtexte,@tableur,@piecesjointes);";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Applies the same blank-to-null normalisation as Insert, then overwrites all five
            /// paths on the row or rows whose idusager matches. If no such row exists, nothing is
            /// written and no error is raised.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (String.IsNullOrWhiteSpace(RepertoireCourriel))
                    RepertoireCourriel = null;
                if (String.IsNullOrWhiteSpace(RepertoireNuage))
                    RepertoireNuage = null;
                if (String.IsNullOrWhiteSpace(RepertoireTraitementTexte))
                    RepertoireTraitementTexte = null;
                if (String.IsNullOrWhiteSpace(RepertoireTableur))
                    RepertoireTableur = null;
                if (String.IsNullOrWhiteSpace(RepertoirePiecesJointes))
                    RepertoirePiecesJointes = null;

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@idUser", MySqlConnector.MySqlDbType.Int32).Value = this.IdUsager;
                    cn.MySqlCommande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = this.RepertoireCourriel;
                    cn.MySqlCommande.Parameters.Add("@nuage", MySqlConnector.MySqlDbType.String).Value = this.RepertoireNuage;
                    cn.MySqlCommande.Parameters.Add("@traitementtexte", MySqlConnector.MySqlDbType.String).Value = this.RepertoireTraitementTexte;
                    cn.MySqlCommande.Parameters.Add("@tableur", MySqlConnector.MySqlDbType.String).Value = this.RepertoireTableur;
                    cn.MySqlCommande.Parameters.Add("@piecesjointes", MySqlConnector.MySqlDbType.String).Value = this.RepertoirePiecesJointes;
                    // The attachments property maps to column repertoire_piece_jointe (singular).
                    // The other columns follow the repertoire_ prefix pattern.
                    cn.MySqlCommande.CommandText = "update usager_environnement set repertoire_courriel = @courriel,repertoire_nuage = @nuage,repertoire_traitement_texte = @traitementtexte,repertoire_tableur = @tableur,repertoire_piece_jointe = @piecesjointes where idusager = @idUser;";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// One user's outgoing mail settings in usager_courriel_smtp. These include a flag for
        /// using the system parameters, the SMTP host, port and credentials, and a client, tenant
        /// and secret triple used when AuthentificationModerne is set.
        /// </summary>
        public class ConfigurationCourriel
        {
            public int IdUsager { get; set; }
            public bool UtiliseParametreSysteme { get; set; }
            public string Courriel { get; set; }
            public string NomAffichage { get; set; }
            public string Hote { get; set; }
            public int Port { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public bool SslRequired { get; set; }
            public bool DefaultCredentials { get; set;}
            public bool AuthentificationModerne { get; set; }
            public string ClientID { get; set; }
            public string TenantID { get; set; }
            public string ClientSecretKey { get; set; }

            public ConfigurationCourriel(int idUsager, bool utiliseParametreSysteme, string courriel, string nomAffichage, string hote, int port, string username, string password, bool sslRequired, bool defaultCredentials, bool authentificationModerne, string clientID, string tenantID, string clientSecretKey)
            {
                IdUsager = idUsager;
                UtiliseParametreSysteme = utiliseParametreSysteme;
                Courriel = courriel;
                NomAffichage = nomAffichage;
                Hote = hote;
                Port = port;
                Username = username;
                Password = password;
                SslRequired = sslRequired;
                DefaultCredentials = defaultCredentials;
                AuthentificationModerne = authentificationModerne;
                ClientID = clientID;
                TenantID = tenantID;
                ClientSecretKey = clientSecretKey;
            }

            /// <summary>
            /// Blank text settings become null on the object before insertion. Port and the four
            /// flags are sent as they are, so a Port of 0 is stored as 0.
            /// </summary>
            public void Insert(string database = null, string address = null)
            {
                if (String.IsNullOrWhiteSpace(Courriel))
                    Courriel = null;
                if (String.IsNullOrWhiteSpace(NomAffichage))
                    NomAffichage = null;
                if (String.IsNullOrWhiteSpace(Hote))
                    Hote = null;
                if (String.IsNullOrWhiteSpace(Username))
                    Username = null;
                if (String.IsNullOrWhiteSpace(Password))
                    Password = null;
                if (String.IsNullOrWhiteSpace(ClientID))
                    ClientID = null;
                if (String.IsNullOrWhiteSpace(TenantID))
                    TenantID = null;
                if (String.IsNullOrWhiteSpace(ClientSecretKey))
                    ClientSecretKey = null;

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = this.IdUsager;
                    // Each bool is stored as a 0 or 1 Int16, for example true becomes 1.
                    // GetParUsager turns these back into bools by reading them with GetInt16 and
                    // Convert.ToBoolean.
                    cn.MySqlCommande.Parameters.Add("@utiliseParamSys", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.UtiliseParametreSysteme);
                    cn.MySqlCommande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = this.Courriel;
                    cn.MySqlCommande.Parameters.Add("@nomAffichage", MySqlConnector.MySqlDbType.String).Value = this.NomAffichage;
                    cn.MySqlCommande.Parameters.Add("@hote", MySqlConnector.MySqlDbType.String).Value = this.Hote;
                    cn.MySqlCommande.Parameters.Add("@port", MySqlConnector.MySqlDbType.Int32).Value = this.Port;
                    cn.MySqlCommande.Parameters.Add("@username", MySqlConnector.MySqlDbType.String).Value = this.Username;
                    cn.MySqlCommande.Parameters.Add("@password", MySqlConnector.MySqlDbType.String).Value = this.Password;
                    cn.MySqlCommande.Parameters.Add("@ssl", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.SslRequired);
                    cn.MySqlCommande.Parameters.Add("@defaultCred", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.DefaultCredentials);
                    cn.MySqlCommande.Parameters.Add("@authModerne", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AuthentificationModerne);
                    cn.MySqlCommande.Parameters.Add("@clientID", MySqlConnector.MySqlDbType.String).Value = this.ClientID;
                    cn.MySqlCommande.Parameters.Add("@tenantID", MySqlConnector.MySqlDbType.String).Value = this.TenantID;
                    cn.MySqlCommande.Parameters.Add("@clientSecretKey", MySqlConnector.MySqlDbType.String).Value = this.ClientSecretKey;
                    // Fourteen positional values. Their order is the same as the column indexes 0
                    // to 13 that GetParUsager reads, so adding or moving a column affects both
                    // methods.
                    cn.MySqlCommande.CommandText = "INSERT INTO usager_courriel_smtp VALUES (@idUsager, @utiliseParamSys, @courriel, @nomAffichage, @hote, @port, @username, @password, @ssl, @defaultCred, @authModerne, @clientID, @tenantID, @clientSecretKey);";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Normalises blanks the same way as Insert, then overwrites every setting on the row
            /// or rows whose idusager matches. The user id itself is never changed.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                if (String.IsNullOrWhiteSpace(Courriel))
                    Courriel = null;
                if (String.IsNullOrWhiteSpace(NomAffichage))
                    NomAffichage = null;
                if (String.IsNullOrWhiteSpace(Hote))
                    Hote = null;
                if (String.IsNullOrWhiteSpace(Username))
                    Username = null;
                if (String.IsNullOrWhiteSpace(Password))
                    Password = null;
                if (String.IsNullOrWhiteSpace(ClientID))
                    ClientID = null;
                if (String.IsNullOrWhiteSpace(TenantID))
                    TenantID = null;
                if (String.IsNullOrWhiteSpace(ClientSecretKey))
                    ClientSecretKey = null;

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = this.IdUsager;
                    cn.MySqlCommande.Parameters.Add("@utiliseParamSys", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.UtiliseParametreSysteme);
                    cn.MySqlCommande.Parameters.Add("@courriel", MySqlConnector.MySqlDbType.String).Value = this.Courriel;
                    cn.MySqlCommande.Parameters.Add("@nomAffichage", MySqlConnector.MySqlDbType.String).Value = this.NomAffichage;
                    cn.MySqlCommande.Parameters.Add("@hote", MySqlConnector.MySqlDbType.String).Value = this.Hote;
                    cn.MySqlCommande.Parameters.Add("@port", MySqlConnector.MySqlDbType.Int32).Value = this.Port;
                    cn.MySqlCommande.Parameters.Add("@username", MySqlConnector.MySqlDbType.String).Value = this.Username;
                    cn.MySqlCommande.Parameters.Add("@password", MySqlConnector.MySqlDbType.String).Value = this.Password;
                    cn.MySqlCommande.Parameters.Add("@ssl", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.SslRequired);
                    cn.MySqlCommande.Parameters.Add("@defaultCred", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.DefaultCredentials);
                    cn.MySqlCommande.Parameters.Add("@authModerne", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.AuthentificationModerne);
                    cn.MySqlCommande.Parameters.Add("@clientID", MySqlConnector.MySqlDbType.String).Value = this.ClientID;
                    cn.MySqlCommande.Parameters.Add("@tenantID", MySqlConnector.MySqlDbType.String).Value = this.TenantID;
                    cn.MySqlCommande.Parameters.Add("@clientSecretKey", MySqlConnector.MySqlDbType.String).Value = this.ClientSecretKey;
                    cn.MySqlCommande.CommandText = "UPDATE usager_courriel_smtp SET utilise_parametre_systeme = @utiliseParamSys, courriel = @courriel, nom_affichage = @nomAffichage, hote = @hote, port = @port, username = @username, password = @password, ssl_required = @ssl, default_credentials = @defaultCred, authentification_moderne = @authModerne, client_id = @clientID, tenant_id = @tenantID, client_secret_key = @clientSecretKey WHERE idusager = @idUsager;";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs a full GetParUsager read to decide which write to use. It calls Update when a
            /// row is found for IdUsager and Insert otherwise, passing the same database and
            /// address to both steps.
            /// </summary>
            public void Save(string database = null, string address = null)
            {
                if (GetParUsager(this.IdUsager, database, address) != null)
                    Update(database, address);
                else Insert(database, address);
            }

            /// <summary>
            /// Returns null when usager_courriel_smtp has no row for the user. Otherwise it builds
            /// the object from the first row returned.
            /// </summary>
            public static ConfigurationCourriel GetParUsager(int idUsager, string database = null, string address = null)
            {
                ConfigurationCourriel config = null;

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@idUsager", MySqlConnector.MySqlDbType.Int32).Value = idUsager;
                    cn.MySqlCommande.CommandText = "SELECT * FROM usager_courriel_smtp WHERE idusager = @idUsager;";
                    cn.MySqlCommande.Connection.Open();
                    MySqlConnector.MySqlDataReader dr = cn.MySqlCommande.ExecuteReader();
                    if (dr.Read())
                    {
                        // Reads columns by position. Nullable text columns become null, and a NULL
                        // port becomes 25; for example, a row with port NULL yields Port 25.
                        // Columns 1, 8, 9 and 10 are read with GetInt16 and have no null check.
                        config = new ConfigurationCourriel(dr.GetInt32(0), Convert.ToBoolean(dr.GetInt16(1)), dr.IsDBNull(2) ? null : dr.GetString(2), dr.IsDBNull(3) ? null : dr.GetString(3), dr.IsDBNull(4) ? null : dr.GetString(4), dr.IsDBNull(5) ? 25 : dr.GetInt32(5), dr.IsDBNull(6) ? null : dr.GetString(6), dr.IsDBNull(7) ? null : dr.GetString(7), Convert.ToBoolean(dr.GetInt16(8)), Convert.ToBoolean(dr.GetInt16(9)), Convert.ToBoolean(dr.GetInt16(10)), dr.IsDBNull(11) ? null : dr.GetString(11), dr.IsDBNull(12) ? null : dr.GetString(12), dr.IsDBNull(13) ? null : dr.GetString(13));
                    }
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }

                return config;
            }
        }

        /// <summary>
        /// Records that a user accepted a service agreement of a given type in
        /// usager_entente_service.
        /// </summary>
        public class EntenteService
        {
            public enum Type
            {
                /// <summary>
                /// rensatix is 0 and solvaria is 1. Insert stores these numbers, so the member
                /// order matters for existing rows.
                /// </summary>
                rensatix, solvaria
            }

            /// <summary>
            /// Public name fields that neither the constructor nor Insert sets or uses.
            /// </summary>
            public string Prenom, Nom;

            public int IdUsager { get; }
            public DateTime DateAccepter { get; }
            public Type TypeEntente { get; }

            /// <summary>
            /// DateAccepter is kept only on the object. Insert does not send it.
            /// </summary>
            public EntenteService(int idUser, DateTime dateAccepter, Type type)
            {
                IdUsager = idUser;
                DateAccepter = dateAccepter;
                TypeEntente = type;
            }

            /// <summary>
            /// The acceptance date comes from the database server's now() at insert time rather
            /// than from DateAccepter. The row holds the user id, that timestamp and the type
            /// number, in that order.
            /// </summary>
            public void Insert()
            {
                using (Connexion cn = new Connexion())
                {
                    cn.MySqlCommande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = this.IdUsager;
                    // This parameter is declared with System.Data.DbType instead of MySqlDbType.
                    // The enum is cast to int first, so solvaria is sent as 1.
                    cn.MySqlCommande.Parameters.Add("@type", DbType.Int16).Value = (int)this.TypeEntente;
                    cn.MySqlCommande.CommandText = "insert into usager_entente_service values(@id,now(),@type);";
                    cn.MySqlCommande.Connection.Open();
                    cn.MySqlCommande.ExecuteNonQuery();
                    cn.MySqlCommande.Connection.Close();
                    cn.MySqlCommande.Parameters.Clear();
                }
            }
        }

        public partial class Mfa
        {
            /// <summary>
            /// Each row in usager_mfa holds either a phone number or an email address, which is why
            /// the list loaders pass null for whichever one is absent.
            /// </summary>
            public Mfa(int id, int usagerId, string phoneNumber, string email, bool isValidated, string validationCode, DateTime validationCodeExpiration, bool isAddedByAdmin)
            {
                Id = id;
                UserId = usagerId;
                PhoneNumber = phoneNumber;
                Email = email;
                IsValidated = isValidated;
                ValidationCode = validationCode;
                ValidationCodeExpiration = validationCodeExpiration;
                IsAddedByAdmin = isAddedByAdmin;
            }
            public int Id { get; set; }
            public int UserId { get; set; }
            public string PhoneNumber { get; set; }
            public string Email { get; set; }
            public bool IsValidated { get; set; }
            public string ValidationCode { get; set; }
            /// <summary>
            /// The list loaders do not select this column and set it to DateTime.MinValue.
            /// </summary>
            public DateTime ValidationCodeExpiration { get; set; }
            public bool IsAddedByAdmin { get; set; }

            /// <summary>
            /// Returns null when no row matches both the entry id and the user id. It also returns
            /// null when the matching row has no phone number, because of the IS NOT NULL filter,
            /// so an id belonging to another user yields null.
            /// </summary>
            public static string GetPhoneNumberById(int id, int userId, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    cn.MySqlCommande.Parameters.Add("@userId", MySqlConnector.MySqlDbType.Int32).Value = userId;
                    cn.MySqlCommande.CommandText = "SELECT phone_number FROM usager_mfa WHERE id = @id AND user_id = @userId AND phone_number IS NOT NULL LIMIT 1;";
                    cn.MySqlCommande.Connection.Open();
                    object result = cn.MySqlCommande.ExecuteScalar();
                    // ExecuteScalar returns null when no row comes back and DBNull.Value when the
                    // column is NULL. Both cases give null here, and any other value is converted
                    // to a string.
                    return result == null || result == DBNull.Value ? null : Convert.ToString(result);
                }
            }

            /// <summary>
            /// Same lookup as GetPhoneNumberById but on email_address. It returns null for a
            /// missing row, for another user's id or for an entry that has no email address.
            /// </summary>
            public static string GetEmailAddressById(int id, int userId, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                    cn.MySqlCommande.Parameters.Add("@userId", MySqlConnector.MySqlDbType.Int32).Value = userId;
                    cn.MySqlCommande.CommandText = "SELECT email_address FROM usager_mfa WHERE id = @id AND user_id = @userId AND email_address IS NOT NULL LIMIT 1;";
                    cn.MySqlCommande.Connection.Open();
                    object result = cn.MySqlCommande.ExecuteScalar();
                    return result == null || result == DBNull.Value ? null : Convert.ToString(result);
                }
            }

            /// <summary>
            /// Returns every phone entry for the user, or an empty list when there is none.
            /// Email-only rows are excluded by the phone_number IS NOT NULL filter.
            /// </summary>
            public static List<Mfa> GetSmsMfaByUserId(int userId, string database = null, string address = null)
            {
                List<Mfa> list = new List<Mfa>();

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@userId", MySqlConnector.MySqlDbType.Int32).Value = userId;
                    cn.MySqlCommande.CommandText = "SELECT id, user_id, phone_number, validated, added_by_admin FROM usager_mfa WHERE user_id = @userId AND phone_number IS NOT NULL;";
                    cn.MySqlCommande.Connection.Open();
                    using (MySqlConnector.MySqlDataReader dr = cn.MySqlCommande.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Builds partial objects with Email and ValidationCode set to null and
                            // the expiration set to DateTime.MinValue. Validated and
                            // added_by_admin are read with GetBoolean.
                            list.Add(new Mfa(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), null, dr.GetBoolean(3), null, DateTime.MinValue, dr.GetBoolean(4)));
                        }
                    }
                }

                return list;
            }

            /// <summary>
            /// Mirror of GetSmsMfaByUserId for email entries. Phone-only rows are excluded, and the
            /// result is an empty list when the user has no email entry.
            /// </summary>
            public static List<Mfa> GetEmailMfaByUserId(int userId, string database = null, string address = null)
            {
                List<Mfa> list = new List<Mfa>();

                using (Connexion cn = new Connexion(database, address))
                {
                    cn.MySqlCommande.Parameters.Add("@userId", MySqlConnector.MySqlDbType.Int32).Value = userId;
                    cn.MySqlCommande.CommandText = "SELECT id, user_id, email_address, validated, added_by_admin FROM usager_mfa WHERE user_id = @userId AND email_address IS NOT NULL;";
                    cn.MySqlCommande.Connection.Open();
                    using (MySqlConnector.MySqlDataReader dr = cn.MySqlCommande.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // The email goes in the constructor's email slot and the phone slot is
                            // null, which is the reverse of the SMS loader.
                            list.Add(new Mfa(dr.GetInt32(0), dr.GetInt32(1), null, dr.GetString(2), dr.GetBoolean(3), null, DateTime.MinValue, dr.GetBoolean(4)));
                        }
                    }
                }

                return list;
            }

            /// <summary>
            /// Returns the id of the user's existing entry for this phone number, or creates one. A
            /// blank number throws ArgumentException before any database access.
            /// </summary>
            public static bool GetOrCreatePhoneNumberForUser(int userId, string phoneNumber, out int id, string database = null, string address = null, bool addedByAdmin = false)
            {
                // The out parameter starts at 0, and that is its value unless the lookup or Insert
                // sets it.
                id = 0;

                if (string.IsNullOrWhiteSpace(phoneNumber))
                {
                    throw new ArgumentException("Phone number is required.");
                }

                // A non-null result means the user already has this number. Its id is returned
                // through the out parameter with true, and nothing is inserted.
                int? existingPhoneNumberId = GetPhoneNumberIdForUser(userId, phoneNumber, database, address);
                // When no entry exists, the result and the new id come from Insert, called with
                // the phone number, a null email and the addedByAdmin flag.
                if (existingPhoneNumberId != null)
                {
                    id = (int)existingPhoneNumberId;
                    return true;
                }
                else return Insert(userId, phoneNumber, null, out id, addedByAdmin, database, address);
            }

            /// <summary>
            /// Same get-or-create flow as for phone numbers, keyed on the email address. A blank
            /// address throws ArgumentException.
            /// </summary>
            public static bool GetOrCreateEmailAddressForUser(int userId, string emailAddress, out int id, string database = null, string address = null, bool addedByAdmin = false)
            {
                id = 0;

                if (string.IsNullOrWhiteSpace(emailAddress))
                {
                    throw new ArgumentException("Email address is required.");
                }

                // A non-null id means the user already has this address, so the existing id is
                // reused and true is returned. Otherwise Insert is called with a null phone number
                // and this email address.
                int? existingEmailAddressId = GetEmailAddressIdForUser(userId, emailAddress, database, address);
                if (existingEmailAddressId != null)
                {
                    id = (int)existingEmailAddressId;
                    return true;
                }
                else return Insert(userId, null, emailAddress, out id, addedByAdmin, database, address);
            }
        }
    }
}
