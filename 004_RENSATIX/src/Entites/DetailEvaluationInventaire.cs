/*
 * Represents one line of an inventory evaluation: a stock and product pair with a quantity and an
 * average cost, together with the calls that read and write the detail_evaluationinventaire table.
 * Every query except the purge goes through one static ConnexionMySQL. That connection's Commande
 * gets its text and parameters right before each execution, and Fermer is called once the result
 * has been read. Enregistrer asks Existe first. Existe looks the row up by stock and evaluation
 * and copies its id into this object, which is why the UPDATE branch then targets that row. epurer
 * resolves an evaluation from a date and cetteSuccursale and deletes all its detail rows through a
 * separate Connexion.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// The parameterless constructor sets every value to zero. The six-argument constructor takes
    /// its values in the table's column order (id, evaluation, stock, product, quantity, cost), and
    /// the readers below rely on that order when they build objects from column indexes.
    /// </summary>
    class DetailEvaluationInventaire
    {
        public int id { get; set; }
        public int idEvaluationInventaire { get; set; }
        public int idStock { get; set; }
        public int idProduit { get; set; }
        public float qteEnMain { get; set; }
        public float coutMoyen { get; set; }
        public DetailEvaluationInventaire()
        {
            id = 0;
            idEvaluationInventaire = 0;
            idStock = 0;
            idProduit = 0;
            qteEnMain = 0;
            coutMoyen = 0;
        }

        public DetailEvaluationInventaire(int id, int idEvaluationInventaire, int idStock, int idProduit, float qteEnMain, float coutMoyen)
        {
            this.id = id;
            this.idEvaluationInventaire = idEvaluationInventaire;
            this.idStock = idStock;
            this.idProduit = idProduit;
            this.qteEnMain = qteEnMain;
            this.coutMoyen = coutMoyen;
        }
        #region ACCÈS BD  
        //CRUD
        //Créer 
        public void Enregistrer()
        {
            // Existe decides the branch, and when a row matches it also sets id to that row's id.
            // So a fresh object whose id is still 0 updates the existing row for the same stock
            // and evaluation instead of inserting a second row for that pair.
            if (!Existe(idStock, idEvaluationInventaire))
            {


                // Values are positional and null is passed for the id column, so the table's
                // columns must stay in the order id, evaluation, stock, product, quantity, cost.
                // The id is not read back after the insert, so this object keeps the id it already
                // had.
                connexion.Commande.CommandText = @"INSERT INTO detail_evaluationinventaire VALUES (null," +
                                               "@idEvaluationInventaire," +
                                               "@idStock," +
                                               "@idProduit," +
                                               "@qteEnMain," +
                                               "@coutMoyen);";
                connexion.Commande.Parameters.Add("@idEvaluationInventaire", MySqlConnector.MySqlDbType.Int32).Value = idEvaluationInventaire;
                connexion.Commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = idStock;
                connexion.Commande.Parameters.Add("@idProduit", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                connexion.Commande.Parameters.Add("@qteEnMain", MySqlConnector.MySqlDbType.Float).Value = qteEnMain;
                connexion.Commande.Parameters.Add("@coutMoyen", MySqlConnector.MySqlDbType.Float).Value = coutMoyen;
                connexion.ExecuteNonQuery();
            }
            else
            {

                // The WHERE clause uses id, which Existe has just filled from the matching row.
                // Every other column, including idStock and idEvaluationInventaire, is rewritten
                // with this object's current values.
                connexion.Commande.CommandText = @"UPDATE detail_evaluationinventaire SET idEvaluationInventaire=@idEvaluationInventaire," +
                                                "idStock=@idStock," +
                                                "idProduit=@idProduit," +
                                                "qteEnMain=@qteEnMain," +
                                                "coutMoyen=@coutMoyen" +
                                                " where id=@id;";
                connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
                connexion.Commande.Parameters.Add("@idEvaluationInventaire", MySqlConnector.MySqlDbType.Int32).Value = idEvaluationInventaire;
                connexion.Commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = idStock;
                connexion.Commande.Parameters.Add("@idProduit", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                connexion.Commande.Parameters.Add("@qteEnMain", MySqlConnector.MySqlDbType.Float).Value = qteEnMain;
                connexion.Commande.Parameters.Add("@coutMoyen", MySqlConnector.MySqlDbType.Float).Value = coutMoyen;
                connexion.ExecuteNonQuery();
            }
        }

        //valider existence
        public bool Existe(int idStock, int idEvaluationInventaire)
        {
            // Returns true on the first matching row and, as a side effect, overwrites this
            // object's id with that row's id. If several rows match the same stock and evaluation,
            // only the first one read is used.
            connexion.Commande.CommandText = "SELECT id FROM detail_evaluationinventaire WHERE idStock = @idStock and idEvaluationInventaire=@idEvaluationInventaire";
            connexion.Commande.Parameters.Add("@idStock", MySqlConnector.MySqlDbType.Int32).Value = idStock;
            connexion.Commande.Parameters.Add("@idEvaluationInventaire", MySqlConnector.MySqlDbType.Int32).Value = idEvaluationInventaire;
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            if (dr.Read())
            {
                id = dr.GetInt32(0);
                connexion.Fermer();
                return true;
            }
            else
            {
                connexion.Fermer();
                return false;
            }
        }
        //Lire
        public static DetailEvaluationInventaire GetDetailEvaluationInventaire(int id)
        {
            connexion.Commande.CommandText = "SELECT * FROM detail_evaluationinventaire WHERE id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = id;
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            // Stays null when no row has this id, so callers must check the result before using
            // it.
            DetailEvaluationInventaire dtlEvalInv = null;
            if (dr.Read())
            {
                // GetInt32 and GetFloat read by position, so columns 0 to 5 must be id,
                // idEvaluationInventaire, idStock, idProduit, qteEnMain and coutMoyen.
                dtlEvalInv = new DetailEvaluationInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5));
            }
            connexion.Fermer();
            return dtlEvalInv;
        }
        //Lire
        public static List<DetailEvaluationInventaire> GetListeDetailEvaluationInventaireParIdEval(int idEvaluationInventaire)
        {
            // Rows come back sorted by product, then by stock. An evaluation id with no details
            // gives an empty list, never null.
            connexion.Commande.CommandText = "SELECT * FROM detail_evaluationinventaire WHERE idEvaluationInventaire = @idEvaluationInventaire order by idproduit,idstock";
            connexion.Commande.Parameters.Add("@idEvaluationInventaire", MySqlConnector.MySqlDbType.Int32).Value = idEvaluationInventaire;
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailEvaluationInventaire> liste = new List<DetailEvaluationInventaire>();
            while (dr.Read())
            {
                liste.Add(new DetailEvaluationInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)));
            }
            connexion.Fermer();
            return liste;
        }
        //Lire
        public static List<DetailEvaluationInventaire> GetListeDetailEvaluationInventaireParDate(DateTime date)
        {
            // SELECT * over the join puts the detail columns first, so indexes 0 to 5 still map to
            // the detail fields and the evaluation columns after them are ignored. The unqualified
            // date column has to resolve to exactly one side of the join. No filter on
            // cetteSuccursale is applied here, so details of every evaluation on that date are
            // returned.
            connexion.Commande.CommandText = "SELECT * FROM detail_evaluationinventaire join evaluationinventaire e on e.id = idevaluationinventaire WHERE date = @date order by idproduit,idstock";
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date;
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            List<DetailEvaluationInventaire> liste = new List<DetailEvaluationInventaire>();
            while (dr.Read())
            {
                liste.Add(new DetailEvaluationInventaire(dr.GetInt32(0), dr.GetInt32(1), dr.GetInt32(2), dr.GetInt32(3), dr.GetFloat(4), dr.GetFloat(5)));
            }
            connexion.Fermer();
            return liste;
        }



        /// <summary>
        /// Returns false without touching the table when no evaluation exists for the date and
        /// cetteSuccursale. Otherwise it deletes every detail row of that evaluation and returns
        /// true, even when there was nothing to delete.
        /// </summary>
        public static bool epurer(DateTime cetteDate, int cetteSuccursale)
        {
            int idEvaluation = 0;
            var eva = EvaluationInventaire.GetEvaluationInventaireParDate(cetteDate, cetteSuccursale);
            if (eva != null)
            {
                idEvaluation = eva.id;

                // Uses its own Connexion inside a using block instead of the shared static
                // connexion, and opens and closes the command's connection explicitly around the
                // single DELETE.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand cmd = conn.MySqlCommande;
                    cmd.CommandText = @"DELETE FROM detail_evaluationinventaire WHERE idevaluationinventaire=@ceId";
                    cmd.Parameters.Add("@ceId", MySqlConnector.MySqlDbType.Int32).Value = idEvaluation;
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
             
                return true;
            }
            else
                return false;


        }

       

        #endregion
        /// <summary>
        /// Because this field is static, every instance and every static reader of the class shares
        /// one command object. Calls that overlapped would therefore act on the same CommandText
        /// and parameter collection.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

    }
}
