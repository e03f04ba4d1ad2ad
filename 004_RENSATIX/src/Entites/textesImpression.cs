/*
 * Reads and writes rows of the textesimprimes table and maps each row's four columns (id, Type,
 * Texte, utiliserPourFacture) to a textesImpression instance. Every static method goes through one
 * shared ConnexionMySQL, so its command text and parameter list carry over from one call to the
 * next. ViderParametres is called around most queries to keep parameters from piling up.
 * Enregistrer and Delete first call Existe, which looks up a row by Type. Lookups that find no row
 * return a blank instance whose id is 0.
 */
using MySqlConnector;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    class textesImpression
    {
        public int id { get; set; }
        public string Type { get; set; }
        public string Texte { get; set; }
        public bool utiliserPourFacture { set; get; }

        /// <summary>
        /// Blank instance with id 0 and empty strings, which the lookup methods return unchanged
        /// when no row matches.
        /// </summary>
        public  textesImpression()
        {
            id = 0;
            Type = "";
            Texte = "";
            this.utiliserPourFacture = false;
        }
        /// <summary>
        /// id stays 0 here; Enregistrer matches rows by Type, not id, and its INSERT passes null
        /// for the id column.
        /// </summary>
        public textesImpression(string type, string texte, bool utiliserPourFacture)
        {
            id = 0;
            Type = type;
            Texte = texte;
            this.utiliserPourFacture = utiliserPourFacture;
        }
        public textesImpression(int id,string type, string texte, bool utiliserPourFacture)
        {   this.id = id;
            Type = type;
            Texte = texte;
            this.utiliserPourFacture = utiliserPourFacture;
        }

        /// <summary>
        /// Static and shared by all methods, so command text and bound parameters stay on it until
        /// overwritten or cleared.
        /// </summary>
        public static ConnexionMySQL connexion =new ConnexionMySQL();
        public static List<textesImpression> GetListeTextes()
        {
            // Columns are read by position 0 to 3, so the table's column order must be id, Type,
            // Texte, utiliserPourFacture.
            connexion.Commande.CommandText = "select * from textesimprimes;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            List<textesImpression> texte = new List<textesImpression>();
            while (data.Read())
            {
                texte.Add(new textesImpression(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetBoolean(3)));
            }
            connexion.Fermer();
            return texte;
        }

        public static textesImpression GetTexte(string type)
        {
            connexion.ViderParametres();
            connexion.Commande.Parameters.Add("@Type", MySqlDbType.String).Value = type;
            connexion.Commande.CommandText = "select * from textesimprimes where Type=@Type;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            textesImpression texte = new textesImpression();

            // Only the first row is kept; further rows with the same Type are ignored.
            if(data.Read())
            {
                texte = new textesImpression(data.GetInt32(0),data.GetString(1), data.GetString(2), data.GetBoolean(3));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return texte;
        }
        public static textesImpression GetTexteParId(int id)
        {
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            connexion.Commande.CommandText = "select * from textesimprimes where id = @id;";
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            textesImpression texte = new textesImpression();
            // Reads the same four positional columns as the other lookups; with no match the blank
            // id 0 instance is returned.
            if(data.Read()) texte = new textesImpression(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetBoolean(3));
            connexion.Fermer();
            connexion.ViderParametres();
            return texte;
        }
        public static textesImpression GetTexteDefaut()
        {
            // If several rows have the flag set, the first row returned wins; if none has it, the
            // blank instance is returned.
            connexion.Commande.CommandText = "select * from textesimprimes where utiliserPourFacture= 1;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            textesImpression texte = new textesImpression();

            if (data.Read())
            {
                texte = new textesImpression(data.GetInt32(0), data.GetString(1), data.GetString(2), data.GetBoolean(3));
            }
            connexion.Fermer();
            return texte;
        }

        public static bool Existe(string type)
        {
            connexion.ViderParametres();
            connexion.Commande.Parameters.Add("@Type", MySqlDbType.String).Value = type;
            connexion.Commande.CommandText = "select id from textesimprimes where Type=@Type;";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader data = connexion.ExecuteReader();
            textesImpression texte = new textesImpression();

            // Only the presence of a row matters. Parameters are cleared on both paths so the next
            // call starts with an empty list.
            if (data.Read())
            {
                connexion.Fermer();
                connexion.ViderParametres();
                return true;
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return false;
        }
        public static void Enregistrer(textesImpression texte)
        {
            bool Existe = false;

            // Existe runs on the same shared command and connection, then the list is cleared so
            // only the three parameters below are bound.
            Existe = textesImpression.Existe(texte.Type);

            connexion.ViderParametres();

            if (Existe)
            {
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.String).Value = texte.Type;
                connexion.Commande.Parameters.Add("@Texte", MySqlDbType.String).Value = texte.Texte;
                // The flag is bound as an Int16 parameter; GetTexteDefaut later selects rows whose
                // flag column equals 1.
                connexion.Commande.Parameters.Add("@utiliserPourFacture", MySqlDbType.Int16).Value = texte.utiliserPourFacture;

                // Type is both the SET value and the WHERE key, so a row's Type never changes
                // here, and every row with that Type gets the new text and flag.
                connexion.Commande.CommandText = "UPDATE textesimprimes SET  `Type` = @Type, `Texte` = @Texte , `utiliserPourFacture` =@utiliserPourFacture WHERE Type = @Type;";
                connexion.ExecuteNonQuery();
                connexion.Fermer();
            }
            else
            {
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.String).Value = texte.Type;
                connexion.Commande.Parameters.Add("@Texte", MySqlDbType.String).Value = texte.Texte;
                connexion.Commande.Parameters.Add("@utiliserPourFacture", MySqlDbType.Int16).Value = texte.utiliserPourFacture;

                // VALUES are positional, so this also depends on the table's column order; null is
                // passed for id.
                connexion.Commande.CommandText = "INSERT INTO textesimprimes VALUES(null,@Type,@Texte,@utiliserPourFacture);";
                connexion.ExecuteNonQuery();

                connexion.Fermer();
            }
        }

        public static void Delete(string type)
        {
            // Existe leaves the parameter list empty, so @Type is bound fresh here; when no row
            // has this Type, nothing runs.
            if (Existe(type))
            {
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.String).Value = type;

                connexion.Commande.CommandText = "DELETE FROM textesimprimes WHERE Type = @Type;";
                connexion.ExecuteNonQuery();

                connexion.Fermer();
            }


        }
    }
}
