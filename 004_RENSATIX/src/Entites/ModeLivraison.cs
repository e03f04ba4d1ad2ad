/*
 * Loads and saves delivery modes from the mode_livraison table, each with French and English
 * names, a background colour and three flags stored as small integers: default, requires delivery,
 * and active. Most methods run on one static ConnexionMySQL shared by the class and call
 * ExecuteReader or ExecuteNonQuery on it without an Ouvrir call. The overloads taking a
 * MySqlCommand run on a command the caller supplies, then dispose the reader and clear that
 * command's parameters. EstUtilise opens its own Connexion to check whether any transfer, delivery
 * or order line refers to the mode. Rows map to fields by column position 0 to 6 in every reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Represente un mode de livraison
    /// </summary>
    public class ModeLivraison
    {
        /// <summary>
        /// Shared by every static and instance method here; parameters added by Insert, Update,
        /// UpdateActif and Delete are not cleared by those methods and stay on its command after
        /// they run.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        private int idModeLivraison;
        private string francais;
        private string anglais;
        private string couleur;
        /// <summary>
        /// Written to the `default` column as 0 or 1; AucunDefault resets that column on every row.
        /// </summary>
        private bool defaut;
        private bool estLivraison;

        #region accesseurs

        /// <summary>
        /// Identifiant de la table
        /// </summary>
        public int IdModeLivraison
        {
            get { return idModeLivraison; }
        }

        /// <summary>
        /// Nom en francais du mode  de livraison
        /// </summary>
        public string Francais
        {
            get
            {
                return francais;
            }

            set
            {                
                francais = value;               
            }
        }

      /// <summary>
      /// Nom en anglais du mode de livraison
      /// </summary>
        public string Anglais
        {
            get
            {
                return anglais;
            }

            set
            {                
                anglais = value;             
            }
        }

        /// <summary>
        /// Le type est par defaut
        /// </summary>
        public bool Defaut
        {
            get
            {
                return defaut;
            }

            set
            {
                defaut = value;
            }
        }

        /// <summary>
        /// Couleur du background du mode de livraison
        /// </summary>
        public string Couleur
        {
            get
            {
                return couleur;
            }

            set
            {
                couleur = value;
            }
        }

        /// <summary>
        /// Determine si le type de livraison requiert une livraison
        /// </summary>
        public bool EstLivraison
        {
            get { return estLivraison; }
            set { estLivraison = value; }
        }
        /// <summary>
        /// Auto-property with no backing field: read from column 6, written to the database only by
        /// UpdateActif.
        /// </summary>
        public bool Actif { get; set; }
        #endregion


        #region constructeurs

        /// <summary>
        /// Initialise un mode de livraison
        /// </summary>
        public ModeLivraison(int idModeLiv)
        {
            // Only the key is set; the readers fill the other fields, and Insert replaces the key
            // with the one the database assigns.
            idModeLivraison = idModeLiv;            
        }

        #endregion


        #region methodes
        /// <summary>
        /// Permet de recuperer une liste de mode de livraison
        /// </summary>
        public static List<ModeLivraison> GetLstModeLivraison()
        {
            connexion.Commande.CommandText = "select * from mode_livraison;";           
            
            // The read runs straight through ExecuteReader with no Ouvrir call before it, and
            // Fermer is called once all rows are read.
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<ModeLivraison> liste = new List<ModeLivraison>(); 

            while (reader.Read())
            {
                ModeLivraison mode = new ModeLivraison(reader.GetInt32(0));
                mode.francais = reader.GetString(1);
                mode.anglais = reader.GetString(2);
                // Flags are read as Int16 and turned into bool by Convert.ToBoolean: 0 gives
                // false, and any other value, such as 1 or 2, gives true.
                mode.defaut = Convert.ToBoolean(reader.GetInt16(3));
                mode.couleur = reader.GetString(4);
                mode.estLivraison = Convert.ToBoolean(reader.GetInt16(5));
                mode.Actif = Convert.ToBoolean(reader.GetInt16(6));
                liste.Add(mode);
            }
            
            connexion.Fermer();
            return liste;
        }

        /// <summary>
        /// Permet de recuperer une liste de mode de livraison
        /// </summary>
        public static List<ModeLivraison> GetLstModeLivraison(MySqlConnector.MySqlCommand commande)
        {
            commande.CommandText = "select * from mode_livraison;";

            // The caller's command is used as it stands, so its connection must already be open;
            // ADO.NET readers fail on a closed connection.
            MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
            List<ModeLivraison> liste = new List<ModeLivraison>();

            while (reader.Read())
            {
                ModeLivraison mode = new ModeLivraison(reader.GetInt32(0));
                mode.francais = reader.GetString(1);
                mode.anglais = reader.GetString(2);
                mode.defaut = Convert.ToBoolean(reader.GetInt16(3));
                mode.couleur = reader.GetString(4);
                mode.estLivraison = Convert.ToBoolean(reader.GetInt16(5));
                mode.Actif = Convert.ToBoolean(reader.GetInt16(6));
                liste.Add(mode);
            }

            // Disposing the reader frees the connection for the caller's next command, and
            // clearing the parameters leaves the command empty; the connection itself stays open.
            reader.Dispose();
            commande.Parameters.Clear();

            return liste;
        }

        /// <summary>
        /// Recupere un ModeLivraison ou null si n'existe pas
        /// </summary>
        public static ModeLivraison GetModeLivraison(int idModeLiv)
        {
            // The id is appended as text, so 3 gives where idmode_livraison = 3;.
            connexion.Commande.CommandText = "select * from mode_livraison where idmode_livraison = " + idModeLiv + ";";

            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();  
            // Stays null when no row has this id.
            ModeLivraison mode = null;         

            if (reader.Read())
            {
                mode = new ModeLivraison(reader.GetInt32(0));
                mode.francais = reader.GetString(1);
                mode.anglais = reader.GetString(2);
                mode.defaut = Convert.ToBoolean(reader.GetInt16(3));
                mode.couleur = reader.GetString(4);
                mode.estLivraison = Convert.ToBoolean(reader.GetInt16(5));
                mode.Actif = Convert.ToBoolean(reader.GetInt16(6));
            }

            connexion.Fermer();

            return mode;
        }

        /// <summary>
        /// Recupere un ModeLivraison ou null si n'existe pas
        /// </summary>
        public static ModeLivraison GetModeLivraison(MySqlConnector.MySqlCommand commande, int idModeLiv)
        {
            commande.CommandText = "select * from mode_livraison where idmode_livraison = " + idModeLiv +";";

            MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();
            ModeLivraison mode = null;

            if (reader.Read())
            {
                mode = new ModeLivraison(reader.GetInt32(0));
                mode.francais = reader.GetString(1);
                mode.anglais = reader.GetString(2);
                mode.defaut = Convert.ToBoolean(reader.GetInt16(3));
                mode.couleur = reader.GetString(4);
                mode.estLivraison = Convert.ToBoolean(reader.GetInt16(5));
                mode.Actif = Convert.ToBoolean(reader.GetInt16(6));
            }

            reader.Dispose();
            commande.Parameters.Clear();

            return mode;
        }

        /// <summary>
        /// Retire le statut par defaut de tous les modes de livraison
        /// </summary>
        public static void AucunDefault()
        {
            // The backticks are needed because default is a reserved word in MySQL. Every row is
            // reset, so running this before saving a mode whose Defaut is true leaves that mode as
            // the only default.
            connexion.Commande.CommandText = "update mode_livraison set `default` = 0;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Ajoute un mode de livraison dans la base de donnee
        /// </summary>
        public void Insert()
        {
            // Flags go out as Int16 through Convert.ToInt16, with true as 1 and false as 0.
            connexion.Commande.Parameters.Add("@francais", MySqlConnector.MySqlDbType.String).Value = francais;
            connexion.Commande.Parameters.Add("@anglais", MySqlConnector.MySqlDbType.String).Value = anglais;
            connexion.Commande.Parameters.Add("@default", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(defaut);
            connexion.Commande.Parameters.Add("@couleur", MySqlConnector.MySqlDbType.String).Value = couleur;
            connexion.Commande.Parameters.Add("@liv", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(estLivraison);

            // Values are positional in column order, with null for the key and a literal 1 for
            // actif, so a new row starts active whatever the object's Actif holds.
            connexion.Commande.CommandText = "insert into mode_livraison values(null, @francais, @anglais, @default, @couleur, @liv,1);";
            connexion.ExecuteNonQuery();

            // LastInsertedId is the key the database assigned to this insert; storing it lets
            // Update, UpdateActif and Delete target the new row.
            idModeLivraison = Convert.ToInt32(connexion.Commande.LastInsertedId);
        }

        /// <summary>
        /// Modifie le mode de livraison
        /// </summary>
        public void Update()
        {
            connexion.Commande.Parameters.Add("@idMode", MySqlConnector.MySqlDbType.Int32).Value = idModeLivraison;
            connexion.Commande.Parameters.Add("@francais", MySqlConnector.MySqlDbType.String).Value = francais;
            connexion.Commande.Parameters.Add("@anglais", MySqlConnector.MySqlDbType.String).Value = anglais;
            connexion.Commande.Parameters.Add("@default", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(defaut);
            connexion.Commande.Parameters.Add("@couleur", MySqlConnector.MySqlDbType.String).Value = couleur;
            connexion.Commande.Parameters.Add("@liv", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(estLivraison);

            // The actif column is not in the set list; UpdateActif changes it separately.
            connexion.Commande.CommandText = "update mode_livraison set francais = @francais, anglais = @anglais, `default` = @default, couleur = @couleur, est_livraison = @liv where idmode_livraison = @idMode;";
            connexion.ExecuteNonQuery();

        }

        public void UpdateActif()
        {
            connexion.Commande.Parameters.Add("@idMode", MySqlConnector.MySqlDbType.Int32).Value = idModeLivraison;
            // Actif is written as 0 for false and 1 for true.
            connexion.Commande.Parameters.Add("@actif", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(this.Actif);

            connexion.Commande.CommandText = "update mode_livraison set actif = @actif where idmode_livraison = @idMode;";
            connexion.ExecuteNonQuery();
        }
        /// <summary>
        /// Supprime le mode de livraison
        /// </summary>
        public void Delete()
        {
            connexion.Commande.Parameters.Add("@idMode", MySqlConnector.MySqlDbType.Int32).Value = idModeLivraison;
            // Removes the row by key alone; EstUtilise is the method this class offers for
            // checking whether other tables still refer to the mode.
            connexion.Commande.CommandText = "delete from mode_livraison where idmode_livraison = @idMode;";
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Determine si le mode de livraison est utilisé par les transferts, les détails de commande ou les livraisons.
        /// Si true le type de livraison ne peut plus être éditer
        /// </summary>
        public bool EstUtilise(string database = null, string address = null)
        {
            // A separate Connexion is created here instead of the shared one, and the using block
            // disposes it when the method returns.
            using (Connexion connexion = new Connexion(database, address, true, 0, null, null))
            {
                MySqlConnector.MySqlCommand commande = connexion.MySqlCommande;
                // One parameter serves all three branches of the union.
                commande.Parameters.Add("@idModeLivraison", MySqlConnector.MySqlDbType.Int32).Value = idModeLivraison;
                // The three selects are joined with union all, and MySQL applies the trailing
                // limit 1 to the combined result, so at most one row comes back and a match in any
                // of transfert, livraisons or detail_commande is enough.
                commande.CommandText = "select mode_livraison ModLiv from transfert where mode_livraison = @idModeLivraison " +
                    "union all select mode ModLiv from livraisons where mode = @idModeLivraison " +
                    "union all select mode_livraison ModLiv from detail_commande where mode_livraison = @idModeLivraison limit 1;";

                commande.Connection.Open();
                MySqlConnector.MySqlDataReader reader = commande.ExecuteReader();

                // HasRows is true as soon as one row exists, so the values themselves are never
                // read.
                bool result = reader.HasRows;

                commande.Connection.Close();

                commande.Parameters.Clear();

                return result;
            }
        }
        #endregion

    }
}
