/*
 * Holds one note or attachment row of the note_pj table, with static and instance methods that
 * read and write it through the MySqlCommand of a Connexion. EnregistrerNote looks the row up by
 * idNotePJ and idNote through Singleton's GetNotePj on the same open command, then updates that
 * row or inserts a new one. SupprimerNoteProduit targets one key pair, while Delete, UpdateTitre
 * and UpdateNote match on idNote alone. CreerFichier and VerifierFichier copy and check attachment
 * files on disk, and CreerFichier shows any I/O error in a message box instead of throwing it.
 */
using MySqlConnector;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public class Note_PJ
    {
        /// <summary>
        /// Values run from 1 to 11, so a typeNote of 0 matches none of these names.
        /// </summary>
        public enum TypeNote
        {
            Inventaire = 1,
            AppelService = 2,
            Facture = 3,
            Client = 4,
            fournisseur = 5,
            Soumission = 6,
            Requisition = 7,
            signatureLivraison = 8,
            signatureCueillette = 9,
            Transaction = 10,
            BonRetourClient = 11
        }
        /// <summary>
        /// notepj is the default value, so TypePieceJointe is notepj until it is set.
        /// </summary>
        public enum TypePJ
        {
            notepj,
            notecrm
        }

        public int idNotePJ { get; set; }
        public int idNote { get; set; }
        public string titre { get; set; }
        public string note { get; set; }
        public string path { get; set; }
        public DateTime dateNote { get; set; }
        public int typeNote { get; set; }
        public int afficher { get; set; }
        /// <summary>
        /// EnregistrerNote never reads this; an insert records the logged-in user from Auth
        /// instead.
        /// </summary>
        public int IdUsager { get; set; }
        /// <summary>
        /// Get-only, so only the constructor that takes a string user fills it; otherwise it stays
        /// null.
        /// </summary>
        public string Usager { get; }
        // pour gerer la pj par la Base de donnée 
        public byte[] PieceJointe { get; set; }
        /// <summary>
        /// No constructor or database method here sets or reads this.
        /// </summary>
        public string Extension { get; set; }

        /// <summary>
        /// Fills Usager from the name and leaves IdUsager at 0 and Extension at null.
        /// </summary>
        public Note_PJ(int idNotePJ, int idNote, string titre, string note, string path, DateTime dateNote, int typeNote, int afficher,string usager, byte[] piecejointe)
        {
            this.idNotePJ = idNotePJ;
            this.idNote = idNote;
            this.titre = titre;
            this.note = note;
            this.path = path;
            this.dateNote = dateNote;
            this.typeNote = typeNote;
            this.afficher = afficher;
            this.Usager = usager;
            this.PieceJointe = piecejointe;
        }

        /// <summary>
        /// Same as the string overload, but fills IdUsager and leaves Usager null.
        /// </summary>
        public Note_PJ(int idNotePJ, int idNote, string titre, string note, string path, DateTime dateNote, int typeNote, int afficher, int usager, byte[] piecejointe)
        {
            this.idNotePJ = idNotePJ;
            this.idNote = idNote;
            this.titre = titre;
            this.note = note;
            this.path = path;
            this.dateNote = dateNote;
            this.typeNote = typeNote;
            this.afficher = afficher;
            this.IdUsager = usager;
            this.PieceJointe = piecejointe;
        }

        public Note_PJ()
        {

        }

        /// <summary>
        /// Kept only in memory; no method here writes it to the database.
        /// </summary>
        public bool Selectionner { get; set; }
        public TypePJ TypePieceJointe { get; set; }

        /// <summary>
        /// Saves the note as an insert or an update depending on whether a row with both keys
        /// already exists.
        /// </summary>
        public static void EnregistrerNote(Note_PJ Note_PJ)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                // The connection is opened before the lookup because GetNotePJ receives this same
                // command object.
                cmd.Connection.Open();
                Note_PJ existNote = Singleton.GetInstance.GetDatabase2.GetNotePj.GetNotePJ(c.MySqlCommande,Note_PJ.idNotePJ, Note_PJ.idNote);

                if (existNote!=null)
                {
                    cmd.Parameters.Add("@IdNotePJ", MySqlDbType.Int32).Value = Note_PJ.idNotePJ;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = Note_PJ.idNote;
                    cmd.Parameters.Add("@titre", MySqlDbType.VarChar).Value = Note_PJ.titre;
                    cmd.Parameters.Add("@note", MySqlDbType.VarChar).Value = Note_PJ.note;
                    cmd.Parameters.Add("@cheminPJ", MySqlDbType.VarChar).Value = Note_PJ.path;
                    // Sent with the Date type, so any time of day in dateNote is not kept.
                    cmd.Parameters.Add("@dateNote", MySqlDbType.Date).Value = Note_PJ.dateNote;
                    cmd.Parameters.Add("@typeNote", MySqlDbType.Int32).Value = Note_PJ.typeNote;
                    cmd.Parameters.Add("@afficher", MySqlDbType.Int32).Value = Note_PJ.afficher;
                    cmd.Parameters.Add("@file", MySqlDbType.MediumBlob).Value = Note_PJ.PieceJointe;

                    // The update matches on both IdNotePJ and Id, so it changes at most the rows
                    // with that exact pair.
                    cmd.CommandText = "UPDATE note_pj SET titre=@titre,note=@note,cheminPieceJointe=@cheminPJ," +
                                      "dateNote=@dateNote,typeNote=@typeNote,afficher=@afficher,piece_jointe = @file" +
                                      " WHERE IdNotePJ = @IdNotePJ and Id = @id;";
                    cmd.ExecuteNonQuery();
                    // Clearing lets the same command be reused without leftover parameters.
                    cmd.Parameters.Clear();
                }
                else
                {
                    cmd.Parameters.Add("@IdNotePJ", MySqlDbType.Int32).Value = Note_PJ.idNotePJ;
                    cmd.Parameters.Add("@titre", MySqlDbType.VarChar).Value = Note_PJ.titre;
                    cmd.Parameters.Add("@note", MySqlDbType.VarChar).Value = Note_PJ.note;
                    cmd.Parameters.Add("@cheminPJ", MySqlDbType.VarChar).Value = Note_PJ.path;
                    cmd.Parameters.Add("@dateNote", MySqlDbType.Date).Value = Note_PJ.dateNote;
                    cmd.Parameters.Add("@typeNote", MySqlDbType.Int32).Value = Note_PJ.typeNote;
                    cmd.Parameters.Add("@afficher", MySqlDbType.Int32).Value = Note_PJ.afficher;
                    // The author comes from the current Auth user at save time, and 0 when no one
                    // is logged in.
                    cmd.Parameters.Add("@idUser", MySqlDbType.Int32).Value = Auth.Usager != null ? Auth.Usager.Id : 0;
                    cmd.Parameters.Add("@file", MySqlDbType.MediumBlob).Value = Note_PJ.PieceJointe;

                    // The values are positional, so they must follow the table's column order
                    // exactly; the second column always gets null.
                    cmd.CommandText = "INSERT INTO note_pj VALUES(@IdNotePJ, null, @titre,@note,@cheminPJ,@dateNote,@typeNote,@afficher, @idUser,@file);";
                    cmd.ExecuteNonQuery();
                    cmd.Parameters.Clear();
                }
                cmd.Connection.Close();
            }      
        }

        /// <summary>
        /// Removes only the row with this idNotePj and id pair, unlike Delete, which removes every
        /// row that shares the id.
        /// </summary>
        public static void SupprimerNoteProduit(int idNotePj, int id)
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idNotePj", MySqlDbType.Int32).Value = idNotePj;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                cmd.CommandText = "DELETE FROM note_pj WHERE IdNotePJ = @idNotePj and Id = @id";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Copies an attachment file and overwrites the destination, returning at once when source
        /// and destination are the same path so a file is never copied onto itself.
        /// </summary>
        public static void CreerFichier(string pathSource, string pathDestination)
        {
            if (pathSource == pathDestination)
                return;
            try
            {
                //S'assurer que le répertoire destination existe : sinon, le créer
                Directory.CreateDirectory(Path.GetDirectoryName(pathDestination));

                if (VerifierFichier(pathSource))
                {
                    File.Copy(pathSource, pathDestination, true);
                }
            }
            catch (Exception e)
            {
                // The error is shown to the user and swallowed, so callers cannot tell that the
                // copy failed.
                MessageBox.Show(e.Message);
            }
        }
        /// <summary>
        /// Returns true only when the file already exists; with canCreate it asks CreerFichier to
        /// prepare the destination's directory but still returns false.
        /// </summary>
        public static bool VerifierFichier(string path, bool canCreate = false)
        {
            if (File.Exists(path))
            {
                return true;
            }
            else
            {
                if (canCreate)
                {
                    // The call back into CreerFichier uses the default canCreate of false, so the
                    // two methods cannot loop.
                    CreerFichier("", path);
                }
                return false;
            }
        }

        /// <summary>
        /// Checks for a row by idNotePJ, title and type, ignoring idNote; a single matching row is
        /// enough to return true.
        /// </summary>
        public bool Exist()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@idNotePj", MySqlDbType.Int32).Value = idNotePJ;
                cmd.Parameters.Add("@titre", MySqlDbType.VarChar).Value = titre;
                cmd.Parameters.Add("@type", MySqlDbType.Int32).Value = typeNote;
                cmd.CommandText = "select id from note_pj where idNotePj = @idNotePj and titre = @titre and typenote = @type;";
                cmd.Connection.Open();
                // Only HasRows is read; no row content is used.
                MySqlDataReader dr = cmd.ExecuteReader();
                bool rep = dr.HasRows;
                cmd.Connection.Close();
                cmd.Parameters.Clear();
                return rep;
            }
        }

        /// <summary>
        /// Deletes every row whose Id equals idNote, whatever its idNotePJ.
        /// </summary>
        public void Delete()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                cmd.CommandText = "delete from note_pj where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Writes titre to every row whose Id equals idNote, not only the row with this idNotePJ.
        /// </summary>
        public void UpdateTitre()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                cmd.Parameters.Add("@titre", MySqlDbType.VarChar).Value = titre;
                cmd.CommandText = "update note_pj set titre = @titre where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }

        /// <summary>
        /// Like UpdateTitre, this writes note to every row that shares idNote.
        /// </summary>
        public void UpdateNote()
        {
            using (Connexion c = new Connexion(true))
            {
                MySqlCommand cmd = c.MySqlCommande;
                cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idNote;
                cmd.Parameters.Add("@note", MySqlDbType.VarChar).Value = note;
                cmd.CommandText = "update note_pj set note = @note where id = @id;";
                cmd.Connection.Open();
                cmd.ExecuteNonQuery();
                cmd.Connection.Close();
                cmd.Parameters.Clear();
            }
        }
    }
}
