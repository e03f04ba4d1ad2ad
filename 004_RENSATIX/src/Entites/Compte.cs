/*
 * Maps a row of the comptes table to an object and writes it back, or looks it up by account
 * number, through parameterized MySqlConnector commands. Every instance and both static lookups
 * share one static ConnexionMySQL. Each method therefore sets parameters and CommandText on the
 * same Commande, runs it, then calls ViderParametres before the next statement uses it. Id and
 * Numero are fixed at construction. Type, Categorie and Description are assigned afterwards and
 * are the only values Update writes.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public class Compte
    {
        /// <summary>
        /// Static, so all Compte objects and both lookups reuse one command; Parameters.Add appends
        /// to its collection, which is why each method calls ViderParametres after its statement.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        private string numero;
        private string type;
        private string categorie;
        private string description;
        private int id;
        public int Id
        {
            get { return id; }
        }
        public string Numero
        {
            get { return numero; }
        }
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Categorie
        {
            get { return categorie; }
            set { categorie = value; }
        }
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        /// <summary>
        /// Only id and numero are set here; Type, Categorie and Description stay null until
        /// assigned or filled by GetCompteParNumero.
        /// </summary>
        public Compte(int id, string num)
        {
            this.id = id;
            this.numero = num;
        }

        public void Insert()
        {
            connexion.Commande.Parameters.Add("@num", MySqlDbType.String).Value = numero;
            connexion.Commande.Parameters.Add("@type", MySqlDbType.String).Value = type;
            connexion.Commande.Parameters.Add("@categorie", MySqlDbType.String).Value = categorie;
            connexion.Commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
            // The first column receives null and the four values follow in table column order, so
            // a change to the comptes column layout must be mirrored here.
            connexion.Commande.CommandText = "insert into comptes values(null, @num, @type, @categorie, @descrip);";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        public void Update()
        {
            connexion.Commande.Parameters.Add("@type", MySqlDbType.String).Value = type;
            connexion.Commande.Parameters.Add("@categorie", MySqlDbType.String).Value = categorie;
            connexion.Commande.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
            // Only type, categorie and description change; numero is not written, and the row is
            // chosen by this object's id.
            connexion.Commande.CommandText = "update comptes set type = @type, categorie = @categorie, description = @descrip where idcomptes = " + id + ";";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        public static string GetDescriptionParNumero(string num)
        {
            connexion.Commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
            // LIKE makes % and _ in num act as wildcards, so "401%" matches any numero starting
            // with 401; only the first returned row is read.
            connexion.Commande.CommandText = "select description from comptes where numero like @num;";
            connexion.Ouvrir();
            MySqlDataReader Reader = connexion.ExecuteReader();
            // Stays empty when no row matches, so a missing account and an empty description give
            // the same result.
            string desc = string.Empty;
            if (Reader.Read())
                desc = Reader.GetString(0);
            connexion.Fermer();
            connexion.ViderParametres();
            return desc;
        }

        public static Compte GetCompteParNumero(string num)
        {
            connexion.Commande.Parameters.Add("@num", MySqlDbType.String).Value = num;
            connexion.Commande.CommandText = "select * from comptes where numero like @num;";
            connexion.Ouvrir();
            Compte compte = null;
            // The finally block closes and clears parameters even if reading a column throws,
            // leaving the shared command ready for the next call.
            try
            {
                using (MySqlDataReader Reader = connexion.ExecuteReader())
                {
                    if (Reader.Read())
                    {
                        // Columns are read by position: 0 id, 1 numero, 2 type, 3 categorie, 4
                        // description, the same order Insert writes.
                        compte = new Compte(Reader.GetInt32(0), Reader.GetString(1));
                        compte.type = Reader.GetString(2);
                        compte.categorie = Reader.GetString(3);
                        compte.description = Reader.GetString(4);
                    }
                }
            }
            finally
            {
                connexion.Fermer();
                connexion.ViderParametres();
            }
            // Null when no numero matches.
            return compte;
        }
    }
}
