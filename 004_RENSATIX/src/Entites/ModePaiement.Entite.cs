/*
 * Maps rows of the modepaiement table to ModePaiement objects. Each instance carries an id, French
 * and English descriptions and a type. Instance methods write an object back, and static methods
 * read rows by id or by description. All methods share one static ConnexionMySQL, setting its
 * command text and parameters before each execution. Readers map columns 0 to 3 onto the
 * four-argument constructor as id, French description, English description, type, the same order
 * Insert writes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    class ModePaiement
    {
        /// <summary>
        /// Shared by every instance and static method; each call sets CommandText and adds
        /// parameters on the same command object.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        private int idModePaiement;
        private string type;
        private string descriptionFr;
        private string descriptionAn;

        /// <summary>
        /// Read-only: the id can be set only through a constructor.
        /// </summary>
        public int IdModePaiement { get => idModePaiement; }
        public string Type { get => type; set => type = value; }
        public string DescriptionFr { get => descriptionFr; set => descriptionFr = value; }
        public string DescriptionAn { get => descriptionAn; set => descriptionAn = value; }

        /// <summary>
        /// Builds an object holding only the id, with the descriptions and type left null.
        /// </summary>
        public ModePaiement(int idModePaiement) { this.idModePaiement = idModePaiement; }

        public ModePaiement(int idModePaiement, string descriptionFr, string descriptionAn, string type)
        {
            this.idModePaiement = idModePaiement;
            DescriptionFr = descriptionFr;
            DescriptionAn = descriptionAn;
            Type = type;
        }

        public void Insert()
        {
            // The parameter values are taken from the fields as they stand at call time, so set
            // the properties before calling Insert.
            connexion.Commande.Parameters.Add("@type", MySqlConnector.MySqlDbType.String).Value = type;
            connexion.Commande.Parameters.Add("@descripFr", MySqlConnector.MySqlDbType.String).Value = descriptionFr;
            connexion.Commande.Parameters.Add("@descripAn", MySqlConnector.MySqlDbType.String).Value = descriptionAn;
            // Passes null for the id column; this object's IdModePaiement is not updated with any
            // id the row receives.
            connexion.Commande.CommandText = "insert into modepaiement values(null, @descripfr, @descripAn, @type);";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // Clears the parameters after execution so the shared command does not carry them into
            // the next call.
            connexion.ViderParametres();
        }
        public void Modifier()
        {
            // Only the two descriptions are written; Type keeps its stored value whatever this
            // object holds.
            connexion.Commande.CommandText = "UPDATE modepaiement SET DescriptionFr=@descriptionFr, DescriptionAn=@descriptionAn WHERE idmodepaiement=@Id";
            connexion.Commande.Parameters.Add("@Id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@descriptionFr", MySqlConnector.MySqlDbType.String).Value = descriptionFr;
            connexion.Commande.Parameters.Add("@descriptionAn", MySqlConnector.MySqlDbType.String).Value = descriptionAn;
            connexion.Commande.Parameters["@Id"].Value = idModePaiement;
            connexion.ExecuteNonQuery();
        }

        public static List<ModePaiement> GetListeModePaiement()
        {
            connexion.Commande.CommandText = "select * from modepaiement;";
            connexion.Ouvrir();
            DbDataReader dbDataReader = connexion.ExecuteReader();
            List<ModePaiement> listeModePaiement = new List<ModePaiement>();
            // One object is built per row, so an empty table yields an empty list rather than
            // null.
            while (dbDataReader.Read())
            {
                ModePaiement modePaiement = new ModePaiement(dbDataReader.GetInt32(0), dbDataReader.GetString(1), dbDataReader.GetString(2), dbDataReader.GetString(3));
                listeModePaiement.Add(modePaiement);
            }
            connexion.Fermer();
            return listeModePaiement;
        }

        public static ModePaiement GetModeDePaiement(int ceId)
        {
            connexion.Commande.CommandText = "SELECT * FROM modepaiement WHERE Idmodepaiement = " + ceId + ";";
            MySqlConnector.MySqlDataReader dtrReader = connexion.ExecuteReader();
            ModePaiement modePaiement = null;
            // Only the first row is read; when no row has this id the method returns null.
            if (dtrReader.Read())
            {
                modePaiement = new ModePaiement(dtrReader.GetInt32(0), dtrReader.GetString(1), dtrReader.GetString(2), dtrReader.GetString(3));
            }
            connexion.Fermer();

            return modePaiement;
        }
        public static ModePaiement GetModeDePaiementParDescrip(string descripFr, string descripAn)
        {
            connexion.Commande.Parameters.Add("@descripFr", MySqlConnector.MySqlDbType.String).Value = descripFr;
            connexion.Commande.Parameters.Add("@descripAn", MySqlConnector.MySqlDbType.String).Value = descripAn;
            // Both descriptions must match for a row to be returned.
            connexion.Commande.CommandText = "SELECT * FROM modepaiement WHERE descriptionfr = @descripFr and descriptionan = @descripan;";
            MySqlConnector.MySqlDataReader dtrReader = connexion.ExecuteReader();
            ModePaiement modePaiement = null;
            if (dtrReader.Read())
            {
                modePaiement = new ModePaiement(dtrReader.GetInt32(0), dtrReader.GetString(1), dtrReader.GetString(2), dtrReader.GetString(3));
            }
            connexion.Fermer();

            return modePaiement;
        }
        public static ModePaiement GetModeDePaiementParDescrip(string descrip)
        {
            connexion.Commande.Parameters.Add("@descrip", MySqlConnector.MySqlDbType.String).Value = descrip;
            // Matches a row whose French or English description equals the text; when several
            // match, only the first row the reader returns is used, and null comes back when none
            // does.
            connexion.Commande.CommandText = "SELECT * FROM modepaiement WHERE descriptionfr = @descrip or descriptionan = @descrip;";
            MySqlConnector.MySqlDataReader dtrReader = connexion.ExecuteReader();
            ModePaiement modePaiement = null;
            if (dtrReader.Read())
            {
                modePaiement = new ModePaiement(dtrReader.GetInt32(0), dtrReader.GetString(1), dtrReader.GetString(2), dtrReader.GetString(3));
            }
            connexion.Fermer();

            return modePaiement;
        }

        public static string[] GetDescriptionParId(int id)
        {
            connexion.Commande.CommandText = "select descriptionfr, descriptionan from modepaiement where idmodepaiement = " + id + ";";
            MySqlConnector.MySqlDataReader dtrReader = connexion.ExecuteReader();

            // Index 0 holds the French description and index 1 the English one; both stay empty
            // strings when no row has this id.
            string[] strDescrip = { string.Empty, string.Empty };
            if (dtrReader.Read()) 
            {
                strDescrip[0] = dtrReader.GetString(0);
                strDescrip[1] = dtrReader.GetString(1);
            }
            connexion.Fermer();

            return strDescrip;
        }
    }
}
