using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe représentant un objet d'unité d'achat
    /// </summary>
    public class UAchat
    {
        /// <summary>
        /// Connexion au serveur MySQL
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();
        public Int32 id { get; set; }
        public String descriptionFr { get; set; }
        public String descriptionAn { get; set; }
        /// <summary>
        /// Read-only view that follows the current interface language at each read; it is not
        /// stored and has no setter.
        /// </summary>
        public String Description
        {
            get
            {
                if (Langue.IsAnglais())
                    return descriptionAn;
                else
                    return descriptionFr;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        public UAchat() { }

        /// <summary>
        /// Méthode servant à obtenir la liste des unités d'achat
        /// </summary>
        /// <returns>List d'unité d'achat</returns>
        public static List<UAchat> GetListe()
        {
            connexion.Commande.CommandText = "select * from unite_achat;";
            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader lecteur = connexion.ExecuteReader();
            List<UAchat> listUAchat = new List<UAchat>();

            // Columns are read by position as id, French description, English description, so the
            // unite_achat column order must stay the same.
            while (lecteur.Read())
            {
                UAchat uAchat = new UAchat();
                uAchat.id = lecteur.GetInt32(0);
                uAchat.descriptionFr = lecteur.GetString(1);
                uAchat.descriptionAn = lecteur.GetString(2);

                listUAchat.Add(uAchat);
            }

            connexion.Fermer();
            // The list is always created above, so the null branch is never taken; an empty table
            // gives an empty list.
            if (listUAchat != null)
                return listUAchat;
            else
                return null;
        }

        /// <summary>
        /// Méthode servant à obtenir une liste de string avec seulement les noms d'unité d'achat.
        /// </summary>
        /// <returns></returns>
        public static List<string[]> GetNomUAchatFrAn()
        {
            connexion.Commande.CommandText = "select descriptionfr, descriptionan from unite_achat;";
            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader lecteur = connexion.ExecuteReader();
            List<string[]> liste = new List<string[]>();

            while (lecteur.Read())
            {
                // Each array holds the French description at index 0 and the English one at index
                // 1.
                liste.Add(new string[] { lecteur.GetString(0), lecteur.GetString(1) });
            }

            connexion.Fermer();
            return liste;
        }

        /// <summary>
        /// Méthode retournant la description d'une unité d'achat selon son id
        /// </summary>
        /// <param name="idUAchat">Id de l'unité d'achat dont la description est souhaitée</param>
        /// <param name="isDescFrancaise">Détermine si la description souhaitée est celle en français ou non</param>
        /// <returns>Description de l'unité d'achat</returns>
        public static string GetDescParId(int idUAchat, bool isDescFrancaise)
        {

            // The integer id is joined straight into the SQL text instead of being passed as a
            // parameter.
            if (isDescFrancaise)
                connexion.Commande.CommandText = "select descriptionfr from unite_achat where idunite_mesure = " + idUAchat + ";";
            else
                connexion.Commande.CommandText = "select descriptionan from unite_achat where idunite_mesure = " + idUAchat + ";";

            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader lecteur = connexion.ExecuteReader();

            // Returns an empty string rather than null when no unit has this id.
            if (lecteur.Read())
            {
                string desc = lecteur.GetString(0);
                connexion.Fermer();
                return desc;
            }
            else
            {
                connexion.Fermer();
                return string.Empty;
            }
        }

        /// <summary>
        /// Méthode servant à obtenir une unité d'achat selon son id
        /// </summary>
        /// <param name="id">Identifiant de l'unité d'achat</param>
        /// <returns>UAchat sinon null</returns>
        public static UAchat GetUMesureParId(int id)
        {
            connexion.Commande.CommandText = "select * from unite_achat where idunite_mesure = " + id + ";";
            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader lecteur = connexion.ExecuteReader();

            if (lecteur.Read())
            {
                UAchat unite = new UAchat();
                unite.id = lecteur.GetInt32(0);
                unite.descriptionFr = lecteur.GetString(1);
                unite.descriptionAn = lecteur.GetString(2);
                connexion.Fermer();
                return unite;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }

        /// <summary>
        /// Méthode retournant l'id d'une unité d'achat selon sa description
        /// </summary>
        /// <param name="description">Description de l'unité d'achat dont l'identifiant est souhaité</param>
        /// <returns>Identifiant de l'unité d'achat</returns>
        public static int GetIdParDesc(string description)
        {
            // The value is used as a LIKE pattern, so % or _ in the description act as wildcards;
            // the first match in either language wins.
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
            connexion.Commande.CommandText = "select idunite_mesure from unite_achat where descriptionAn like @descrip or descriptionFr like @descrip;";

            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader lecteur = connexion.ExecuteReader();

            if (lecteur.Read())
            {
                int id = lecteur.GetInt32(0);
                connexion.Fermer();
                connexion.ViderParametres();
                return id;
            }
            else
            {
                connexion.Fermer();
                connexion.ViderParametres();
                // Zero means no match, so callers must not treat zero as a valid id.
                return 0;
            }
        }

        /// <summary>
        /// Méthode servant à mettre à jour une unité d'achat
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@descripFr", MySqlConnector.MySqlDbType.String).Value = this.descriptionFr;
            connexion.Commande.Parameters.Add("@descripAn", MySqlConnector.MySqlDbType.String).Value = this.descriptionAn;
            // Only the descriptions are passed as parameters; the id is concatenated and
            // identifies the row to update.
            connexion.Commande.CommandText = "update unite_achat set descriptionfr = @descripFr, descriptionAn = @descripAn where idunite_mesure = " + this.id + ";";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Méthode servant à créer une unité d'achat
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@descripFr", MySqlConnector.MySqlDbType.String).Value = this.descriptionFr;
            connexion.Commande.Parameters.Add("@descripAn", MySqlConnector.MySqlDbType.String).Value = this.descriptionAn;
            // Passing null for the first column lets the database generate the id, which this
            // object does not receive; AttribuerIdApresCreation must be called afterwards to fill
            // it.
            connexion.Commande.CommandText = "insert into unite_achat values(null, @descripFr, @descripAn);";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Méthode servant à attribuer à l'unité d'achat l'Id...
        /// </summary>
        public void AttribuerIdApresCreation()
        {
            // Takes the largest id in the table, which is this unit's id only if no other unit was
            // inserted after Insert.
            connexion.Commande.CommandText = "select max(idunite_mesure) from unite_achat;";
            connexion.Ouvrir();
            // The cast throws if MAX returns something other than a boxed int, such as DBNull when
            // the table is empty.
            id = (int)connexion.Commande.ExecuteScalar();
            connexion.Fermer();
        }
    }
}
