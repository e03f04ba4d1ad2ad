/*
 * Stores and edits the minimum and maximum of one product at one branch in the succursale_produit
 * table, one row per branch and product pair. Every instance and static method builds its SQL on
 * the same static connection's command: it adds parameters, sets CommandText, then runs the
 * statement. The id pair is fixed at construction. Minimum and Maximum are settable and are only
 * written by Insert or Update, so callers assign them first. Exist can be called beforehand to
 * choose between Insert and Update.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public class SuccursaleProduit
    {
        #region Variables

        /// <summary>
        /// Static, so every instance and both static updaters share one connection object and its
        /// one command; parameters added by one call sit on that same command.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        private int idSuccursale;
        private int idProduit;
        private double minimum;
        private double maximum;

        #endregion
        #region Accesseurs
        public int IdSuccursale => idSuccursale;
        public int IdProduit => idProduit;
        public double Minimum { get => minimum; set => minimum = value; }
        public double Maximum { get => maximum; set => maximum = value; }

        #endregion
        #region Méthode
        /// <summary>
        /// Only the key pair is set here; minimum and maximum stay 0 until their properties are
        /// assigned, and Insert would store those zeros.
        /// </summary>
        public SuccursaleProduit(int idSucc, int idProd)
        {
            idSuccursale = idSucc;
            idProduit = idProd;
        }
        #endregion

        #region Statique
        /// <summary>
        /// Màj maximum succursale produit à partir d'un produit
        /// </summary>
        /// <param name="idProduit"></param>
        /// <param name="idSuccursale"></param>
        /// <param name="max"></param>
        public static void UpdateMaximum(int idProduit, int idSuccursale, double max)
        {
            // The arguments come product first, then branch, the reverse of the constructor's
            // order; the parameter names, not their positions, tie each value to its placeholder
            // in the SQL.
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@max", MySqlDbType.Double).Value = max;
            // Only the maximum column changes; a pair with no row matches nothing and the update
            // affects no rows.
            connexion.Commande.CommandText = "update succursale_produit set maximum = @max where idproduit = @idProd and idsuccursale = @idSucc;";

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Màj minimum succursale produit à partir d'un produit
        /// </summary>
        /// <param name="idProduit"></param>
        /// <param name="idSuccursale"></param>
        /// <param name="min"></param>
        public static void UpdateMinimum(int idProduit, int idSuccursale, double min)
        {
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@min", MySqlDbType.Double).Value = min;
            // Same pattern as UpdateMaximum, touching only the minimum column of the matching
            // pair.
            connexion.Commande.CommandText = "update succursale_produit set minimum = @min where idproduit = @idProd and idsuccursale = @idSucc;";

            connexion.ExecuteNonQuery();
        }
        #endregion
        #region Requêtes
        /// <summary>
        /// Insère dans la bd
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.Parameters.Add("@min", MySqlDbType.Double).Value = minimum;
            connexion.Commande.Parameters.Add("@max", MySqlDbType.Double).Value = maximum;
            // Values are positional, so they must follow the table's column order: branch id,
            // product id, minimum, maximum.
            connexion.Commande.CommandText = "insert into succursale_produit values(@idSucc, @idProd, @min, @max);";

            connexion.ExecuteNonQuery();
            // Clearing afterwards keeps these four parameters off the shared command for whichever
            // statement runs next.
            connexion.ViderParametres();
        }

        /// <summary>
        /// Vérifie si le duo succursale et produit existe dans la bd
        /// </summary>
        /// <returns></returns>
        public bool Exist()
        {
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.CommandText = "select idproduit from succursale_produit where idsuccursale = @idSucc and idproduit = @idProd;";

            MySqlDataReader lecteur = connexion.ExecuteReader();

            // HasRows is copied into a local before Fermer and ViderParametres run, so the answer
            // is true as soon as one matching row exists and does not depend on the reader
            // afterwards.
            bool rows = lecteur.HasRows;

            connexion.Fermer();
            connexion.ViderParametres();

            return rows;
        }

        /// <summary>
        /// Màj dans la bd
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.Parameters.Add("@min", MySqlDbType.Double).Value = minimum;
            connexion.Commande.Parameters.Add("@max", MySqlDbType.Double).Value = maximum;
            // Writes both bounds at once from the instance's current property values.
            connexion.Commande.CommandText = "update succursale_produit set minimum = @min, maximum = @max where idsuccursale = @idSucc and idproduit = @idProd;";

            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        public void Delete()
        {
            connexion.Commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSuccursale;
            connexion.Commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
            connexion.Commande.CommandText = "delete from succursale_produit where idsuccursale = @idSucc and idproduit = @idProd;";

            connexion.ExecuteNonQuery();
        }
        #endregion
    }
}
