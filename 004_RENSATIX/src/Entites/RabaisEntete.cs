/*
 * Loads and saves rows of the rabaisentete table, each holding an id, a client and a modele
 * number. The read methods and EnregistrerRabaisEntete share one static ConnexionMySQL and reuse
 * its Commande: each sets CommandText, binds parameters, runs the query and calls Fermer. Rows are
 * mapped by column position, so the table must list id, client, modele in that order.
 * EnregistrerRabaisEntete looks the id up first, then updates that row or inserts a new one.
 * UpdateNumClient instead opens its own Connexion, which can point at another database or address.
 */
using System;
using System.Collections.Generic;
using System.Data;
using MySqlConnector;
using System.Text;

namespace RENSATIX.Entites
{
    public class RabaisEntete
    {
        /// <summary>
        /// Shared by every static method here, so CommandText and parameters left by one call stay
        /// on the command until the next call clears or replaces them.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public int Id { get; set; }
        public string Client { get; set; }
        public int Modele { get; set; }

        /// <summary>
        /// Argument order matches the column order the readers use: 0 id, 1 client, 2 modele.
        /// </summary>
        public RabaisEntete(int id, string client, int modele)
        {
            this.Id = id;
            this.Client = client;
            this.Modele = modele;
        }

        public RabaisEntete()
        {
        }

        /// <summary>
        /// Returns every row sorted by client; an empty table gives an empty list, not null.
        /// </summary>
        public static List<RabaisEntete> GetListeRabaisTous()
        {

            List<RabaisEntete> retour = new List<RabaisEntete>();
            connexion.Commande.CommandText = "SELECT * FROM rabaisentete order by Client";
            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                RabaisEntete rabaisentete = new RabaisEntete(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                retour.Add(rabaisentete);
            }
            connexion.Fermer();

            return retour;
        }

        /// <summary>
        /// Same mapping as GetListeRabaisTous, but keeps only rows whose Modele is not 0.
        /// </summary>
        public static List<RabaisEntete> GetListeRabaisModele()
        {

            List<RabaisEntete> retour = new List<RabaisEntete>();
            connexion.Commande.CommandText = "SELECT * FROM rabaisentete where Modele<>0 order by Client";
            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                RabaisEntete rabaisentete = new RabaisEntete(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                retour.Add(rabaisentete);
            }
            connexion.Fermer();

            return retour;
        }

        public static RabaisEntete GetRabaisEnteteParId(int id)
        {
            // Clears first because the shared command may still carry parameters from an earlier
            // call, and adding @id twice would clash.
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM rabaisentete WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlDataReader reader = connexion.ExecuteReader();
            RabaisEntete resultat = null;
            // Only the first matching row is read; Fermer runs on both the found and the not-found
            // path before returning.
            if (reader.Read())
            {
                resultat = new RabaisEntete(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                connexion.Fermer();
                return resultat;
            }
            connexion.Fermer();
            return null;
        }

        public static RabaisEntete GetRabaisEnteteParClient(string client)
        {
            // Same pattern as GetRabaisEnteteParId; if several rows share the client, only the
            // first one returned is used.
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM rabaisentete WHERE client = @client";
            connexion.Commande.Parameters.Add("@client", MySqlDbType.String);
            connexion.Commande.Parameters["@client"].Value = client;
            MySqlDataReader reader = connexion.ExecuteReader();
            RabaisEntete resultat = null;
            if (reader.Read())
            {
                resultat = new RabaisEntete(reader.GetInt32(0), reader.GetString(1), reader.GetInt32(2));
                connexion.Fermer();
                return resultat;
            }
            connexion.Fermer();
            return null;
        }

        /// <summary>
        /// Méthode pour sauvegarder une entrée dans la base de donnée 
        /// </summary>
        /// <param name="rabE"></param>
        public static void EnregistrerRabaisEntete(RabaisEntete rabE)
        {
            //Le rabE est trouve?
            if (GetRabaisEnteteParId(rabE.Id) != null)
            {
                int id = GetRabaisEnteteParId(rabE.Id).Id;
                // Update branch: the id already exists, so all three columns are bound and the row
                // whose Id equals rabE.Id is rewritten; the id keeps its value.
                connexion.Commande.Parameters.Clear();
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@client", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@modele", MySqlDbType.Int32);
                connexion.Commande.Parameters["@id"].Value = rabE.Id;
                connexion.Commande.Parameters["@client"].Value = rabE.Client;
                connexion.Commande.Parameters["@modele"].Value = rabE.Modele;

                connexion.Commande.CommandText = "UPDATE rabaisentete SET id=@id,client=@client,modele=@modele  WHERE Id = @id;";
                connexion.ExecuteNonQuery();
            }
            //Sinon l'ajouter.
            else
            {
                connexion.Commande.Parameters.Add("@client", MySqlDbType.String);
                connexion.Commande.Parameters.Add("@modele", MySqlDbType.Int32);
                connexion.Commande.Parameters["@client"].Value = rabE.Client;
                connexion.Commande.Parameters["@modele"].Value = rabE.Modele;

                // Passes null for the first column and leaves that column's value to the database;
                // rabE.Id is not changed here.
                connexion.Commande.CommandText = "INSERT INTO rabaisentete VALUES(null,@client,@modele);";

                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Renames a client on every matching row. LIKE makes % and _ in vieux act as wildcards, so
        /// vieux "12%" renames every client starting with 12, while plain text matches exactly.
        /// </summary>
        public static void UpdateNumClient(string vieux, string nouveau, string database = null, string address = null)
        {
            using (var connexion = new Connexion(database: database, address: address))
            {
                var commands = connexion.MySqlCommande;

                commands.Parameters.Add("@vieux", MySqlDbType.String).Value = vieux;
                commands.Parameters.Add("@nouveau", MySqlDbType.String).Value = nouveau;
                commands.CommandText = "update rabaisentete set client = @nouveau where client like @vieux;";

                // This Connexion is opened and closed around the single statement, and its
                // parameters are cleared before it is disposed.
                commands.Connection.Open();
                commands.ExecuteNonQuery();
                commands.Connection.Close();
                commands.Parameters.Clear();
            }
        }
    }
}
