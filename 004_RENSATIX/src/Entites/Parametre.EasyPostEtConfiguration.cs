/*
 * Loads and saves application settings kept as rows in MySQL tables: EasyPost shipping options,
 * the default outgoing mail account, a per-database schedule-consultation flag, feature-support
 * switches, mail-client executable paths, the supplier assigned to each store option, and banner
 * rows. Most operations follow the same path: take the MySqlCommand from a Connexion, add typed
 * parameters, set the SQL, open the connection, execute, close it and usually clear the
 * parameters, with the using block disposing the Connexion. Reading constructors fetch the row
 * with id 1 by column position. Insert and Update write the properties back, and where a class has
 * optional text columns they first turn blank strings into NULL. Overloads that receive a
 * MySqlCommand never open it, so the caller must pass one whose connection is already open;
 * because they dispose their reader and clear their parameters, the caller can reuse that command
 * afterwards.
 */
using MySqlConnector;
using System;
using System.Configuration;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public partial class ParametreEasyPost
        {
            /// <summary>
            /// Label size read from the third column of parametre_easypost. It is null when that
            /// column is NULL, and Update also sets it to null when it is blank.
            /// </summary>
            public string TailleEtiquette { get; set; }


            /// <summary>
            /// Reads row 1 through a Connexion built from the optional database and address.
            /// Columns are read by position (0 id, 1 API key, 2 label size), so the table's column
            /// order must match. When no row exists, the properties keep their default values.
            /// </summary>
            public ParametreEasyPost(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // The id is fixed at 1, so the table is treated as holding a single settings
                    // row.
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.CommandText = "select * from parametre_easypost where idparametre = @idParam;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // Read returns false when row 1 is missing, which leaves every property unset
                    // instead of raising an error.
                    if (reader.Read())
                    {
                        IdParametre = reader.GetInt32(0);

                        // Only the optional columns are null-checked, because GetString on a NULL
                        // column throws. A NULL here leaves APIKey null.
                        if (!reader.IsDBNull(1))
                            APIKey = reader.GetString(1);
                        
                        if (!reader.IsDBNull(2))
                            TailleEtiquette = reader.GetString(2);
                    }
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Writes APIKey and TailleEtiquette back to row 1. The row must already exist: an
            /// UPDATE that matches nothing changes no row, and no insert is attempted here.
            /// </summary>
            public void Update(string database = null, string address = null)
            {
                // Blank or whitespace-only values become null so the column is stored as NULL. For
                // example, "   " is saved as NULL and comes back as null through the constructor's
                // IsDBNull check, rather than as spaces.
                if (string.IsNullOrWhiteSpace(APIKey))
                    APIKey = null;

                if (string.IsNullOrWhiteSpace(TailleEtiquette))
                    TailleEtiquette = null;

                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@apikey", MySqlDbType.VarChar).Value = APIKey;
                    commande.Parameters.Add("@taille_etiquette", MySqlDbType.VarChar).Value = TailleEtiquette;

                    commande.CommandText = "update parametre_easypost set api_key = @apikey, taille_etiquette = @taille_etiquette where idparametre = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Translates an EasyPost carrier code into the carrier name returned for Shopify,
            /// using exact, case-sensitive matches. Several codes share one name. Any other code,
            /// including null or a different casing such as "fedex", falls to default and yields
            /// string.Empty, so an empty result means there is no mapping.
            /// </summary>
            public static string GetShopifyCarrierByEasyPost(string carrier)
            {
                switch (carrier)
                {
                    case "CanadaPost":
                        return "Canada Post";
                    case "AmazonMws":
                        return "Amazon Logistics US";
                    case "AsendiaUsa":
                        return "Asendia USA";
                    case "AustraliaPost":
                        return "Australia Pos";
                    case "Canpar":
                        return "Canpar";
                    case "CouriersPlease":
                        return "Couriers Please";
                    case "DeutschePost":
                        return "Deutsche Post (DE)";
                    case "DeutschePostUK":
                        return "Deutsche Post (EN)";
                    case "DHLEcommerceAsia":
                        return "DHL eCommerce Asia";
                    case "DHLExpress":
                        return "DHL Express";
                    case "DPD":
                        return "DPD";
                    case "DPDUK":
                        return "DPD UK";
                    case "Fastway":
                        return "Fastway";
                    // Fall-through labels: all five FedEx variants, including the differently
                    // cased FedexSmartPost, return the same "FedEx" name.
                    case "FedExCrossBorder":
                    case "FedExMailview":
                    case "FedExSameDayCity":
                    case "FedexSmartPost":
                    case "FedEx":
                        return "FedEx";
                    case "LaPoste":
                        return "La Poste";
                    case "Newgistics":
                        return "Newgistics";
                    case "PostNL":
                        return "PostNL";
                    case "Purolator":
                        return "Purolator";
                    case "APC":
                        return "APC";
                    case "RoyalMail":
                        return "Royal Mail";
                    case "Sendle":
                        return "Sendle";
                    case "SFExpress":
                        return "SF Express";
                    case "StarTrack":
                        return "StarTrack";
                    // The three UPS codes collapse to the single name "UPS".
                    case "UPS":
                    case "UPSIparcel":
                    case "UPSMailInnovations":
                        return "UPS";
                    case "USPS":
                        return "USPS";
                    default:
                        return string.Empty;
                }
            }
        }

        /// <summary>
        /// Holds the default outgoing mail account stored as row 1 of parametre_courriel_defaut. It
        /// covers the server, port, credentials and three on/off flags, plus three optional text
        /// values that may be NULL in the table.
        /// </summary>
        public class CourrielDefaut
        {
            /// <summary>
            /// Get-only, so only the constructors set it. It is 1 after a successful read, because
            /// the query filters on id 1, and stays 0 when no row was found.
            /// </summary>
            public int IdCourrielDefaut { get;}
            public string Courriel { get; set; }
            public string NomAffichage { get; set; }
            public string Host { get; set; }
            public int Port { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            /// <summary>
            /// The flags are stored as small integers. Insert and Update write
            /// Convert.ToInt16(true) = 1 or 0, and the constructors turn any non-zero stored value
            /// back into true.
            /// </summary>
            public bool SSL { get; set; }
            public bool DefaultCredentials { get; set; }
            public bool AuthentificationModerne { get; set; }
            public string ClientID { get; set; }
            public string TenantID { get; set; }
            public string ClientSecretKey { get; set; }

            /// <summary>
            /// Loads the row through its own Connexion. Columns 1 to 9 are read without null
            /// checks, so they must hold values; only columns 10 to 12 may be NULL.
            /// </summary>
            public CourrielDefaut(string database = null, string address = null)
            {
                using (Connexion c = new Connexion(database, address))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.CommandText = "select * from parametre_courriel_defaut where idparametre_courriel_defaut = @idParam;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    // When no row exists, the else branch sets Port to 25 as a starting value,
                    // while the text fields stay null and the flags stay false.
                    if (reader.Read())
                    {
                        IdCourrielDefaut = reader.GetInt32(0);
                        Courriel = reader.GetString(1);
                        NomAffichage = reader.GetString(2);
                        Host = reader.GetString(3);
                        Port = reader.GetInt32(4);
                        Username = reader.GetString(5);
                        Password = reader.GetString(6);
                        // GetInt16 then Convert.ToBoolean: a stored 1 gives true and 0 gives
                        // false.
                        SSL = Convert.ToBoolean(reader.GetInt16(7));
                        DefaultCredentials = Convert.ToBoolean(reader.GetInt16(8));
                        AuthentificationModerne = Convert.ToBoolean(reader.GetInt16(9));

                        if (!reader.IsDBNull(10))
                            ClientID = reader.GetString(10);

                        if (!reader.IsDBNull(11))
                            TenantID = reader.GetString(11);

                        if (!reader.IsDBNull(12))
                            ClientSecretKey = reader.GetString(12);
                    }
                    else
                        Port = 25;
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Performs the same read as the other constructor but on a caller-supplied command. It
            /// never opens or closes the connection, so that connection must already be open.
            /// </summary>
            public CourrielDefaut(MySqlCommand commande)
            {
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametre_courriel_defaut where idparametre_courriel_defaut = @idParam;";
                MySqlDataReader reader = commande.ExecuteReader();
                if (reader.Read())
                {
                    IdCourrielDefaut = reader.GetInt32(0);
                    Courriel = reader.GetString(1);
                    NomAffichage = reader.GetString(2);
                    Host = reader.GetString(3);
                    Port = reader.GetInt32(4);
                    Username = reader.GetString(5);
                    Password = reader.GetString(6);
                    SSL = Convert.ToBoolean(reader.GetInt16(7));
                    DefaultCredentials = Convert.ToBoolean(reader.GetInt16(8));
                    AuthentificationModerne = Convert.ToBoolean(reader.GetInt16(9));

                    if (!reader.IsDBNull(10))
                        ClientID = reader.GetString(10);

                    if (!reader.IsDBNull(11))
                        TenantID = reader.GetString(11);

                    if (!reader.IsDBNull(12))
                        ClientSecretKey = reader.GetString(12);
                }
                else
                    Port = 25;

                // The reader is disposed before returning because a MySQL connection allows only
                // one open reader at a time. Clearing the parameters removes @idParam so the
                // caller's next query on this command starts clean.
                reader.Dispose();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Inserts the account as row 1. The VALUES list has no column names, so the thirteen
            /// parameters must stay in the table's column order, which is the same order the
            /// constructors read by position.
            /// </summary>
            public void Insert()
            {
                // Blank optional values become null so they are stored as NULL and read back as
                // null by the constructors' IsDBNull checks.
                if (string.IsNullOrWhiteSpace(ClientID))
                    ClientID = null;

                if (string.IsNullOrWhiteSpace(TenantID))
                    TenantID = null;

                if (string.IsNullOrWhiteSpace(ClientSecretKey))
                    ClientSecretKey = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                    commande.Parameters.Add("@nomAff", MySqlDbType.VarChar).Value = NomAffichage;
                    commande.Parameters.Add("@hote", MySqlDbType.VarChar).Value = Host;
                    commande.Parameters.Add("@port", MySqlDbType.Int32).Value = Port;
                    commande.Parameters.Add("@username", MySqlDbType.VarChar).Value = Username;
                    commande.Parameters.Add("@password", MySqlDbType.VarChar).Value = Password;
                    // Each flag is converted to a number: true becomes 1 and false becomes 0,
                    // matching the constructors' GetInt16 read.
                    commande.Parameters.Add("@ssl", MySqlDbType.Int16).Value = Convert.ToInt16(SSL);
                    commande.Parameters.Add("@credentials", MySqlDbType.Int16).Value = Convert.ToInt16(DefaultCredentials);
                    commande.Parameters.Add("@auth_moderne", MySqlDbType.Int16).Value = Convert.ToInt16(AuthentificationModerne);
                    commande.Parameters.Add("@clientid", MySqlDbType.VarChar).Value = ClientID;
                    commande.Parameters.Add("@tenantid", MySqlDbType.VarChar).Value = TenantID;
                    commande.Parameters.Add("@clientsecretkey", MySqlDbType.VarChar).Value = ClientSecretKey;
                    commande.CommandText = "insert into parametre_courriel_defaut values " +
                                            "(@id, @courriel, @nomAff, @hote, @port, @username, " +
                                            "@password, @ssl, @credentials,@auth_moderne,@clientid,@tenantid," +
                                            "@clientsecretkey);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Rewrites every column of row 1 by column name, so unlike Insert it does not depend
            /// on column order. If row 1 is missing, no row is affected.
            /// </summary>
            public void Update()
            {
                if (string.IsNullOrWhiteSpace(ClientID))
                    ClientID = null;

                if (string.IsNullOrWhiteSpace(TenantID))
                    TenantID = null;

                if (string.IsNullOrWhiteSpace(ClientSecretKey))
                    ClientSecretKey = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = 1;
                    commande.Parameters.Add("@courriel", MySqlDbType.VarChar).Value = Courriel;
                    commande.Parameters.Add("@nomAff", MySqlDbType.VarChar).Value = NomAffichage;
                    commande.Parameters.Add("@hote", MySqlDbType.VarChar).Value = Host;
                    commande.Parameters.Add("@port", MySqlDbType.Int32).Value = Port;
                    commande.Parameters.Add("@username", MySqlDbType.VarChar).Value = Username;
                    commande.Parameters.Add("@password", MySqlDbType.VarChar).Value = Password;
                    commande.Parameters.Add("@ssl", MySqlDbType.Int16).Value = Convert.ToInt16(SSL);
                    commande.Parameters.Add("@credentials", MySqlDbType.Int16).Value = Convert.ToInt16(DefaultCredentials);
                    commande.Parameters.Add("@auth_moderne", MySqlDbType.Int16).Value = Convert.ToInt16(AuthentificationModerne);
                    commande.Parameters.Add("@clientid", MySqlDbType.VarChar).Value = ClientID;
                    commande.Parameters.Add("@tenantid", MySqlDbType.VarChar).Value = TenantID;
                    commande.Parameters.Add("@clientsecretkey", MySqlDbType.VarChar).Value = ClientSecretKey;
                    commande.CommandText = "update parametre_courriel_defaut " +
                                            "set courriel = @courriel, " +
                                            "nom_affichage = @nomAff, " +
                                            "hote = @hote, " +
                                            "port = @port, " +
                                            "username = @username, " +
                                            "password = @password, " +
                                            "ssl_required = @ssl, " +
                                            "default_credentials = @credentials, " +
                                            "authentification_moderne = @auth_moderne," +
                                            "client_id = @clientid, " +
                                            "tenant_id = @tenantid, " +
                                            "client_secret_key = @clientsecretkey " +
                                            "where idparametre_courriel_defaut = @id;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Stores one boolean per database name in parametre_consulter_horaire. The Database value
        /// is the key for both reading and inserting.
        /// </summary>
        public class ConsulterHoraire
        {
            /// <summary>
            /// Get-only key set by both constructors. Every query on this class filters on it or
            /// inserts it.
            /// </summary>
            public string Database { get; }
            public string CompanyName { get; set; }
            public bool Consulter { get; set; }

            public ConsulterHoraire(string database)
            {
                Database = database;
            }
            public ConsulterHoraire(string database, string nomcompagnie)
            {
                Database = database;
                CompanyName = nomcompagnie;
            }

            /// <summary>
            /// Adds a row for Database with the current Consulter value. The VALUES list is
            /// positional, so the table's first column must be the database name and the second the
            /// flag.
            /// </summary>
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@db", MySqlDbType.VarChar).Value = Database;
                    commande.Parameters.Add("@consulter", MySqlDbType.Int16).Value = Convert.ToBoolean(Consulter);
                    commande.CommandText = "insert into parametre_consulter_horaire values(@db, @consulter);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Refreshes Consulter from the row for Database. ExecuteScalar returns null when no
            /// row matches, and in that case Consulter keeps whatever it already held, which is
            /// false on a new object.
            /// </summary>
            public void GetConsulter()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@db", MySqlDbType.VarChar).Value = Database;
                    // The column name database is wrapped in backticks because it is a reserved
                    // word in MySQL.
                    commande.CommandText = "select consulter from parametre_consulter_horaire where `database` = @db;";
                    commande.Connection.Open();
                    object res = commande.ExecuteScalar();
                    if (res != null)
                        Consulter = Convert.ToBoolean(res);
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Holds the feature-support switches and the grouping option stored in row 1 of
        /// parametre_configuration, read by column position.
        /// </summary>
        public class Configuration
        {
            /// <summary>
            /// Stored by numeric value in the table (na = 0, solvaria = 1), so existing members must
            /// not be reordered.
            /// </summary>
            public enum Regroupement
            {
                na,
                solvaria
            }

            public int IdParametre { get; set; }
            public bool SupportTransactionnel { get; set; }
            public bool SupportComptabilite { get; set; }
            public bool SupportFicheClient { get; set; }
            public bool SupportFicheFournisseur { get; set; }
            public Regroupement RegroupementMarchand { get; set; }
            public bool Https { get; set; }
            public bool Formation { get; set; }



            /// <summary>
            /// Reads row 1 through a Connexion built from the optional database, address and
            /// pooling values. If the row is missing, every switch stays false and
            /// RegroupementMarchand stays na, because na is 0.
            /// </summary>
            public Configuration(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion c = new Connexion(database, address, pooling))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                    commande.CommandText = "select * from parametre_configuration where idparametre = @idParam;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    if (reader.Read())
                    {
                        IdParametre = reader.GetInt32(0);
                        SupportTransactionnel = Convert.ToBoolean(reader.GetInt16(1));
                        SupportComptabilite = Convert.ToBoolean(reader.GetInt16(2));
                        SupportFicheClient = Convert.ToBoolean(reader.GetInt16(3));
                        SupportFicheFournisseur = Convert.ToBoolean(reader.GetInt16(4));
                        // The stored number is cast directly: 0 gives na and 1 gives solvaria. A
                        // number with no matching member, such as 2, still casts without error and
                        // yields an unnamed enum value.
                        RegroupementMarchand = (Regroupement)reader.GetInt16(5);
                        Https = Convert.ToBoolean(reader.GetInt16(6));
                        Formation = Convert.ToBoolean(reader.GetInt16(7));


                    }
                    commande.Connection.Close();
                }
            }

            /// <summary>
            /// Performs the same read on a command whose connection the caller has already opened.
            /// Disposing the reader and clearing the parameters leave the command reusable.
            /// </summary>
            public Configuration(MySqlCommand commande, string database = null, string address = null)
            {
                commande.Parameters.Add("@idParam", MySqlDbType.Int32).Value = 1;
                commande.CommandText = "select * from parametre_configuration where idparametre = @idParam;";
                MySqlDataReader reader = commande.ExecuteReader();
                if (reader.Read())
                {
                    IdParametre = reader.GetInt32(0);
                    SupportTransactionnel = Convert.ToBoolean(reader.GetInt16(1));
                    SupportComptabilite = Convert.ToBoolean(reader.GetInt16(2));
                    SupportFicheClient = Convert.ToBoolean(reader.GetInt16(3));
                    SupportFicheFournisseur = Convert.ToBoolean(reader.GetInt16(4));
                    RegroupementMarchand = (Regroupement)reader.GetInt16(5);
                    Https = Convert.ToBoolean(reader.GetInt16(6));
                    Formation = Convert.ToBoolean(reader.GetInt16(7));
                }
                reader.Dispose();
                commande.Parameters.Clear();
            }

        }

        /// <summary>
        /// Holds paths to three mail-client executables kept in row 1 of parametre_environnement;
        /// each path column may be NULL.
        /// </summary>
        public class Environnement
        {
            public int IdParametre { get; }
            public string OutlookExePath { get; set; }
            public string ThunderbirdExePath { get; set; }
            public string EmClientExePath { get; set; }


            /// <summary>
            /// The id 1 is written into the SQL text rather than passed as a parameter. IdParametre
            /// stays 0 if the row is missing.
            /// </summary>
            public Environnement()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.CommandText = "select * from parametre_environnement where idparametre = 1;";
                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();
                    if (reader.Read())
                    {
                        IdParametre = reader.GetInt32(0);
                        // Each path is null-checked because a NULL column would make GetString
                        // throw.
                        if (!reader.IsDBNull(1)) OutlookExePath = reader.GetString(1);
                        if (!reader.IsDBNull(2)) ThunderbirdExePath = reader.GetString(2);
                        if (!reader.IsDBNull(3)) EmClientExePath = reader.GetString(3);
                    }
                    commande.Connection.Close();
                }
            }
            /// <summary>
            /// Inserts row 1 with a literal id followed by the three paths. The list is positional,
            /// so the paths must follow the table's column order; blank paths are stored as NULL.
            /// </summary>
            public void Insert()
            {
                if (string.IsNullOrWhiteSpace(OutlookExePath)) OutlookExePath = null;
                if (string.IsNullOrWhiteSpace(ThunderbirdExePath)) ThunderbirdExePath = null;
                if (string.IsNullOrWhiteSpace(EmClientExePath)) EmClientExePath = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@out", MySqlDbType.VarChar).Value = OutlookExePath;
                    commande.Parameters.Add("@thun", MySqlDbType.VarChar).Value = ThunderbirdExePath;
                    commande.Parameters.Add("@em", MySqlDbType.VarChar).Value = EmClientExePath;
                    commande.CommandText = "insert into parametre_environnement values" +
                                            "(1,@out,@thun,@em);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Updates the three paths of row 1 by column name, after the same blank-to-null
            /// normalisation that Insert applies.
            /// </summary>
            public void Update()
            {
                if (string.IsNullOrWhiteSpace(OutlookExePath)) OutlookExePath = null;
                if (string.IsNullOrWhiteSpace(ThunderbirdExePath)) ThunderbirdExePath = null;
                if (string.IsNullOrWhiteSpace(EmClientExePath)) EmClientExePath = null;

                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@out", MySqlDbType.VarChar).Value = OutlookExePath;
                    commande.Parameters.Add("@thun", MySqlDbType.VarChar).Value = ThunderbirdExePath;
                    commande.Parameters.Add("@em", MySqlDbType.VarChar).Value = EmClientExePath;
                    commande.CommandText = "update parametre_environnement " +
                                            "set outlook_exe_path = @out, " +
                                            "thunderbird_exe_path = @thun, " +
                                            "emclient_exe_path = @em " +
                                            "where idparametre = 1;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        /// <summary>
        /// Links a store option to a supplier id in parametre_store_fournisseur. Insert adds an
        /// option–supplier pair, and Update finds the row by option_store.
        /// </summary>
        public class StoreFournisseur
        {
            /// <summary>
            /// Values are stored as their numbers, so the explicit values must not change. They are
            /// not consecutive: 0, then 8 to 14. For example, hunterdouglas is written as 8.
            /// </summary>
            public enum Option
            {
                altex = 0,
                hunterdouglas = 8,
                solr = 9,
                general = 10,
                shadeomatic = 11,
                maxxmar = 12,
                transiplast = 13,
                laverticalerie = 14
            }
            /// <summary>
            /// Both properties are get-only, so an instance always keeps the option and supplier
            /// given to the constructor.
            /// </summary>
            public Option OptionStore { get; }
            public int IdFournisseur { get; }

            public StoreFournisseur(Option optionStore, int idFourn)
            {
                OptionStore = optionStore;
                IdFournisseur = idFourn;
            }
            public void Insert()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    // The enum is cast to int before binding, so Option.solr is stored as 9.
                    commande.Parameters.Add("@option", MySqlDbType.Int16).Value = (int)OptionStore;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = IdFournisseur;
                    // The VALUES list is positional: the option number first, then the supplier
                    // id.
                    commande.CommandText = "insert into parametre_store_fournisseur values(@option,@idFourn);";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
            /// <summary>
            /// Changes the supplier of the row whose option_store equals OptionStore. IdFournisseur
            /// on this object is get-only and keeps its old value, and if no row has that option,
            /// nothing is updated.
            /// </summary>
            public void Update(int idFourn)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand commande = c.MySqlCommande;
                    commande.Parameters.Add("@option", MySqlDbType.Int16).Value = (int)OptionStore;
                    commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    commande.CommandText = "update parametre_store_fournisseur " +
                                            "set idfournisseur = @idFourn " +
                                            "where option_store = @option;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
        public partial class Banniere
        {
            /// <summary>
            /// Get-only id set by the constructor. It identifies the row in parametre_banniere that
            /// Exist looks for.
            /// </summary>
            public int IdBanniere { get; }
            public Format FormatUtiliser { get; set; }
            public FormatPersonnaliser FormatPersonnaliserUtiliser { get; set; }
            public string SenderID { get; set; }
            public string ReceiverID { get; set; }
            public string URL { get; set; }
            public string Repertoire { get; set; }
            public int Port { get; set; }
            public string Username { get; set; }
            public string Password { get; set; }
            public bool InclureFactureDirecte { get; set; }
            public bool Activer { get; set; }
            /// <summary>
            /// Records only the id; every other property keeps its default until it is assigned.
            /// </summary>
            public Banniere(int idBanniere)
            {
                IdBanniere = idBanniere;
            }
            /// <summary>
            /// Checks whether a row with IdBanniere exists, using a command whose connection the
            /// caller has opened. HasRows is true when the query returned at least one row, and it
            /// is read before the reader is disposed.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = IdBanniere;
                commande.CommandText = "select idbanniere from parametre_banniere where idbanniere = @id;";
                MySqlDataReader reader = commande.ExecuteReader();
                bool exist = reader.HasRows;
                // Disposing the reader frees the connection for the caller's next reader, and
                // clearing @id lets the same command be reused.
                reader.Dispose();
                commande.Parameters.Clear();
                return exist;
            }
        }
    }
}
