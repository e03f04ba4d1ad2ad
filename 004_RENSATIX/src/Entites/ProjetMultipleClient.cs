/*
 * Keeps rows of projet_multiple_client, each linking a multiple project, a client and a
 * transaction, with the three ids together identifying one link. Insert calls GetProjetRelation
 * first to decide between INSERT and UPDATE. Every query runs through one static ConnexionMySQL
 * shared by the class, and reads close it with Fermer before returning.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    class ProjetMultipleClient
    {
        /// <summary>
        /// Read from column 0 and used together with IdClient and IdTransaction as the lookup and
        /// delete key.
        /// </summary>
        public int IdProjetMultiple { get; set; }
        public int IdClient { get; set; }
        public int IdTransaction { get; set; }

        /// <summary>
        /// Builds a link in memory only; nothing is written until Insert is called.
        /// </summary>
        public ProjetMultipleClient(int idProjetMultiple, int idClient, int idTransaction)
        {
            this.IdProjetMultiple = idProjetMultiple;
            this.IdClient = idClient;
            this.IdTransaction = idTransaction;
        }

        /// <summary>
        /// Insert un lien entre un projet multiple et un client dans la BD
        /// </summary>
        public void Insert()
        {
            // An INSERT runs only when no row holds this exact triple, so calling Insert twice for
            // the same link adds a single row.
            if (GetProjetRelation(this.IdProjetMultiple,this.IdClient,this.IdTransaction) == null)
            {
                connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = this.IdProjetMultiple;
                connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.IdTransaction;

                // Values are given by position, so the table's column order must be project,
                // client, transaction.
                connexion.Commande.CommandText = "INSERT INTO projet_multiple_client VALUES(@idProjet, @idClient, @idTransaction);";

                connexion.ExecuteNonQuery();
            }
            else
            {
                connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = this.IdProjetMultiple;
                connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
                connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.IdTransaction;

                // When the triple already exists, the row is matched on all three ids and set to
                // the same three values.
                connexion.Commande.CommandText = "UPDATE projet_multiple_client SET IdProjetMultiple = @idProjet, IdClient = @idClient, IdTransaction = @idTransaction WHERE IdProjetMultiple = @idProjet AND IdClient = @idClient AND IdTransaction = @idTransaction;";
                connexion.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Récupère un lien entre un client et un projet
        /// </summary>
        /// <param name="idProjetMultiple">l'id du projet multiple</param>
        /// <param name="idClient">l'id du client</param>
        /// <param name="idTransaction">l'id de la transaction</param>
        /// <returns>Le lien si il est trouvé</returns>
        public static ProjetMultipleClient GetProjetRelation(int idProjetMultiple, int idClient, int idTransaction)
        {
            connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idProjetMultiple;
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = idTransaction;

            // All three ids must match; a link with the same project and client but another
            // transaction counts as a different row.
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple_client WHERE idprojetmultiple = @idProjet AND idClient = @idclient AND idtransaction = @idTransaction";

            MySqlDataReader reader = connexion.ExecuteReader();
            // Stays null when no row matches, which is how Insert detects a missing link.
            ProjetMultipleClient linkRel = null;
            if (reader.Read()) //Code si le lien est déja dans la base de donnée
            {
                // Columns are read by position in the same order as the constructor's parameters.
                linkRel = new ProjetMultipleClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2));
            }
            connexion.Fermer();
            return linkRel;
        }

        /// <summary>
        /// Récupère la liste des liens clients à un projet
        /// </summary>
        /// <param name="idProjetMultiple">l'id du projet</param>
        /// <returns>Liste de l'ensemble des liens</returns>
        public static List<ProjetMultipleClient> GetListeClientsParProjetId(int idProjetMultiple)
        {
            connexion.Commande.Parameters.Add("@idProjet", MySqlDbType.Int32).Value = idProjetMultiple;

            // Returns every link of the project whatever the client or transaction; the list is
            // empty when there are none.
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple_client WHERE idprojetmultiple = @idProjet";

            MySqlDataReader reader = connexion.ExecuteReader();
            List<ProjetMultipleClient> linkRels = new List<ProjetMultipleClient>();

            while (reader.Read())
            {
                linkRels.Add(new ProjetMultipleClient(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2)));
            }
            // The connection is closed only after all rows are copied into the list.
            connexion.Fermer();
            return linkRels;
        }

        /// <summary>
        /// Supprime le lien
        /// </summary>
        public void Supprimer()
        {
            // Deletion keys on the whole triple, so only the link matching this object's three ids
            // is removed.
            connexion.Commande.Parameters.Add("@idProjetMultiple", MySqlDbType.Int32).Value = this.IdProjetMultiple;
            connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = this.IdClient;
            connexion.Commande.Parameters.Add("@idTransaction", MySqlDbType.Int32).Value = this.IdTransaction;

            connexion.Commande.CommandText = "DELETE from projet_multiple_client WHERE IdProjetMultiple = @idProjetMultiple AND IdClient = @idClient AND IdTransaction = @idTransaction;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Static, so Insert, the lookups and Supprimer all share this one connection object.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
    }
}
