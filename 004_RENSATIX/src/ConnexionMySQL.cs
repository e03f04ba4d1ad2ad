using Dapper;
using MySqlConnector;
using System;
using System.Data;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Connexion à la base de données Acomba
    /// Cette classe est dépreciée, il faut utiliser dapper, voir création
    /// </summary>
    public class ConnexionMySQL
    {
        /// <summary>
        /// Connexion à Acomba
        /// </summary>
        public MySqlConnection Connexion { get; set; }
        /// <summary>
        /// Commande pour connexion à Acomba
        /// </summary>
        public MySqlCommand Commande { get; set; }

        /// <summary>
        /// The command is bound to this one connection, with a 60-second command timeout.
        /// </summary>
        public ConnexionMySQL()
        {
            Host h = Util.GetHost();
            this.Connexion = new MySqlConnection(Util.GetConnectionString());

            Commande = new MySqlCommand();
            Commande.CommandTimeout = 60;
            Commande.Connection = Connexion;
        }

        // ouvrir la connexion SQL
        /// <summary>
        /// Ouverture de la connexion
        /// </summary>
        public void Ouvrir()
        {
            // Any state other than Open leads to Open(), so calling this twice in a row is
            // harmless.
            if (!(this.Connexion.State == System.Data.ConnectionState.Open))
            {
                this.Connexion.Open();
            }

        }
        // fermer la connexion SQL
        /// <summary>
        /// Fermeture de la connexion
        /// </summary>
        public void Fermer()
        {
            if (this.Connexion != null)
            {
                if (this.Connexion.State != System.Data.ConnectionState.Closed)
                {
                    try
                    {
                        this.Connexion.Close();
                    }
                    catch (System.NullReferenceException) { } // consume NULLRef: If this connection was unknowingly severed on the server side (SERVER_GONE_ERROR) but either its state hasn't been revised by the client driver or its IsValid/Open methods weren't used prior to Close()
                }
            }
        }

        /// <summary>
        /// Exécute la commande avec parameters,  ferme la connexion mariadb et enleve les paramètres de la commande
        /// </summary>
        public void ExecuteNonQuery()
        {
            // A MySqlException is shown in a message box and swallowed, so the caller cannot tell
            // that the command failed. Parameters are then cleared and the connection closed, so
            // the next use starts clean.
            this.Ouvrir();
            try
            {
                Commande.ExecuteNonQuery();
            }
            catch (MySqlException ex)
            {
                MessageBox.Show(ex.Message);
            }


            if (Commande.Parameters.Count > 0)
            {
                Commande.Parameters.Clear();
            }

            this.Fermer();

        }

        /// <summary>
        /// Exécute la commande avec parameters et retourne le lecteur de données
        /// </summary>
        /// <returns></returns>
        public MySqlDataReader ExecuteReader()
        {
            // Shares Connexion.token with Connexion's getters, so these calls and those accessors
            // wait up to 15 seconds for each other.
            if (RENSATIX.Connexion.token == null) RENSATIX.Connexion.token = new object();
            
            if (System.Threading.Monitor.TryEnter(RENSATIX.Connexion.token, new TimeSpan(0, 0, 15)))
            {
                try
                {
                    // Stays null when the query throws a MySqlException, so the caller must check
                    // for null. On success the connection is left open for the reader, and closing
                    // it is up to the caller.
                    MySqlDataReader dr = null;
                    this.Ouvrir();
                    try
                    {
                        dr = Commande.ExecuteReader();
                    }
                    catch (MySqlException ex)
                    {
                        MessageBox.Show(ex.Message);

                    }

                    // Parameters are cleared while the reader may still be open, so the same
                    // command can be reused later (see ViderParametres).
                    if (Commande.Parameters.Count > 0)
                    {
                        Commande.Parameters.Clear();
                    }

                    return dr;
                }
                finally
                {
                    System.Threading.Monitor.Exit(RENSATIX.Connexion.token);
                }
            }
            else
            {
                string deadLock = AppDomain.CurrentDomain.BaseDirectory + @"params\deadlock.log";
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(deadLock, true))
                {
                    file.WriteLine(Environment.NewLine);
                    file.WriteLine(@"ConnexionMySQL ------------ " + DateTime.Now.ToString() + " ------------" + (Auth.Usager != null ? Auth.Usager.NomUsager : string.Empty) + "--------------------------------------------------");
                    // Unlike the Connexion log entry, this one also records the SQL text that was
                    // waiting for the lock.
                    file.WriteLine(Commande.CommandText);
                    file.Flush();
                    file.Close();
                }
                // Callers receive null both here and when the query fails, so the two cases cannot
                // be told apart.
                return null;
            }
        }

        /// <summary>
        /// Pour corriger : System.argumentException Une commande avec des paramètres ne peut pas être exécutée lorsqu'un lecteur de données est ouvert.
        /// Vide les paramètres de la commande.
        /// </summary>
        public void ViderParametres()
        {
            if (Commande.Parameters.Count > 0)
            {
                Commande.Parameters.Clear();
            }
        }
    }
}
