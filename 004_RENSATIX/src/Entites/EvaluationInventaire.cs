/*
 * Stores one inventory valuation per date and branch in the evaluationinventaire table, and reads
 * valuations back from it. Every method goes through the single static connexion, setting its
 * CommandText and parameters before it runs. Because that object is shared, calls here run one
 * after another on the same command. Enregistrer uses Existe(date, idSuccursale) to choose between
 * inserting a new row and updating the existing one, and in both cases it reads the row's id back
 * into this instance. The Get methods build an instance from the row's columns in table order, or
 * return null when no row matches.
 */
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    class EvaluationInventaire
    {
        /// <summary>
        /// This field is static, so every EvaluationInventaire and every static method in this
        /// class share the same command object and parameter collection.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        public int id { get; set; }
        public DateTime date { get; set; }
        public int idUsager { get; set; }
        public float valeurTotale { get; set; }
        public int idSuccursale { get; set; }


        /// <summary>
        /// The id stays 0 until Enregistrer reads a stored id back, and the date is year 1, January
        /// 1 (DateTime.MinValue).
        /// </summary>
        public EvaluationInventaire()
        {
            id = 0;
            date = new DateTime(1, 1, 1);
            idUsager = 0;
            valeurTotale = 0f;
            idSuccursale = 0;
        }

        public EvaluationInventaire(int id, DateTime date, int idUsager,float valeurTotale,int idSuccursale)
        {
            this.id = id;
            this.date = date;
            this.idUsager = idUsager;
            this.valeurTotale = valeurTotale;
            this.idSuccursale= idSuccursale;
        }


        /// <summary>
        /// Saves by date and idSuccursale, not by id. If a row already exists for that day and
        /// branch, its values are overwritten with this instance's values; otherwise a new row is
        /// inserted. With idSuccursale 0, Existe matches any branch on that date, so the update
        /// path is taken whenever any row exists for the date.
        /// </summary>
        public void Enregistrer()
        {
            if (!Existe(date,idSuccursale))
            {
                // The first column receives null, and the stored id is then fetched by the SELECT
                // that follows. The other values are given by position, so they must follow the
                // table's column order.
                connexion.Commande.CommandText = "INSERT INTO evaluationinventaire VALUES (null,@date,@idUsager,@valeurTotale,@idSuccursale);";
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                connexion.Commande.Parameters.Add("@valeurTotale", MySqlDbType.Int32).Value = valeurTotale;
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                connexion.ExecuteNonQuery();
                // This lookup filters on date and branch, so the id read back is this branch's row.
                connexion.Commande.CommandText = "SELECT id FROM evaluationinventaire WHERE date = @date and idSuccursale=@idSuccursale";
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                MySqlDataReader reader = connexion.ExecuteReader();
                // If no row is read, id keeps whatever value it had before.
                if (reader.Read())
                {
                    this.id = reader.GetInt32(0);
                }
                connexion.Fermer();

            }
            else
            {
                // The existing row's id is looked up first because the UPDATE below targets the
                // row by id, not by date and branch.
                connexion.Commande.CommandText = "SELECT id FROM evaluationinventaire WHERE date = @date and idSuccursale=@idSuccursale";
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                MySqlDataReader reader = connexion.ExecuteReader();
                if (reader.Read())
                {
                    this.id = reader.GetInt32(0);
                }
                connexion.Fermer();

                // date and idSuccursale are written back with the same values they were matched
                // on, so only idUsager and ValeurTotale actually change.
                connexion.Commande.CommandText = "UPDATE evaluationinventaire SET date=@date,idUsager=@idUsager,ValeurTotale=@valeurTotale,idSuccursale=@idSuccursale where id=@id;";
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
                connexion.Commande.Parameters.Add("@valeurTotale", MySqlDbType.Int32).Value = valeurTotale;
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
                connexion.ExecuteNonQuery();

            }

        }

        /// <summary>
        /// Returns true as soon as one row with this id is read, and calls Fermer on both paths
        /// before returning.
        /// </summary>
        public static bool Existe(int id)
        {
            connexion.Commande.CommandText = "SELECT id FROM evaluationinventaire WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read()) { connexion.Fermer(); return true; }
            connexion.Fermer();
            return false;
        }

        public static bool Existe(DateTime date, int idSuccursale)
        {
            // idSuccursale 0 drops the branch filter, so the check succeeds when any branch has a
            // valuation on that date. Example: if date D has a row only for branch 3, then (D, 0)
            // and (D, 3) give true, but (D, 5) gives false.
            if (idSuccursale == 0)
            {
                connexion.Commande.CommandText = "SELECT id FROM evaluationinventaire WHERE date = @date";
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            }
            else
            {
                connexion.Commande.CommandText = "SELECT id FROM evaluationinventaire WHERE date = @date and idSuccursale=@idSuccursale";
                connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
                connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
            }
            MySqlDataReader reader = connexion.ExecuteReader();
            if (reader.Read()) { connexion.Fermer(); return true; }
            connexion.Fermer();
            return false;
        }

        /// <summary>
        /// Columns are read by position 0 to 4 as id, date, idUsager, valeurTotale and
        /// idSuccursale, matching the five-argument constructor. Returns null when the id is not
        /// found.
        /// </summary>
        public static EvaluationInventaire GetEvaluationInventaire(int id)
        {
            connexion.Commande.CommandText = "SELECT * FROM evaluationinventaire WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            MySqlDataReader reader = connexion.ExecuteReader();
            EvaluationInventaire evaluationInventaire = null;
            if (reader.Read())
            {
                evaluationInventaire = new EvaluationInventaire(reader.GetInt32(0),
                    reader.GetDateTime(1), reader.GetInt32(2), reader.GetFloat(3), reader.GetInt32(4));
            }
            connexion.Fermer();
            return evaluationInventaire;
        }



        /// <summary>
        /// Unlike Existe, this method gives branch 0 no special meaning, so (date, 0) only matches
        /// rows stored with idSuccursale 0. If several rows match, only the first one read is
        /// returned.
        /// </summary>
        public static EvaluationInventaire GetEvaluationInventaireParDate(DateTime date, int idSuccursale)
        {
            connexion.Commande.CommandText = "SELECT * FROM evaluationinventaire WHERE date = @date and idSuccursale=@idSuccursale";
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            connexion.Commande.Parameters.Add("@idSuccursale", MySqlDbType.Int32).Value = idSuccursale;
            MySqlDataReader reader = connexion.ExecuteReader();
            EvaluationInventaire evaluationInventaire = null;
            if (reader.Read())
            {
                evaluationInventaire = new EvaluationInventaire(reader.GetInt32(0),
                    reader.GetDateTime(1), reader.GetInt32(2), reader.GetFloat(3),reader.GetInt32(4));
            }
            connexion.Fermer();
            return evaluationInventaire;
        }
    }
}
