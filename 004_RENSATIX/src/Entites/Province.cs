using System.Collections.Generic;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe Province
    /// </summary>
    internal class Province
    {
        private int idProvince;
        private string nom;
        private string isoCode;
        private Pays pays;

        /// <summary>
        /// id de la province
        /// </summary>
        public int IdProvince
        {
            get { return idProvince; }
        }

        /// <summary>
        /// Nom de la province
        /// </summary>
        public string Nom
        {
            get { return nom; }
        }

        /// <summary>
        /// Code iso de la province
        /// </summary>
        public string IsoCode
        {
            get { return isoCode; }
        }

        /// <summary>
        /// Pays de la province
        /// </summary>
        public Pays PaysDeLaProvince
        {
            get { return pays; }
        }

        /// <summary>
        /// Constructeur de la classe Province
        /// </summary>
        /// <param name="id">Id de la province</param>
        /// <param name="nom">Nom de la province</param>
        /// <param name="iso">Code iso de la province</param>
        /// <param name="pays">Pays de la province</param>
        public Province(int id, string nom, string iso, Pays pays)
        {
            idProvince = id;
            this.nom = nom;
            isoCode = iso;
            this.pays = pays;
        }

        /// <summary>
        /// Obtenir la liste des provinces selon le pays
        /// </summary>
        /// <param name="pays">le pays</param>
        /// <returns>la liste des provinces</returns>
        public static List<Province> GetLstProvinceParPays(Pays pays)
        {
            // The enum value is sent as a small integer: canada is 0 and usa is 1.
            connexion.Commande.Parameters.Add("@pays", MySqlConnector.MySqlDbType.Int16).Value = (int)pays;
            connexion.Commande.CommandText = "select * from provinces where pays = @pays;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<Province> listeProvinces = new List<Province>();
            while (reader.Read())
            {
                // Column 3 is read as Int16 and cast back to Pays; a value outside 0 and 1 still
                // casts, to an unnamed enum value.
                listeProvinces.Add(new Province(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), (Pays)reader.GetInt16(3)));
            }
            connexion.Fermer();
            return listeProvinces;
        }

        /// <summary>
        /// Obtenir l'id d'une province selon son nom
        /// </summary>
        /// <param name="nom">le nom de la province</param>
        /// <returns>L'id de la province</returns>
        public static int GetIdParNom(string nom)
        {
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.VarChar).Value = nom;
            // LIKE with no wildcard added acts as an equality test, but a '%' or '_' inside the
            // name is treated as a pattern.
            connexion.Commande.CommandText = "select idprovinces from provinces where nom like @nom;";
            connexion.Ouvrir();
            int id = 0;
            object o = connexion.Commande.ExecuteScalar();
            // Returns 0 when no province matches. A column that is not Int32 would make the
            // unboxing cast throw.
            if (o != null)
                id = (int)o;
            connexion.Fermer();
            // Parameters are cleared after the call so that "@nom" does not remain for the next
            // query.
            connexion.ViderParametres();
            return id;
        }

        /// <summary>
        /// Obtenir l'id d'une province selon son code (iso)
        /// </summary>
        /// <param name="code">le code de la province</param>
        /// <returns>Id de la province</returns>
        public static int GetIdParCode(string code)
        {
            connexion.Commande.Parameters.Add("@code", MySqlConnector.MySqlDbType.VarChar).Value = code;
            // When several codes match the pattern, ExecuteScalar returns only the first row's id.
            connexion.Commande.CommandText = "select idprovinces from provinces where iso like @code;";
            connexion.Ouvrir();
            int id = 0;
            object o = connexion.Commande.ExecuteScalar();
            if (o != null)
                id = (int)o;
            connexion.Fermer();
            connexion.ViderParametres();
            return id;
        }

        /// <summary>
        /// Obtenir le nom de la province à partir de l'id
        /// </summary>
        /// <param name="id">l'id de la province</param>
        /// <returns>Le nom de la province</returns>
        public static string GetNomParId(int id)
        {
            // The id is an int, so building the SQL by concatenation cannot inject text;
            // parameters left by other calls are still present.
            connexion.Commande.CommandText = "select nom from provinces where idprovinces = " + id.ToString() + ";";
            connexion.Ouvrir();
            string nomProvince = string.Empty;
            object o = connexion.Commande.ExecuteScalar();
            // A DBNull value is not null, so a NULL name would make the cast throw; a missing row
            // gives the empty string.
            if (o != null)
                nomProvince = (string)o;
            connexion.Fermer();
            return nomProvince;
        }

        /// <summary>
        /// Obetnir le code d'une province a partir de son id
        /// </summary>
        /// <param name="id">l'id de province</param>
        /// <returns>Code de la province</returns>
        public static string GetCodeParId(int id)
        {
            connexion.Commande.CommandText = "select iso from provinces where idprovinces = " + id.ToString() + ";";
            connexion.Ouvrir();
            string strcode = string.Empty;
            object o = connexion.Commande.ExecuteScalar();
            if (o != null)
                strcode = (string)o;
            connexion.Fermer();
            return strcode;
        }

        /// <summary>
        /// Obtenir le code d'une province selon son nom
        /// </summary>
        /// <param name="pnom">Nom de la province</param>
        /// <returns>Code de la province</returns>
        public static string GetCodeParNom(string pnom)
        {
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.VarChar).Value = pnom;
            // Plain equality here, unlike the LIKE used by the id lookups.
            connexion.Commande.CommandText = "select iso from provinces where nom = @nom;";
            connexion.Ouvrir();
            string strcode = string.Empty;
            object o = connexion.Commande.ExecuteScalar();
            if (o != null)
                strcode = (string)o;
            connexion.Fermer();
            connexion.ViderParametres();
            return strcode;
        }

        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Énumérateur des pays
        /// </summary>
        public enum Pays { canada = 0, usa = 1 }
    }
}
