/*
 * Maps a price list, stored as a file in a blob, to a row of liste_de_prix, and a nested Dossier
 * class maps the folders that group those lists in dossier_liste_prix. Every database method
 * follows the same sequence. It builds a Connexion from the optional database and address, takes
 * its MySqlCommand, binds parameters, sets the SQL, opens, executes, closes, and clears the
 * parameters. Insert methods copy the new auto-increment key back into the object, so a later
 * Update or Delete on that same instance targets the new row.
 */
using MySqlConnector;


using System;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public class ListePrix
    {
        public enum TypeLigne
        {
            dossier = 0,
            listeprix = 1
        }
        /// <summary>
        /// No constructor sets this field, so it stays at the enum's default value, dossier (0),
        /// until a caller assigns it.
        /// </summary>
        public TypeLigne TypeLine;
        /// <summary>
        /// Holds the name as it was at construction. Assigning Nom later leaves this value
        /// unchanged.
        /// </summary>
        public string NomTemp;
        public int IdListePrix { get; set; }

        public string Nom { get; set; }
        public byte[] PieceJointe_Blob { get; set; }

        /// <summary>
        /// Read-only: only a constructor can set the extension, and no database method here writes
        /// it after Insert.
        /// </summary>
        public string Extension { get; }

        public DateTime DateCreation { get; set; }

        public int IdUsager { get; set; }
        public int? IdDossier { get; set; }

        public string NomDossier;

        /// <summary>
        /// Use this constructor when the attachment bytes are at hand, as Insert and Update both
        /// send PieceJointe_Blob.
        /// </summary>
        public ListePrix(int id, string nom, byte[] pj_blob, string extension, DateTime datecreation, int idusager, int? iddossier = null)
        {
            IdListePrix = id;
            Nom = nom;
            NomTemp = Nom;
            PieceJointe_Blob = pj_blob;
            Extension = extension;
            DateCreation = datecreation;
            IdUsager = idusager;
            IdDossier = iddossier;

        }

        /// <summary>
        /// Leaves PieceJointe_Blob null, so an Insert or Update on an instance built this way sends
        /// null for the attachment.
        /// </summary>
        public ListePrix(int id, string nom, string extension, DateTime datecreation, int idusager, int? iddossier = null)
        {
            IdListePrix = id;
            Nom = nom;
            NomTemp = Nom;
            Extension = extension;
            DateCreation = datecreation;
            IdUsager = idusager;
            IdDossier = iddossier;
        }

        public void Insert(string database = null, string address = null)
        {
            // Treats folder id 0 as "no folder" and stores NULL, so an unfiled list never refers
            // to a folder row with id 0.
            if (IdDossier == 0)
                IdDossier = null;
            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                cmd.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                cmd.Parameters.Add("@ext", MySqlDbType.String).Value = Extension;
                cmd.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateCreation;
                cmd.Parameters.Add("@idusager", MySqlDbType.Int32).Value = IdUsager;
                cmd.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = IdDossier;

                // The values are positional: null lets the database assign idliste_prix, and the
                // rest must follow the table's column order.
                cmd.CommandText = $"insert into liste_de_prix values(null, @nom, @pj, @ext,@date,@idusager,@iddossier);";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();

                // For example, if the server gives the new row key 42, IdListePrix becomes 42.
                IdListePrix = Convert.ToInt32(cmd.LastInsertedId); ;

            }
        }

        public void UpdateIdDossier(string database = null, string address = null)
        {
            if (IdDossier == 0)
                IdDossier = null;
            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdListePrix;
                cmd.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = IdDossier;
                cmd.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;

                // After the 0-to-null step above, a value of 0 moves the list out of its folder.
                cmd.CommandText = $"update liste_de_prix set iddossier = @iddossier where idliste_prix = @id";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Rewrites the folder, name and blob. date_creation is set to the current local time, not
        /// to DateCreation, so the stored date becomes the time of the last edit.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            if (IdDossier == 0)
                IdDossier = null;
            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdListePrix;
                cmd.Parameters.Add("@iddossier", MySqlDbType.Int32).Value = IdDossier;
                cmd.Parameters.Add("@pj", MySqlDbType.LongBlob).Value = PieceJointe_Blob;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;
                cmd.Parameters.Add("@edit", DbType.DateTime).Value = DateTime.Now;

                cmd.CommandText = $"update liste_de_prix set iddossier = @iddossier, nom = @nom, piece_jointe = @pj, date_creation = @edit where idliste_prix = @id";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
        /// <summary>
        /// Changes only the name column; the folder and blob stay as stored.
        /// </summary>
        public void UpdateNom(string database = null, string address = null)
        {
            if (IdDossier == 0)
                IdDossier = null;
            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdListePrix;
                cmd.Parameters.Add("@nom", MySqlDbType.String).Value = Nom;

                cmd.CommandText = $"update liste_de_prix set nom = @nom where idliste_prix = @id";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Removes the row whose key matches IdListePrix. The object keeps its values and could be
        /// inserted again as a new row.
        /// </summary>
        public void Delete(string database = null, string address = null)
        {
            using (Connexion cnn = new Connexion(database, address))
            {
                MySqlCommand cmd = cnn.MySqlCommande;

                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdListePrix;

                cmd.CommandText = $"delete from liste_de_prix where idliste_prix = @id;";

                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Folder that groups price lists through their IdDossier.
        /// </summary>
        public class Dossier
        {
            public int IdDossier { get; set; }
            public string NomDossier { get; set; }

            public Dossier(int iddossier, string nomdossier)
            {
                IdDossier = iddossier;
                NomDossier = nomdossier;
            }
            public void Insert(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@nomdossier", MySqlDbType.String).Value = NomDossier;

                    cmd.CommandText = $"insert into dossier_liste_prix values(null, @nomdossier);";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // Gives the folder its database key, which lists then need as their IdDossier
                    // to be filed in it.
                    IdDossier = Convert.ToInt32(cmd.LastInsertedId);
                }
            }
            public void Update(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDossier;
                    cmd.Parameters.Add("@nomdossier", MySqlDbType.String).Value = NomDossier;

                    // Only the folder name changes. The lists inside keep their link, as it rests
                    // on the unchanged id.
                    cmd.CommandText = $"update dossier_liste_prix set nom_dossier = @nomdossier where iddossier = @id;";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
            public void Delete(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;

                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = IdDossier;

                    // One command runs two statements: it removes the folder, then every price
                    // list whose iddossier matches. Deleting a folder therefore also deletes the
                    // lists filed in it, not only the link to them.
                    cmd.CommandText = $"delete from dossier_liste_prix where iddossier = @id; delete from liste_de_prix where iddossier = @id";

                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }

    }
}
