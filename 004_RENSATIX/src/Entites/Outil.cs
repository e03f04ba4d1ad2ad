/*
 * Maps rows of the outil table to Outil objects and offers static methods to list a user's rows,
 * fetch one by id or by user and name, insert a row and delete rows. Every method works through
 * one shared static ConnexionMySQL, setting CommandText and adding named parameters on its single
 * Commande object. The read methods run ExecuteReader, build objects from columns 0 to 4 by
 * position, then call Fermer. The insert and delete methods finish with ExecuteNonQuery.
 */
using System;
using System.Text;

namespace RENSATIX.Entites
{
    public class Outil
    {
        public int id { get; set; }
        public int usager { get; set; }
        public string icone { get; set; }
        public string chemin { get; set; }
        public string nom { get; set; }

        /// <summary>
        /// Parameter order matches the column order that the read methods use: 0 id, 1 usager, 2
        /// icone, 3 chemin, 4 nom.
        /// </summary>
        public Outil(int id,int usager, string icone, string chemin, string nom)
        {
            this.id = id;
            this.usager = usager;
            this.icone = icone;
            this.chemin = chemin;
            this.nom = nom;
        }
        public Outil()
        {

        }
        /// <summary>
        /// Static and shared by all methods, so every call adds parameters to the same Commande and
        /// overwrites its CommandText.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public static SortableBindingList<Entites.Outil> GetOutils(int usager)
        {
            SortableBindingList<Entites.Outil> lsOutils = new SortableBindingList<Outil>();
            // Comparing the parameter with the column gives the same rows as Usager = @usager.
            connexion.Commande.CommandText = ("SELECT * FROM outil WHERE @usager = Usager");
            connexion.Commande.Parameters.Add("@usager", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@usager"].Value = usager;
            MySqlConnector.MySqlDataReader drOutil = connexion.ExecuteReader();
            while (drOutil.Read())
            {
                // Columns are read by position, so the table's columns must stay in the order id,
                // usager, icone, chemin, nom.
                Entites.Outil Out = new Outil(drOutil.GetInt32(0),drOutil.GetInt32(1),drOutil.GetString(2), drOutil.GetString(3),drOutil.GetString(4));
                lsOutils.Add(Out);
            }
            connexion.Fermer();
            return lsOutils;
        }
        public static void EnregistrerOutil(Outil Out)
        {
            connexion.Commande.Parameters.Add("@usager", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters.Add("@icone", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters.Add("@chemin", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters["@usager"].Value = Out.usager;
            connexion.Commande.Parameters["@icone"].Value = Out.icone;
            connexion.Commande.Parameters["@chemin"].Value = Out.chemin;
            connexion.Commande.Parameters["@nom"].Value = Out.nom;
            // The first column gets null, so Out.id is never written. Only usager, icone, chemin
            // and nom come from the object.
            connexion.Commande.CommandText = ("INSERT INTO outil VALUES(null,@usager,@icone,@chemin,@nom);");
            connexion.ExecuteNonQuery();
        }
        public static Entites.Outil GetOutilParId(int id)
        {
            connexion.Commande.CommandText = ("SELECT * FROM outil WHERE @id = Id");
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlConnector.MySqlDataReader drOutils = connexion.ExecuteReader();
            Entites.Outil Out = null;
            // Only the first matching row is read. The method returns null when no row has this
            // id.
            if (drOutils.Read())
            {
                Out = new Outil(drOutils.GetInt32(0), drOutils.GetInt32(1), drOutils.GetString(2), drOutils.GetString(3), drOutils.GetString(4));
                connexion.Fermer();
                return Out;
            }
            else
            {
                connexion.Fermer();
                return null;
            }

        }
        public static Outil GetApplication(int id,string app)
        {
            // Despite its name, the id argument is compared with the Usager column, and Nom must
            // match app exactly. If several rows match, the first one returned by the reader wins.
            connexion.Commande.CommandText = ("SELECT * FROM outil WHERE @id = Usager and Nom = @nom");
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters["@id"].Value = id;
            connexion.Commande.Parameters["@nom"].Value = app;
            MySqlConnector.MySqlDataReader drOutils = connexion.ExecuteReader();
            Entites.Outil Out = null;
            if (drOutils.Read())
            {
                Out = new Outil(drOutils.GetInt32(0), drOutils.GetInt32(1), drOutils.GetString(2), drOutils.GetString(3), drOutils.GetString(4));
                connexion.Fermer();
                return Out;
            }
            else
            {
                connexion.Fermer();
                return null;
            }
        }
        public static void EnleverOutil(int usager,string nom)
        {
            connexion.Commande.Parameters.Add("@usager", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters.Add("@nom", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters["@usager"].Value = usager;
            connexion.Commande.Parameters["@nom"].Value = nom;
            // Deletes every row with this user and name, so duplicate entries are all removed at
            // once.
            connexion.Commande.CommandText = ("DELETE FROM outil WHERE usager = @usager and nom = @nom;");
            connexion.ExecuteNonQuery();
        }
    }
}
