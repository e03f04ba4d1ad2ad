/*
 * Maps rows of the projet_multiple table to ProjetMultiple objects and writes them back, with
 * every method running its SQL through one static ConnexionMySQL shared by the class. Reads set
 * the command text and parameters, pull rows through a MySqlDataReader, build objects from columns
 * 0 to 3 in table order, then call Fermer before returning. Saving first looks the record up by Id
 * to choose between UPDATE and INSERT. Deleting also detaches the transactions and client links
 * that point to the project.
 */
using MySqlConnector;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    class ProjetMultiple
    {
        /// <summary>
        /// Primary key read from column 0; when it matches no row, EnregistrerProjetMultiple
        /// inserts instead of updating.
        /// </summary>
        public int Id { get; set; }
        public string Numero { get; set; }
        public string Nom { get; set; }
        public int IdModele { get; set; }

        public ProjetMultiple() { }

        public ProjetMultiple(int id, string num, string nom, int idModele)
        {
            this.Id = id;
            this.Numero = num;
            this.Nom = nom;
            this.IdModele = idModele;
        }

        /// <summary>
        /// Récupère la liste des projets association présent dans la BD
        /// </summary>
        /// <returns>Une liste contenant des objets de type ProjetMultiple</returns>
        public static List<ProjetMultiple> GetListeProjetMultipleParNumero()
        {
            // Reads every row of projet_multiple with no filter or ordering; the result is an
            // empty list when the table has no rows.
            List<ProjetMultiple> LstProjetMultiple = new List<ProjetMultiple>();
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple";

            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                // Columns are read by position, so this relies on the table order Id, Num, Nom,
                // IdModele; a NULL in any of them makes the matching Get call throw.
                ProjetMultiple proMulti = new ProjetMultiple(reader.GetInt32(0),reader.GetString(1),reader.GetString(2),reader.GetInt32(3));
                LstProjetMultiple.Add(proMulti);
            }
            // Fermer is called only after every row has been copied into the list.
            connexion.Fermer();

            return LstProjetMultiple;
        }

        public static List<ProjetMultiple> GetListeProjetMultipleParNumeroEtNom(string filter)
        {
            List<ProjetMultiple> LstProjetMultiple = new List<ProjetMultiple>();
            // The same @filter value is compared against both columns, so a search text matches a
            // project by exact number or by exact name.
            connexion.Commande.Parameters.Add("@filter", MySqlDbType.VarChar);
            connexion.Commande.Parameters["@filter"].Value = filter;
            // Results come back sorted by name; with no match the list is empty.
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple WHERE Num = @filter OR Nom = @filter ORDER BY Nom";

            MySqlDataReader reader = connexion.ExecuteReader();
            while (reader.Read())
            {
                ProjetMultiple proMulti = new ProjetMultiple(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                LstProjetMultiple.Add(proMulti);
            }
            connexion.Fermer();

            return LstProjetMultiple;
        }

        /// <summary>
        /// Récupère un ProjetMultiple selon son id
        /// </summary>
        /// <param name="idProjet">L'id du projetMultiple</param>
        /// <returns>Le projetMultiple trouvé</returns>
        public static ProjetMultiple GetProjetMultipleParId(int idProjet)
        {
            // Parameters are cleared before @id is added, so the command carries only @id for this
            // lookup.
            connexion.Commande.Parameters.Clear();
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple WHERE Id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = idProjet;

            MySqlDataReader reader = connexion.ExecuteReader();
            // Only the first row is read; the connection is closed on both paths, and a null
            // result means no project has that Id, which EnregistrerProjetMultiple relies on.
            ProjetMultiple linkRel = null;
            if (reader.Read())//si le id entré en paramètre existe, on crée le projet
            {
                linkRel = new ProjetMultiple(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                connexion.Fermer();
                return linkRel;
            }
            connexion.Fermer();
            return null;
        }

        public static ProjetMultiple GetProjetMultipleParNum(string num)
        {
            connexion.Commande.Parameters.Clear();
            // Same lookup as by Id but on the Num column; if several rows share a number, the
            // first one returned is used.
            connexion.Commande.CommandText = "SELECT * FROM projet_multiple WHERE Num = @num";
            connexion.Commande.Parameters.Add("@num", MySqlDbType.VarChar);
            connexion.Commande.Parameters["@num"].Value = num;

            MySqlDataReader reader = connexion.ExecuteReader();
            ProjetMultiple linkRel = null;
            if (reader.Read())//si le numéro entré en paramètre existe, on crée le projet
            {
                linkRel = new ProjetMultiple(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetInt32(3));
                connexion.Fermer();
                return linkRel;
            }
            connexion.Fermer();
            return null;
        }

        

        /// <summary>
        /// Enregistre le ProjetMultiple passé en paramêtre dans la BD
        /// </summary>
        /// <param name="projetEnregistrer">le projetMultiple à enregistrer dans la BD</param>
        /// <returns>L'id du projet ajouté, -1 s'il a été mis à jour</returns>
        public static int EnregistrerProjetMultiple(ProjetMultiple projetEnregistrer)
        {
            // -1 is kept for the update path and only an insert replaces it with the generated
            // key. Example: saving an object whose Id 7 exists returns -1, while one whose Id
            // matches no row returns the new key, say 12.
            int id = -1;
            if (GetProjetMultipleParId(projetEnregistrer.Id) != null)
            {
                int idProjetMultiple = projetEnregistrer.Id;
                //le ProjetMultiple est déja dans la base de donnée, on le mets à jour.
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32);
                connexion.Commande.Parameters.Add("@num", MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@nom", MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@idModele", MySqlDbType.Int32);

                connexion.Commande.Parameters["@id"].Value = projetEnregistrer.Id;
                connexion.Commande.Parameters["@num"].Value = projetEnregistrer.Numero;
                connexion.Commande.Parameters["@nom"].Value = projetEnregistrer.Nom;
                connexion.Commande.Parameters["@idModele"].Value = projetEnregistrer.IdModele;

                // Rewrites all four columns of the row found by Id; id is set to its own value, so
                // the key does not change.
                connexion.Commande.CommandText = "UPDATE projet_multiple SET id=@id, num=@num, nom=@nom, idmodele=@idModele WHERE Id = @id;";
                connexion.ExecuteNonQuery();
            }
            else
            {
                //le projetMultiple n'est pas dans la base de donnée, on l'ajoute.
                connexion.Commande.Parameters.Add("@num", MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@nom", MySqlDbType.VarChar);
                connexion.Commande.Parameters.Add("@idModele", MySqlDbType.Int32);

                connexion.Commande.Parameters["@num"].Value = projetEnregistrer.Numero;
                connexion.Commande.Parameters["@nom"].Value = projetEnregistrer.Nom;
                connexion.Commande.Parameters["@idModele"].Value = projetEnregistrer.IdModele;

                // The first column receives null so the database assigns the key, which
                // LastInsertedId then reads; the other three values follow the table's column
                // order.
                connexion.Commande.CommandText = "INSERT INTO projet_multiple VALUES(null,@num,@nom,@idModele);";
                connexion.ExecuteNonQuery();

                id = (int)connexion.Commande.LastInsertedId;

            }
            return id;
        }

        /// <summary>
        /// Supprime le projetMultiple de la BD
        /// </summary>
        public void Supprimer()
        {
            // Three statements run in one command: the project row is removed, transactions
            // pointing to this Id get IdProjet and TypeProjet reset to 0, and its client links in
            // projet_multiple_client are deleted.
            connexion.Commande.CommandText = "delete from projet_multiple where id = " + this.Id + "; UPDATE transaction SET IdProjet=0,TypeProjet=0 WHERE IdProjet = " + this.Id + "; DELETE from projet_multiple_client WHERE IdProjetMultiple = " + this.Id + ";";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Static, so every method and instance of ProjetMultiple goes through this one connection
        /// object.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
    }
}
