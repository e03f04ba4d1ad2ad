/*
 * Static helpers shared across the program: message boxes and the wait cursor, an e-mail sign-in
 * check, open invoices read through the accounting client in Data, and the lookup of the MySQL
 * server and the program's databases on it. Static fields such as EstMobile, IPMobile, PortMobile,
 * MysqlUser, MysqlAuthentication, DatabaseLoggedOn and ExecutableRensatix must be set first,
 * because GetHost reads them and the connection-string and database-listing methods build on its
 * result. In mobile mode those fields give the address and port; otherwise the executable's
 * configuration gives the address and the port is 3306. The VersionBeta, VersionDev and
 * VersionProg settings choose the web addresses and the update folder.
 */
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.Net;

namespace RENSATIX
{
    public static class Util
    {
        #region Constante Clé Lecture
        public const string IPADDRESS_APPSETTINGS_KEY_NAME = "IPAddress";
        public const string PORT_APPSETTINGS_KEY_NAME = "Port";
        #endregion

        #region Variable Global
        /// <summary>
        /// Database used by GetConnectionString and GetConnectionStringLocalInfile when no database
        /// is given; while it is null those strings carry an empty Database value.
        /// </summary>
        public static string DatabaseLoggedOn;
        public const string MYSQL_USER = "MysqlUser";

        /// <summary>
        /// When set, GetConnectionString and GetConnectionStringLocalInfile pass it to GetHost, so
        /// the configuration is read from that executable instead of from the running one.
        /// </summary>
        public static string ExecutableRensatix;

        /// <summary>
        /// Chooses the mobile path in GetHost, GetDatabases, GetConnectionString and
        /// GetConfiguration: the address and port come from IPMobile and PortMobile, and an
        /// executable name is opened as given.
        /// </summary>
        public static bool EstMobile;
        public static int PortMobile;
        public static string IPMobile;
        /// <summary>
        /// MySQL login and password put into every connection string built here, in both modes.
        /// </summary>
        public static string MysqlUser;
        public static string MysqlAuthentication;
        public static int IdClientRensatix;
        public static int IdUsagerRensatix;
        public static int IdInstance;



        public static Color GetCouleurTextbox=Color.FromArgb(255, 192, 192);
        public static Color GetNonSelectionnableTxtBoxCouleur = Color.FromArgb(224, 224, 224);
        /// <summary>
        /// Image transparente d'un pixel : la valeur d'une cellule image qui n'a rien à montrer (Mono dessine
        /// sa croix d'image manquante pour une cellule sans valeur, WinForms rien avec NullValue à null).
        /// </summary>
        public static readonly Bitmap ImageVide = new Bitmap(1, 1);
        #endregion

        /// <summary>
        /// Terminal Services call used by GetProcessUserName; it allocates the buffer it returns
        /// through ppBuffer.
        /// </summary>
        [DllImport("Wtsapi32.dll")]
        public static extern bool WTSQuerySessionInformationW(IntPtr hServer, int SessionId, int WTSInfoClass, out IntPtr ppBuffer, out IntPtr pBytesReturned);
#pragma warning disable IDE1006 // Styles de dénomination
        /// <summary>
        /// A zero handle means the local server in the Terminal Services API, and information class
        /// 5 asks for a session's user name.
        /// </summary>
        internal static IntPtr WTS_CURRENT_SERVER_HANDLE = IntPtr.Zero;
        internal static int WTS_UserName = 0x00000005;
#pragma warning restore IDE1006 // Styles de dénomination

        #region method Affichage Forms

        /// <summary>
        /// Mettre Curseur On
        /// </summary>
        public static void SetCurseurOn()
        {
            // WinForms resets Cursor.Current once the message loop handles input again, so the
            // wait cursor only stays visible during work that blocks the UI thread.
            Cursor.Current = Cursors.WaitCursor;
        }

        /// <summary>
        /// Mettre curseur normal
        /// </summary>
        public static void SetCurseurOff()
        {
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Afficher un message d'erreur
        /// </summary>
        public static DialogResult ShowMessageErreur(string message)
        {
            // The title comes from the translated strings through Langue, while the warning box
            // below uses a fixed French title.
            return MessageBox.Show(message, Langue.GetChaine("erreur"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Afficher une confirmation
        /// </summary>
        public static DialogResult ShowMessageConfirmation(string message)
        {
            // Shows only Yes and No buttons, so the result is one of those two.
            return MessageBox.Show(message, Langue.GetChaine("Confirmation"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// afficher un message d'avertissement
        /// </summary>
        public static DialogResult ShowMessageAvertissement(string message)
        {
            return MessageBox.Show(message, "Avertissement", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        #endregion

        #region Connexion au serveur + Authentification + Version Client
        /// <summary>
        /// Checks an e-mail against the user records. An unknown address throws. A known address
        /// flagged as a team shows a warning and returns that text. Any other known address returns
        /// an empty string, so a non-empty result means sign-in was refused.
        /// </summary>
        public static string Connecter(string courriel)
        {
            #region Authentification du compte utilisateur     
            // The result is an object array: index 0 says whether the address was found and index
            // 2 carries the team flag, and both are cast to bool.
            var res = Usager.GetAuthentificationUsager(courriel.Trim());
            if ((bool)res[0])
            {
                if ((bool)res[2]==true)//Equipe d'auto monteur
                {
                    // The warning is both shown and returned, and it comes from the en_CA string
                    // resource whatever language Langue is set to.
                    string messageTeam = RENSATIX.Strings.en_CA.Authentification.erreurEquipe;
                    MessageBox.Show(messageTeam, "Attention");
                    return messageTeam;
                }
            }
            else
            {
                string message = RENSATIX.Strings.en_CA.Authentification.erreurCourriel;
                // An unknown address is reported by an exception rather than by a return value, so
                // the caller must catch it.
                throw new Exception(message);
            }
            #endregion

            return "";
        }

        /// <summary>
        /// Returns the customer's open receivables, with their payment schedules, from the
        /// accounting client in Data.acombax. It returns null if anything fails, including a
        /// customer number that matches nothing, because First then throws.
        /// </summary>
        public static List<AREntry> GetFacturesAPayer(string ceClient)
        {
            DateTime dateAppli = DateTime.Now.ToLocalTime();
            QueryParameters<Customer> qCli = new QueryParameters<Customer>();
            qCli.AddWhere(x => x.Number == ceClient);
            Customer client = null;
            List<AREntry> factures = null;
            try
            {
                // The first access to Data.acombax creates the shared client and logs it in, so a
                // connection failure can also happen here and is caught below.
                client = Data.acombax.Read(qCli).First();
                QueryParameters<AREntry> qF = new QueryParameters<AREntry>();
                qF.AddInclude(x => x.ARPaymentSchedules);
                qF.AddWhere(x => x.CustomerId == client.Id);
                // Keeps entries whose paid amount differs from their amount. For example, an entry
                // of 100 with 40 paid is kept, and one with 100 paid is dropped.
                qF.AddWhere(x => x.PaidAmount != x.Amount);
                factures = Data.acombax.Read(qF).ToList();
            }
            catch { }
            return factures;
        }
        #endregion

        #region Méthode utilitaire rensatix
        /// <summary>
        /// With no argument, opens the running program's own configuration. With a name, mobile
        /// mode opens it as given, and desktop mode appends it to the application base directory.
        /// </summary>
        public static System.Configuration.Configuration GetConfiguration(string executable=null)
        {
            //Récupère le binaire en cours.
            if (executable == null)
                return ConfigurationManager.OpenExeConfiguration(Application.ExecutablePath);
            else
            {
                if (EstMobile)
                {
                    string nameExe = executable;
                    return ConfigurationManager.OpenExeConfiguration(nameExe);
                }
                else
                {
                    // BaseDirectory ends with a directory separator, so plain concatenation yields
                    // a full path to the executable.
                    string dir = System.AppDomain.CurrentDomain.BaseDirectory + executable;
                    return ConfigurationManager.OpenExeConfiguration(dir);
                }
            }
        }


        /// <summary>
        /// Obtient la liste des noms de poste du réseau.
        /// </summary>
        /// <returns>Liste des noms de poste du réseau.</returns>
        public static List<string> GetMachineName(bool createNoWindow)
        {
            // Runs net view through cmd and collects the host names listed in its output. It
            // returns null when the command reports an empty list.
            Process proc = new Process();
            proc.StartInfo.FileName = "cmd.exe";
            proc.StartInfo.Arguments = "/c net view";
            // Output is redirected, so this flag only decides whether a console window appears.
            proc.StartInfo.CreateNoWindow = createNoWindow;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = true;
            proc.Start();
            List<string> list = new List<string>();
            while (!proc.StandardOutput.EndOfStream)
            {
                string output = proc.StandardOutput.ReadLine();
                if (output == "There are no entries in the list.")
                    return null;
                else
                {
                    if (output != string.Empty)
                    {
                        // A line that starts with two backslashes, then PC01, then spaces and a
                        // remark, yields PC01: the backslashes are skipped and copying stops at
                        // the first space.
                        if (output[0].Equals('\\') && output[1].Equals('\\'))
                        {
                            StringBuilder str = new StringBuilder();
                            for (int i = 2; i < output.Length; i++)
                            {
                                if (output[i].Equals(' ')) { break; }
                                str.Append(output[i]);
                            }
                            list.Add(str.ToString());
                        }
                    }
                }
            }
            // Reached only after the output stream has ended, so waiting here cannot block on an
            // unread pipe.
            proc.WaitForExit();
            proc.Close();
            return list;
        }

        /// <summary>
        /// Obtient l'adresse ip du pc
        /// </summary>
        public static string GetLocalIPAddress()
        {
            // Returns the local IPv4 address of the interface used for outbound traffic, or an
            // empty string after showing the error.
            string hostIP = string.Empty;
            try
            {
                using (Socket sock = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.IP))
                {
                    // Connecting a UDP socket sends no packet; it only makes the system choose a
                    // route and a local endpoint, which is read back on the next line.
                    sock.Connect("8.8.8.8", 65530);
                    IPEndPoint endPoint = sock.LocalEndPoint as IPEndPoint;
                    hostIP = endPoint.Address.ToString();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
            return hostIP;
        }

        /// <summary>
        /// Obtient Le nom du fichier de License en fonction d'un PC Server.
        /// </summary>
        public static string GetLicenseFileName(string ip)
        {
            return string.Format("i-{0}.surf", ip.Replace(".", ""));
        }

        /// <summary>
        /// Obtient l'adresse ip et le port à utiliser.
        /// </summary>
        /// <returns>Tuple IpAddress et Port</returns>
        public static Host GetHost(string executable=null)
        {
            // Mobile mode builds the host entirely from the static fields, so PortMobile must be
            // set; desktop mode never reads PortMobile.
            if (EstMobile)
            {
                Host hote = new Host
                {
                    IPAddress=IPMobile,
                    Port=PortMobile,
                    MysqlUser=MysqlUser,
                    Password=MysqlAuthentication
                };
                return hote;
            }
            else
            {
                // Desktop mode starts from IPMobile, so with neither a VersionProg nor an
                // IpAddress setting the address is whatever that field holds, possibly null.
                Host hote = new Host
                {
                    IPAddress = IPMobile,
                    Port = null
                };
                System.Configuration.Configuration config = GetConfiguration(executable);
                if (config != null && config.AppSettings.Settings["VersionProg"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionProg"].Value))
                {
                    hote.IPAddress = @"localhost";
                }
                if (config != null && config.AppSettings.Settings["IpAddress"] !=null) 
                    hote.IPAddress = Convert.ToString(config.AppSettings.Settings["IpAddress"].Value);
                // Desktop mode always uses port 3306, the MySQL default, whatever the
                // configuration file contains.
                hote.Port = 3306;
                hote.MysqlUser = MysqlUser;
                hote.Password = MysqlAuthentication;
                return hote;
            }
        }

        /// <summary>
        /// Obtient la liste de toutes les bases de données rensatix
        /// </summary>
        /// <returns>Tableau qui contient la liste des bases de données</returns>
        public static List<string> GetDatabases(string executable=null, string ipaddress = null)
        {
            // Lists every schema that holds a version_rensatix table, which marks a program
            // database, and leaves out training schemas.
            List<string> bases = new List<string>();
            if (EstMobile)
            {
                Host hote = new Host
                {
                    IPAddress = IPMobile,
                    Port = PortMobile,
                    MysqlUser = MysqlUser,
                    Password = MysqlAuthentication
                };
                // Pooling is off, so closing this connection really ends it instead of returning
                // it to a pool.
                MySqlConnection connection = new MySqlConnection("Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";Pooling=False;");
                try
                {
                    // Mobile mode excludes only a schema named exactly formation, while the
                    // desktop query below excludes any name containing it; formation2 is listed
                    // here but not there.
                    MySqlCommand command = new MySqlCommand
                    {
                        Connection = connection,
                        CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix' and table_schema <> 'formation';"
                    };
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    while (reader.Read()) bases.Add(reader.GetString(0));
                    connection.Close();
                }
                finally
                {
                    if (connection != null) connection.Dispose();
                }
            }
            else
            {
                System.Configuration.Configuration config = GetConfiguration(executable);
                Host hote = GetHost(executable);
                string adressIp = hote.IPAddress;
                // A non-blank ipaddress argument replaces the configured address for this call
                // only; the port and login still come from GetHost.
                if (!string.IsNullOrWhiteSpace(ipaddress)) adressIp = ipaddress;
                using (MySqlConnection connection = new MySqlConnection("Server=" + adressIp + ";Port=" + hote.Port + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";Pooling=False;"))
                {
                    MySqlCommand command = new MySqlCommand
                    {
                        Connection = connection,
                        CommandText = "select table_schema from information_schema.tables where table_name = 'version_rensatix' and table_schema not like '%formation%';"
                    };
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    while (reader.Read()) bases.Add(reader.GetString(0));
                    connection.Close();
                }
            }
            return bases;
        }

        /// <summary>
        /// Obtient toutes les DB contenant un email d'un user
        /// </summary>
        /// <param name="dbs"></param>
        /// <param name="courriel"></param>
        /// <returns></returns>
        public static System.Data.DataTable GetDatabasesPourUsagerSeulement(List<string> dbs, string courriel)
        {
            // Queries each listed database and adds a row for each one where an active user has
            // this e-mail and the company name is not blank. ID holds the schema name and
            // Description holds the company name.
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            Host hote = GetHost();
            foreach (var item in dbs)
            {
                // Each database gets its own unpooled connection, disposed in the finally block.
                // There is no catch, so an error on one database ends the whole scan with that
                // exception.
                MySqlConnection connection = new MySqlConnection("Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + item + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";Pooling=False;");
                try
                {
                    MySqlCommand command = new MySqlCommand
                    {
                        Connection = connection
                    };
                    // The e-mail is passed as a parameter rather than written into the SQL text.
                    command.Parameters.Add("@courriel", MySqlDbType.String).Value = courriel;
                    // The join only filters on the user and pairs it with a parametre_compagnie
                    // row, and limit 1 keeps one row. ifnull turns a null name into an empty
                    // string, which the blank check below then skips.
                    command.CommandText = "select ifnull(pc.nom,'') from parametre_compagnie as pc join usager as u on u.Courriel = @courriel and u.Actif = 1 limit 1 ;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    if (reader.Read())
                    {
                        string compagnie = reader.GetString(0);
                        if (!string.IsNullOrWhiteSpace(compagnie))
                        {
                            dt.Rows.Add(item, compagnie);
                        }
                    }
                    connection.Close();
                }
                finally
                {
                    if (connection != null) connection.Dispose();
                }




            }//Fin foreach
            return dt;
        }

        /// <summary>
        /// Obtient toutes les DB des compagnies accessibles au superviseur
        /// </summary>
        /// <returns></returns>
        public static System.Data.DataTable GetDatabasesPourUsagerSupervisor()
        {
            // Builds the same ID and Description table from the company list the web API returns
            // for the supervisor; a null or unsuccessful response yields an empty table.
            DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Description");
            List<UserSql.CompagnieConnexion> compagnies = new List<UserSql.CompagnieConnexion>();
            var resCompagnies = UserSql.GetAllCompagniePourSupervisor();
            if (resCompagnies != null)
            {
                // .Result blocks until the response body is read, so this runs synchronously on
                // the calling thread.
                if (resCompagnies.IsSuccessStatusCode)
                    compagnies = resCompagnies.Content.ReadAsAsync<List<UserSql.CompagnieConnexion>>().Result;
            }
            foreach (var item in compagnies)
            {
                dt.Rows.Add(item.Db, item.NomCompagnie);
            }

            return dt;
        }

        /// <summary>
        /// Builds a MySQL connection string for a database, defaulting to DatabaseLoggedOn, and a
        /// non-blank address argument overrides the host's address. Both modes require SSL and
        /// compression, and desktop mode also keeps at least one pooled connection.
        /// </summary>
        public static string GetConnectionString(string database = null, bool pooling = true, string address = null)
        {
            Host hote;
            // Reads the configuration of ExecutableRensatix when it is set, otherwise that of the
            // running program.
            if (string.IsNullOrWhiteSpace(ExecutableRensatix))
                hote = GetHost();
            else
                hote = GetHost(Util.ExecutableRensatix);

            if (!string.IsNullOrWhiteSpace(address))
                hote.IPAddress = address;

            string result;
            if (EstMobile)
            {
                if (database == null)
                    result = "Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + DatabaseLoggedOn + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";AllowUserVariables=true;ConvertZeroDatetime=True;SslMode=REQUIRED;UseCompression=true;";
                else
                    result = "Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + database + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";AllowUserVariables=true;ConvertZeroDatetime=True;SslMode=REQUIRED;UseCompression=true;";
            }
            else
            {
                if (database == null)
                    result = "Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + DatabaseLoggedOn + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";AllowUserVariables=true;ConvertZeroDatetime=True;MinPoolSize=1;SslMode=REQUIRED;UseCompression=true;";
                else
                    result = "Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + database + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";AllowUserVariables=true;ConvertZeroDatetime=True;MinPoolSize=1;SslMode=REQUIRED;UseCompression=true;";
            }
            // Relies on the string already ending in a semicolon: database shop with pooling false
            // ends in UseCompression=true;Pooling=False;.
            if (!pooling)
            {
                result += "Pooling=False;";
            }
            return result;
        }

        public static string GetConnectionStringLocalInfile()
        {
            Host hote;
            if (string.IsNullOrWhiteSpace(ExecutableRensatix))
                hote = GetHost();
            else
                hote = GetHost(Util.ExecutableRensatix);

            // Uses the same host lookup but always targets DatabaseLoggedOn and allows loading
            // local files for LOAD DATA LOCAL INFILE; it sets no SSL or compression option.
            return "Server=" + hote.IPAddress + ";Port=" + hote.Port + ";Database=" + DatabaseLoggedOn + ";Uid=" + hote.MysqlUser + ";Pwd=" + hote.Password + ";AllowUserVariables=true;ConvertZeroDatetime=True;MinPoolSize=1;allowLoadLocalInfile=true;";
        }


        /// <summary>
        /// Obtient le nom de compte de l'utilisateur d'un processus.
        /// </summary>
        /// <param name="proc">Processus à vérifier.</param>
        /// <returns>Le nom de l'utilisateur du processus.</returns>
        private static string GetProcessUserName(Process proc)
        {
            IntPtr buffer;
            IntPtr strLen;
            string username = string.Empty;
            // Asks Terminal Services for the user name of the process's session and reads the
            // buffer as UTF-16 text; if the call fails, the result stays an empty string.
            if (WTSQuerySessionInformationW(WTS_CURRENT_SERVER_HANDLE, proc.SessionId, WTS_UserName, out buffer, out strLen))
                username = Marshal.PtrToStringUni(buffer);
            return username;
        }

        public static string GetClientVersion()
        {
            // Reads the file version resource of the assembly that holds this code, not of the
            // entry program; FileVersion is null when the file has no version resource.
            Assembly assembly = Assembly.GetExecutingAssembly();
            FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);


            return fileVersionInfo.FileVersion;
        }


        /// <summary>
        /// Modifie l'horaire des événements d'évaluation d'inventaire de toutes les compagnies.
        /// </summary>
        public static void AlterDefinerAllEvents()
        {
            // For each company on the supervisor list, reads the events in that company's schema,
            // then reschedules whichever of the four inventory events exist to run daily at
            // staggered late-evening times, sent as one batch per company.
            List<UserSql.CompagnieConnexion> compagnies = new List<UserSql.CompagnieConnexion>();
            var resCompagnies = UserSql.GetAllCompagniePourSupervisor();
            if (resCompagnies != null)
            {
                if (resCompagnies.IsSuccessStatusCode)
                    compagnies = resCompagnies.Content.ReadAsAsync<List<UserSql.CompagnieConnexion>>().Result;
            }

            foreach (var item in compagnies)
            {
                // Each company is reached at its own private address through a Connexion opened on
                // its schema.
                string address = UserSql.GetAdressePriveeParCompagnie(item.Db);
                List<VmEvent> events = new List<VmEvent>();
                using (Connexion cx = new Connexion(item.Db, address, true))
                {
                    MySqlCommand command = cx.MySqlCommande;
                    command.Parameters.Add("@db", MySqlDbType.String).Value = item.Db;
                    command.CommandText = "select EVENT_NAME,STATUS from information_schema.events where EVENT_SCHEMA = @db";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        VmEvent evt = new VmEvent(reader.GetString(0), reader.GetString(1));
                        events.Add(evt);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();
                }

                // Schemas with no events at all are skipped.
                if (events.Count > 0)
                {
                    StringBuilder commandsql = new StringBuilder();
                    // Each ALTER is added only when its event exists, since altering a missing
                    // event fails in MySQL; every statement ends in a semicolon so they can run as
                    // one batch.
                    if (events.Find(e => e.Name == "eval_stock_sommaire") != null)
                    {
                        commandsql.Append("alter event eval_stock_sommaire  on SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:00:00' COMMENT 'Enregistre l''inventaire';");
                    }

                    if (events.Find(e => e.Name == "eval_cat_sommaire") != null)
                    {
                        commandsql.Append("alter event eval_cat_sommaire  on SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:02:00' COMMENT 'Enregistre l''inventaire';");
                    }

                    if (events.Find(e => e.Name == "eval_detaille") != null)
                    {
                        commandsql.Append("alter event eval_detaille  on SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:06:00' COMMENT 'Enregistre l''inventaire';");
                    }

                    if (events.Find(e => e.Name == "eval_fournisseur_sommaire") != null)
                    {
                        commandsql.Append("alter event eval_fournisseur_sommaire on SCHEDULE EVERY 1 DAY STARTS '2022-07-11 23:04:00' COMMENT 'Enregistre l''inventaire';");
                    }

                    // A new Connexion is opened for the batch because the one used for reading was
                    // disposed when its using block ended.
                    using (Connexion cx = new Connexion(item.Db, address, true))
                    {
                        MySqlCommand command = cx.MySqlCommande;
                        command.CommandText = commandsql.ToString();
                        command.Connection.Open();
                        command.ExecuteNonQuery();
                        command.Connection.Close();
                        command.Parameters.Clear();
                    }
                }
            }
        }

        public static string GetWebAppAddress(bool forcerbeta=false)
        {
            // Returns the web host name. Beta is used when forced or when VersionBeta is true, and
            // VersionProg then switches to localhost; otherwise VersionDev selects the demo host;
            // otherwise the default stays.
            string webadresse = "webapp.vendorhost.example";
            System.Configuration.Configuration config = Util.GetConfiguration();
            // Beta is tested first, so VersionDev is ignored whenever VersionBeta is true or beta
            // is forced.
            if (forcerbeta || (config != null && config.AppSettings.Settings["VersionBeta"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionBeta"].Value)))
            {
                webadresse = "webbeta.vendorhost.example";
                if (config != null && config.AppSettings.Settings["VersionProg"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionProg"].Value))
                {
                    webadresse = @"localhost";
                }
            }
            else if (config != null && config.AppSettings.Settings["VersionDev"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionDev"].Value))
            {
                webadresse = "webdemo.vendorhost.example";
            }
            return webadresse;
        }

        public static string GetUriApiWebAppAddress()
        {
            // Sans le réglage AdresseApiWebApp du fichier de configuration, l'adresse fixe.
            string uriStringAdresse = System.Configuration.ConfigurationManager.AppSettings["AdresseApiWebApp"] ?? "https://webapp.vendorhost.example/api/Rensatix/";
            // These flags come from the executable's configuration and override the
            // AdresseApiWebApp value. Beta takes precedence over dev, and VersionProg under beta
            // points to a local API over HTTPS on port 44300.
            System.Configuration.Configuration config = Util.GetConfiguration();
            if (config != null && config.AppSettings.Settings["VersionBeta"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionBeta"].Value))
            {
                uriStringAdresse = "https://webbeta.vendorhost.example/api/Rensatix/";
                if (config != null && config.AppSettings.Settings["VersionProg"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionProg"].Value))
                {
                    uriStringAdresse = @"https://localhost:44300/api/Rensatix/";
                }
            }
            else if (config != null && config.AppSettings.Settings["VersionDev"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionDev"].Value))
            {
                uriStringAdresse = "https://webdemo.vendorhost.example/api/Rensatix/";
            }
            return uriStringAdresse;
        }

        public static string GetFolderUpdate()
        {
            // Uses the same flags: Beta/ or Dev/, otherwise Cloud/; VersionProg plays no part
            // here.
            string folder = @"Cloud/";
            System.Configuration.Configuration config = Util.GetConfiguration();
            if (config != null && config.AppSettings.Settings["VersionBeta"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionBeta"].Value))
            {
                folder = @"Beta/";
            }
            else if (config != null && config.AppSettings.Settings["VersionDev"] != null && Convert.ToBoolean(config.AppSettings.Settings["VersionDev"].Value))
            {
                folder = @"Dev/";
            }
            return folder;
        }
        #endregion


    }

}
