/*
 * Maps rows of the modalitepaiement table to payment-term objects and back. Each row carries a
 * number (modalite), a description, a discount, three discount-date figures, a type string and the
 * kind of party it applies to. Every database method goes through one static ConnexionMySQL shared
 * by all instances and static calls. Each method adds parameters to its command, sets the SQL
 * text, opens the connection, runs the command and closes it, and most then empty the parameters.
 * Because that command is shared, calls must not overlap, and parameters left on it are seen by
 * the next call. Readers map columns by position 0 to 8, so the table's column order binds Insert,
 * the constructor and every reader together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Represente un type de modalité de paiement
    /// </summary>
    internal class ModalitePaiement
    {
        /// <summary>
        /// Single command holder shared by every method of the class; its parameter collection
        /// persists between calls, which is why most methods empty it after running.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// Database key, set only by the constructors and the readers; Update uses it to pick the
        /// row.
        /// </summary>
        private int idModalitePaiement;
        private string modalite;
        private string description;
        private string type;
        /// <summary>
        /// These three figures are stored and read back unchanged; nothing in this class computes a
        /// date from them.
        /// </summary>
        private float nbrJourEscompte;
        private float finMoisDateEscompte;
        private float moisSuivantDateEscompte;
        private float escompte;
        /// <summary>
        /// Stored in the personne column as the enum's integer: client is 0, fournisseur is 1.
        /// </summary>
        private Personne personne;

        public int IdModalitePaiement
        {
            get { return idModalitePaiement; }
        }

        public string Modalite
        {
            get
            {
                return modalite;
            }

            set
            {
                modalite = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        public string Type
        {
            get
            {
                return type;
            }

            set
            {
                type = value;
            }
        }

        public float NbrJourEscompte
        {
            get
            {
                return nbrJourEscompte;
            }

            set
            {
                nbrJourEscompte = value;
            }
        }

        public float FinMoisDateEscompte
        {
            get
            {
                return finMoisDateEscompte;
            }

            set
            {
                finMoisDateEscompte = value;
            }
        }

        public float MoisSuivantDateEscompte
        {
            get
            {
                return moisSuivantDateEscompte;
            }

            set
            {
                moisSuivantDateEscompte = value;
            }
        }

        public float Escompte
        {
            get
            {
                return escompte;
            }

            set
            {
                escompte = value;
            }
        }

        public Personne TypeDePersonne
        {
            get
            {
                return personne;
            }

            set
            {
                personne = value;
            }
        }

        /// <summary>
        /// Type de personne visée par la modalité
        /// </summary>
        public enum Personne
        {
            /// <summary>
            /// The implicit values client = 0 and fournisseur = 1 are what the personne column
            /// holds, so reordering these members would change the meaning of stored rows.
            /// </summary>
            client,
            fournisseur
        }

        /// <summary>
        /// Initialise un type de modalité de paiement
        /// </summary>
        public ModalitePaiement(int idModalite)
        {
            // Only the key is set; the other fields keep their defaults (null strings, 0 floats,
            // client) until filled, as the single-row readers do field by field.
            idModalitePaiement = idModalite;
        }     

        /// <summary>
        /// Initialise un type de modalité de paiement 
        /// </summary>
        public ModalitePaiement(int idModalite, string modalite, string description,
            float escompte, float nbrJourEscompte, float FinMoisDateEscompte, 
            float moisSuivantDateEscompte, string type, Personne pers)
        {
            // The parameter order puts escompte before nbrJourEscompte, matching columns 3 and 4;
            // the Modalite and Escompte setters used here only assign their fields, like the
            // direct assignments beside them.
            this.idModalitePaiement = idModalite;
            this.Modalite = modalite;
            this.description = description;
            this.type = type;
            this.nbrJourEscompte = nbrJourEscompte;
            this.finMoisDateEscompte = FinMoisDateEscompte;
            this.moisSuivantDateEscompte = moisSuivantDateEscompte;
            this.Escompte = escompte;
            this.personne = pers;
        }

        /// <summary>
        /// Insert une modalité de paiement dans la base de données
        /// </summary>
        public void Insert()
        {
            // The key is not sent: the insert passes null for the first column so the database
            // assigns it, and idModalitePaiement is not read back, so the object keeps the id it
            // was built with.
            connexion.Commande.Parameters.Add("@modalite", MySqlConnector.MySqlDbType.String).Value = modalite;
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
            connexion.Commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.String).Value = type;
            connexion.Commande.Parameters.Add("@nbrJour", MySqlConnector.MySqlDbType.Float).Value = nbrJourEscompte;
            connexion.Commande.Parameters.Add("@finMois", MySqlConnector.MySqlDbType.Float).Value = finMoisDateEscompte;
            connexion.Commande.Parameters.Add("@moisSuivant", MySqlConnector.MySqlDbType.Float).Value = moisSuivantDateEscompte;
            connexion.Commande.Parameters.Add("@escompte", MySqlConnector.MySqlDbType.Float).Value = escompte;
            connexion.Commande.Parameters.Add("@pers", MySqlConnector.MySqlDbType.Int16).Value = (int)personne;

            // Values are positional, so they must follow the table's column order: id, modalite,
            // description, escompte, day count, end of month, following month, type, personne.
            connexion.Commande.CommandText = "insert into modalitepaiement values(null, @modalite, @descrip, @escompte, @nbrJour, @finMois, @moisSuivant, @type, @pers);";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // Emptying the parameters after closing keeps these eight names off the shared command
            // before the next method adds its own.
            connexion.ViderParametres();
        }

        /// <summary>
        /// Update une modalité de paiement dans la base de donnée
        /// </summary>
        public void Update()
        {
            // The modalite column is not in the set list, so Update leaves the number as it is and
            // only the other seven columns follow the object.
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = description;
            connexion.Commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.String).Value = type;
            connexion.Commande.Parameters.Add("@nbrJour", MySqlConnector.MySqlDbType.Float).Value = nbrJourEscompte;
            connexion.Commande.Parameters.Add("@finMois", MySqlConnector.MySqlDbType.Float).Value = finMoisDateEscompte;
            connexion.Commande.Parameters.Add("@moisSuivant", MySqlConnector.MySqlDbType.Float).Value = moisSuivantDateEscompte;
            connexion.Commande.Parameters.Add("@escompte", MySqlConnector.MySqlDbType.Float).Value = escompte;
            connexion.Commande.Parameters.Add("@pers", MySqlConnector.MySqlDbType.Int16).Value = (int)personne;

            // The row is chosen by the id appended as text; an id that matches no row updates
            // nothing.
            connexion.Commande.CommandText = "update modalitepaiement set description = @descrip, escompte = @escompte, nombrejourescompte = @nbrJour, finmoisdateescompte = @finMois, moissuivantdateescompte = @moisSuivant, type = @type, personne = @pers where idmodalitepaiement = " + idModalitePaiement.ToString() + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Recupere l'identifiant d'une modalité par son numéro
        /// </summary>
        public static int GetIdModaliteParNo(string no, Personne pers)
        {
            connexion.Commande.Parameters.Add("@no", MySqlConnector.MySqlDbType.String).Value = no;
            // LIKE lets % and _ in no act as wildcards, limit 1 keeps the first matching row, and
            // the party kind is written into the SQL as its integer, so fournisseur gives personne
            // = 1.
            connexion.Commande.CommandText = "select idmodalitepaiement from modalitepaiement where modalite like @no and personne = " + (int)pers + " limit 1;";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            // Stays 0 when no row matches, so callers test for 0 rather than catch an exception.
            int id = 0;
            if (reader.Read())
            {
                id = reader.GetInt32(0);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return id;
        }

        /// <summary>
        /// Recupere la description d'une modalité par son numéro
        /// </summary>
        public static string GetDescriptionModaliteParNo(string no, Personne pers)
        {
            connexion.Commande.Parameters.Add("@no", MySqlConnector.MySqlDbType.String).Value = no;
            connexion.Commande.CommandText = "select description from modalitepaiement where modalite like @no and personne = " + (int)pers + " limit 1;";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            // An empty string is returned when no row matches.
            string desc = "";
            if (reader.Read())
            {
                desc = reader.GetString(0);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return desc;
        }

        /// <summary>
        /// Recupere la description d'une modalité par son Id
        /// </summary>
        public static string GetDescriptionModaliteParId(int id)
        {
            // The id is inserted as its decimal text, so 12 gives where idmodalitepaiement = 12;
            // an unknown id yields an empty string.
            connexion.Commande.CommandText = "select description from modalitepaiement where idmodalitepaiement = " + id + ";";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string desc = "";
            if (reader.Read())
            {
                desc = reader.GetString(0);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return desc;
        }

        /// <summary>
        /// Recupere le numéro d'une modalité par son Id
        /// </summary>
        public static string GetNumeroModaliteParId(int id)
        {
            // Returns the modalite column, the value the ParNo methods search on, or an empty
            // string for an unknown id.
            connexion.Commande.CommandText = "select modalite from modalitepaiement where idmodalitepaiement = " + id + ";";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            string num = "";
            if (reader.Read())
            {
                num = reader.GetString(0);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return num;
        }

        /// <summary>
        /// Retourne un type de modalité de paiement
        /// </summary>
        public static ModalitePaiement GetModaliteParId(int idModalite)
        {
            connexion.Commande.CommandText = "select * from modalitepaiement where idmodalitepaiement = " + idModalite + ";";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            // Stays null when no row has this id, so callers must check for null.
            ModalitePaiement modalite = null;         

            if (reader.Read())
            {
                // Fields are set directly from columns 0 to 8 in the order Insert writes them;
                // column 8 is read as Int16 and cast back to Personne.
                modalite = new ModalitePaiement(reader.GetInt32(0));
                modalite.modalite = reader.GetString(1);
                modalite.description = reader.GetString(2);
                modalite.escompte = reader.GetFloat(3);
                modalite.nbrJourEscompte = reader.GetFloat(4);
                modalite.finMoisDateEscompte = reader.GetFloat(5);
                modalite.moisSuivantDateEscompte = reader.GetFloat(6);
                modalite.type = reader.GetString(7);
                modalite.personne = (Personne)reader.GetInt16(8);
            }

            connexion.Fermer();

            return modalite;
        }

        /// <summary>
        /// Retourne une modalité par son numéro 
        /// </summary>
        public static ModalitePaiement GetModaliteParNum(string num, Personne pers)
        {
            // Unlike the ParNo methods, this matches modalite exactly with = and passes the party
            // kind as a parameter; only the first row read is returned.
            connexion.Commande.Parameters.Add("@num", MySqlConnector.MySqlDbType.String).Value = num;
            connexion.Commande.Parameters.Add("@pers", MySqlConnector.MySqlDbType.Int16).Value = (int)pers;
            connexion.Commande.CommandText = "select * from modalitepaiement where modalite = @num and personne = @pers;";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            ModalitePaiement modalite = null;

            if (reader.Read())
            {
                modalite = new ModalitePaiement(reader.GetInt32(0));
                modalite.modalite = reader.GetString(1);
                modalite.description = reader.GetString(2);
                modalite.escompte = reader.GetFloat(3);
                modalite.nbrJourEscompte = reader.GetFloat(4);
                modalite.finMoisDateEscompte = reader.GetFloat(5);
                modalite.moisSuivantDateEscompte = reader.GetFloat(6);
                modalite.type = reader.GetString(7);
                modalite.personne = (Personne)reader.GetInt16(8);
            }

            // ExecuteReader has already cleared the @num and @pers parameters, so the next
            // command on the shared connection does not find them.
            connexion.Fermer();

            return modalite;
        }

        /// <summary>
        /// Retourne une liste de modalité de paiement
        /// </summary>
        public static List<ModalitePaiement> GetListeModalite()
        {
            // Rows for both party kinds are returned, in the order the database sends them.
            connexion.Commande.CommandText = "select * from modalitepaiement;";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<ModalitePaiement> liste = new List<ModalitePaiement>();

            while (reader.Read())
            {
                // The full constructor is used because its argument order mirrors the column
                // order.
                ModalitePaiement modalite = new ModalitePaiement(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), 
                    reader.GetFloat(3), reader.GetFloat(4), reader.GetFloat(5), reader.GetFloat(6), reader.GetString(7),(Personne)reader.GetInt16(8));
                liste.Add(modalite);
            }

            connexion.Fermer();

            return liste;
        }

        /// <summary>
        /// Retourne une liste de modalité de paiement par personne
        /// </summary>
        public static List<ModalitePaiement> GetListeModaliteParPersonne(Personne pers)
        {
            // The group by modalite clause collapses rows sharing a number into one, so each
            // number appears once in the list for this party kind.
            connexion.Commande.CommandText = "select * from modalitepaiement where personne = " + (int)pers + " group by modalite;";

            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<ModalitePaiement> liste = new List<ModalitePaiement>();

            while (reader.Read())
            {
                // Column 7 (the type) is passed for the type argument here, as in
                // GetListeModalite.
                ModalitePaiement modalite = new ModalitePaiement(reader.GetInt32(0), reader.GetString(1), reader.GetString(2),
                    reader.GetFloat(3), reader.GetFloat(4), reader.GetFloat(5), reader.GetFloat(6), reader.GetString(7), (Personne)reader.GetInt16(8));
                liste.Add(modalite);
            }

            connexion.Fermer();

            return liste;
        }

        /// <summary>
        /// Retourne l'id d'une modalité grâce à sa description
        /// </summary>
        public static int GetIdModaliteParDescription(string descrip, Personne pers)
        {
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = descrip;
            // The description is matched with LIKE and without a limit; only the first row read is
            // used, and 0 means no match.
            connexion.Commande.CommandText = "select idmodalitepaiement from modalitepaiement where description like @descrip and personne = " + (int)pers + ";";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            int id = 0;
            if (reader.Read())
            {
                id = reader.GetInt32(0);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return id;
        }
    }
}
