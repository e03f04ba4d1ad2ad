/*
 * Maps rows of the equipes table, where each row links a team id to one seller and that seller's
 * participation, so one team spans several rows keyed by the pair (id, idVendeur). Every method
 * uses one static connection object: it sets the command text, adds its parameters to the shared
 * command, runs it, then calls Fermer. Enregistrer picks between update and insert by first
 * calling Existe. The two list methods read the same rows filtered by seller or by team, and the
 * sum query totals participation per team.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public class Equipe
    {
        /// <summary>
        /// Used by every method and every instance; each query reuses its Commande rather than
        /// building a new command.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();
        public int Id { get; set; }
        public int IdVendeur { get; set; }
        /// <summary>
        /// This seller's share of the team; GetparticipationPourUneEquipe adds these shares up per
        /// team id.
        /// </summary>
        public double Participation { get; set; }

        public Equipe()
        {

        }

        public Equipe(int id, int idVendeur, double participation)
        {
            Id = id;
            IdVendeur = idVendeur;
            Participation = participation;
        }

        /// <summary>
        /// Matches on both id and idVendeur, so a team that exists only for other sellers gives
        /// false; true as soon as one row is read.
        /// </summary>
        public static bool Existe(int leId, int idVendeur)
        {
            connexion.Commande.CommandText = "SELECT id FROM equipes WHERE id=@id and idvendeur = @idVendeur";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = leId;
            connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            MySqlDataReader reader = connexion.ExecuteReader();
            bool existe = false;
            if (reader.Read())
            {
                existe = true;
            }
            connexion.Fermer();

            return existe;
        }

        /// <summary>
        /// Column indexes assume the table order id, idVendeur, participation; a seller in no team
        /// gives an empty list.
        /// </summary>
        public static List<Equipe> getListeEquipesParVendeur(int idVendeur)
        {
            connexion.Commande.CommandText = "SELECT * FROM equipes where idVendeur=@idVendeur;";
            connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
            MySqlDataReader reader = connexion.ExecuteReader();
            List<Equipe> equipes = new List<Equipe>();
            while (reader.Read())
            {
                equipes.Add(new Equipe(reader.GetInt32(0), reader.GetInt32(1), reader.GetDouble(2)));
            }

            connexion.Fermer();

            return equipes;
        }

        public void Nouveau()
        {
            try
            {
                // The INSERT has no column list, so it relies on the table having exactly these
                // three columns in this order.
                connexion.Commande.CommandText = "INSERT INTO equipes VALUES (@id, @idVendeur, @Participation);";
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeur;
                connexion.Commande.Parameters.Add("@Participation", MySqlDbType.Double).Value = Participation;
                connexion.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                connexion.Fermer();
                // Fermer runs before rethrowing so the connection is not left open; callers
                // receive a plain Exception carrying only the original message.
                throw new Exception(ex.Message);
            }
            connexion.Fermer();
        }

        public static void Supprimer(int id, int idVendeur)
        {
            try
            {
                connexion.Commande.CommandText = "DELETE FROM equipes WHERE id=@id AND idVendeur=@idVendeur;";
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = idVendeur;
                connexion.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                connexion.Fermer();
                // Same close-then-rethrow handling as Nouveau; deleting a pair that does not exist
                // simply affects no rows.
                throw new Exception(ex.Message);
            }
            connexion.Fermer();
        }

        public void Enregistrer()
        {
            // Existe runs its own query and calls Fermer before this branch reuses the shared
            // command.
            if (Existe(Id, IdVendeur))
            {
                try
                {
                    // idVendeur appears in SET and WHERE with the same value, so only
                    // Participation actually changes for the matched row.
                    connexion.Commande.CommandText = "UPDATE equipes SET idVendeur=@idVendeur,Participation=@Participation WHERE id=@id AND idVendeur=@idVendeur;";
                    connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = Id;
                    connexion.Commande.Parameters.Add("@idVendeur", MySqlDbType.Int32).Value = IdVendeur;
                    connexion.Commande.Parameters.Add("@Participation", MySqlDbType.Double).Value = Participation;
                    connexion.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    connexion.Fermer();
                    throw new Exception(ex.Message);
                }
                connexion.Fermer();
            }
            else
            {
                Nouveau();
            }
        }

        /// <summary>
        /// Reads like getListeEquipesParVendeur but filters by team id, giving one Equipe per
        /// member seller.
        /// </summary>
        public static List<Equipe> getListeDesmembres(int idEquipe)
        {
            connexion.Commande.CommandText = "SELECT * FROM equipes WHERE id=@idEquipe";
            connexion.Commande.Parameters.Add("@idEquipe", MySqlDbType.Int32).Value = idEquipe;
            MySqlDataReader reader = connexion.ExecuteReader();

            List<Equipe> equipes = new List<Equipe>();

            while (reader.Read())
            {

                equipes.Add(new Equipe(reader.GetInt32(0), reader.GetInt32(1), reader.GetDouble(2)));
            }

            connexion.Fermer();

            return equipes;
        }

        public static double GetparticipationPourUneEquipe(int idEquipe)
        {
            connexion.Commande.CommandText = "select sum(participation) from equipes where id = @idEquipe;";
            connexion.Commande.Parameters.Add("@idEquipe", MySqlDbType.Int32).Value = idEquipe;
            connexion.Ouvrir();
            MySqlDataReader reader = connexion.ExecuteReader();
            double participation = 0;
            // SUM yields NULL when the team has no rows, hence the IsDBNull check and the 0
            // default; members with 0.4 and 0.35 give 0.75.
            if (reader.Read() && reader.IsDBNull(0) == false) participation = reader.GetDouble(0);


            connexion.Fermer();

            return participation;
        }

    }
}
