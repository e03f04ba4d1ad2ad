/*
 * Wraps two MySqlCommand objects, each with its own MySqlConnection: a main one from
 * Util.GetConnectionString and a local-infile one from Util.GetConnectionStringLocalInfile. Both
 * getter properties read their field under the static token monitor, which
 * ConnexionMySQL.ExecuteReader also uses. If that lock cannot be taken within 15 seconds, the
 * getters log the wait to params\deadlock.log and return a new, unopened command in place of the
 * shared one. Ouvrir and Fermer act only on the main command's connection. Dispose releases both
 * connections and their commands.
 */
using MySqlConnector;
using System;

namespace RENSATIX
{
    /// <summary>
    /// Connexion à MYSQL
    /// </summary>
    public partial class Connexion : IDisposable
    {
        private MySqlCommand mySqlCommande;
        private MySqlCommand mySqlCommandeLocalInfile;
        /// <summary>
        /// Static lock object shared by every Connexion instance and by
        /// ConnexionMySQL.ExecuteReader, so a long hold in one blocks the others.
        /// </summary>
        public static object token;

        // propriété read
        public MySqlCommand MySqlCommande
        {
            get 
            {
                // Created lazily on first use when no code has set it yet.
                if (token == null) token = new object();

                // Waits up to 15 seconds; the lock is held only while the field is read and is
                // released in finally.
                if (System.Threading.Monitor.TryEnter(token, new TimeSpan(0, 0, 15)))
                {
                    try
                    {
                        return mySqlCommande;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(token);
                    }
                }
                else
                {
                    // The path is relative to the application folder, and the file is opened in
                    // append mode so earlier entries are kept.
                    string deadLock = AppDomain.CurrentDomain.BaseDirectory + @"params\deadlock.log";
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(deadLock, true))
                    {
                        file.WriteLine(Environment.NewLine);
                        file.WriteLine(@"Connexion ------------ " + DateTime.Now.ToString() + " ------------" + (Auth.Usager != null ? Auth.Usager.NomUsager : string.Empty) + "--------------------------------------------------");
                        file.Flush();
                        file.Close();
                    }
                    // On timeout the caller gets a command whose fresh connection is not yet open,
                    // so it must open that connection itself.
                    return new MySqlCommand()
                    {
                        Connection = new MySqlConnection(Util.GetConnectionString())
                    };
                }

            } 
        }

        // propriété read
        public MySqlCommand MySqlCommandeLocalInfile
        {
            get 
            {
                if (token == null) token = new object();

                // Same 15-second wait as MySqlCommande, on the same token.
                if (System.Threading.Monitor.TryEnter(token, new TimeSpan(0, 0, 15)))
                {
                    try
                    {
                        return mySqlCommandeLocalInfile;
                    }
                    finally
                    {
                        System.Threading.Monitor.Exit(token);
                    }
                }
                else
                {
                    string deadLock = AppDomain.CurrentDomain.BaseDirectory + @"params\deadlock.log";
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(deadLock, true))
                    {
                        file.WriteLine(Environment.NewLine);
                        file.WriteLine(@"Connexion ------------ " + DateTime.Now.ToString() + " ------------" + (Auth.Usager != null ? Auth.Usager.NomUsager : string.Empty) + "--------------------------------------------------");
                        file.Flush();
                        file.Close();
                    }
                    // Timeout fallback: a new command built from the local-infile connection
                    // string.
                    return new MySqlCommand()
                    {
                        Connection = new MySqlConnection(Util.GetConnectionStringLocalInfile())
                    };
                }

            } 
        }

        /// <summary>
        /// Gets the SQL database name.
        /// </summary>
        /// <value>
        /// The database.
        /// </value>
        public string Database { get { return mySqlCommande.Connection.Database; } }

        // créer la connexion
        public Connexion(bool pooling = true, bool isUtilisateurProgramme = false, bool initialiserTransactionMySql = false, bool isCompta = false, bool ReadDB = false, bool readUncommited = false, bool usineAlertesActive = false, bool mustBeConnected = false, bool isReadOnly = false, bool getActualClientDB = false, bool bExclusionDeLecture = false)
        {

            Host h = Util.GetHost();
            // The main command's connection honours the pooling flag; the local-infile connection
            // is always built with default settings.
            mySqlCommande = new MySqlCommand();
            mySqlCommande.Connection = new MySqlConnection(Util.GetConnectionString(null, pooling));
            mySqlCommandeLocalInfile = new MySqlCommand();
            mySqlCommandeLocalInfile.Connection = new MySqlConnection(Util.GetConnectionStringLocalInfile());

        }

        // créer la connexion avec d'autre paramètre
        public Connexion(string database, string address = null, bool pooling = true, int port = 0, string user = null, string password = null, bool isReadOnly = false, bool mustBeConnected = false)
        {
            Host h = Util.GetHost();
            mySqlCommande = new MySqlCommand();
            // Starts from the standard connection string for the given database and address, then
            // overrides individual parts.
            MySqlConnectionStringBuilder csb = new MySqlConnectionStringBuilder(Util.GetConnectionString(database, pooling, address));
            // Port 0 keeps the port from the base string; for example, 3307 replaces it with 3307.
            if (port != 0) csb.Port = (uint)port;
            // A null user or password keeps the value from the base string.
            if (user != null) csb.UserID = user;
            if (password != null) csb.Password = password;
            mySqlCommande.Connection = new MySqlConnection(csb.ConnectionString);
        }

        // ouvrir / fermer la connexion de la commande principale
        public void Ouvrir() { if (mySqlCommande.Connection.State != System.Data.ConnectionState.Open) mySqlCommande.Connection.Open(); }
        /// <summary>
        /// Closes without checking state; on an already closed connection this has no effect.
        /// </summary>
        public void Fermer() { mySqlCommande.Connection.Close(); }

        #region IDisposable Support
        /// <summary>
        /// Guards against running the disposal twice.
        /// </summary>
        private bool disposedValue = false; // Pour détecter les appels redondants
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    // supprimer l'état managé (objets managés).
                    if (mySqlCommande != null) { mySqlCommande.Connection?.Dispose(); mySqlCommande.Dispose(); mySqlCommande = null; ; }
                    // Connections built with the second constructor never get a local-infile
                    // command, so this field can be null here.
                    if (mySqlCommandeLocalInfile != null) { mySqlCommandeLocalInfile.Connection?.Dispose(); mySqlCommandeLocalInfile.Dispose(); mySqlCommandeLocalInfile = null; ; }
                }
                // Set even when disposing is false, so a later call does nothing.
                disposedValue = true;
            }
        }

        #endregion
        /// <summary>
        /// Enleve du pool de connexions SQL
        /// </summary>
        public void Dispose()
        {
            // After this the command fields are null, so Database, Ouvrir and Fermer would throw
            // NullReferenceException.
            Dispose(true);
        }
    }
}
