/*
 * Holds one image attached to a product, category, subcategory or branch and writes it to the
 * image table. The constructor sets the id, owner and display fields. ByteImage, MimeType and URL
 * are set afterwards through properties and are read by Insert and Update. Insert adds a row and
 * stores the new id in IdImage, Update replaces the blob and MIME type for the owning entity, and
 * UpdateAltText changes the alt text of the row named by IdImage. Each method opens its own
 * Connexion, optionally aimed at another database and address.
 */
using MySqlConnector;
using System;
using System.Data;

namespace RENSATIX.Entites
{
    public class Image
    {
        /// <summary>
        /// Stored as integers in the entite column, so the number assigned to each member must not
        /// change.
        /// </summary>
        public enum Entite
        {
            /// <summary>
            /// Représente un PRODUIT
            /// </summary>
            produit = 0,
            categorie = 1,
            sousCategorie = 2,
            succursale = 3
        }

        /// <summary>
        /// Stored as an integer in the typeImg position of the insert; changing a member's number
        /// changes how existing rows read.
        /// </summary>
        public enum TypeImage
        {
            blob = 0,
            url = 1
        }
        

        /// <summary>
        /// Identifiant de l'image
        /// </summary>
        public int IdImage { get; set; }

        /// <summary>
        /// Id de l'entité reliée
        /// </summary>
        public int IdEntite { get; }

        /// <summary>
        /// Image blob à enregistrer dans la Base de données MySQL
        /// </summary>
        public byte[] ByteImage { get; set; }

        /// <summary>
        /// Type mime de l'image
        /// </summary>
        public string MimeType { get; set; }

        /// <summary>
        /// Type de l'entité (Produit/catégorie/Sous-catégorie)
        /// </summary>
        public Entite TypeEntite { get; }

        /// <summary>
        /// Texte alternatif de l'image
        /// </summary>
        public string AltText { get; set; }

        /// <summary>
        /// Ordre d'affichage de l'image s'il y a plus d'une image par entité
        /// </summary>
        public int Ordre { get; set; }

        /// <summary>
        /// URL à mettre en place si c'est une image sur le web plutôt que stockée en BD
        /// </summary>
        public string URL { get; set; }

        /// <summary>
        /// Type de l'image (BD ou URL)
        /// </summary>
        public TypeImage TypeDeImage { get; set; }

        /// <summary>
        /// IdEntite and TypeEntite have no setter, so an image's owner is fixed here.
        /// </summary>
        public Image(int idImg, int idEntite, Entite typeEntite, string altText, int ordre, TypeImage type)
        {
            IdImage = idImg;
            IdEntite = idEntite;
            TypeEntite = typeEntite;
            AltText = altText;
            Ordre = ordre;
            TypeDeImage = type;
        }

        /// <summary>
        /// Ajoute une ligne dans la table Image
        /// </summary>
        public void Insert(string database = null, string address = null)
        {
            // Blank or whitespace-only alt text and URL are stored as NULL rather than as empty
            // text, and the properties themselves become null.
            if (String.IsNullOrWhiteSpace(AltText)) AltText = null;
            if (String.IsNullOrWhiteSpace(URL)) URL = null;
            using (Connexion c = new Connexion(database, address, true, 0, null, null))
            {
                MySqlCommand requete = c.MySqlCommande;
                requete.Parameters.Add("@idEntite", MySqlDbType.Int32).Value = IdEntite;
                requete.Parameters.Add("@img", MySqlDbType.LongBlob).Value = ByteImage;
                requete.Parameters.Add("@type", MySqlDbType.String).Value = MimeType;
                requete.Parameters.Add("@typeEntite", MySqlDbType.Int16).Value = (Int32)TypeEntite;
                requete.Parameters.Add("@alt", MySqlDbType.String).Value = AltText;
                requete.Parameters.Add("@ordre", MySqlDbType.Int16).Value = Ordre;
                requete.Parameters.Add("@url", MySqlDbType.String).Value = URL;
                requete.Parameters.Add("@typeImg", System.Data.DbType.Int16).Value = (int)TypeDeImage;
                // Values are positional, so they must follow the table's column order. The leading
                // null lets the database assign the id, and the other two nulls store NULL in
                // those columns.
                requete.CommandText = "insert into image values(null, @idEntite, @img, @type, @typeEntite,null,@alt,null,@ordre,@url,@typeImg);";
                requete.Connection.Open();
                requete.ExecuteNonQuery();
                requete.Connection.Close();
                requete.Parameters.Clear();
                // LastInsertedId stays on the command after execution, so it can still be read
                // after Clear. This is the step that gives a new Image its id.
                IdImage = Convert.ToInt32(requete.LastInsertedId);
            }
        }

        /// <summary>
        /// Matches rows by owner id and entity type, not by IdImage, so every image row of that
        /// entity gets the same blob and MIME type. Alt text, order and URL are left untouched.
        /// </summary>
        public void Update(string database = null, string address = null)
        {
            using (Connexion c = new Connexion(database, address, true, 0, null, null))
            {
                MySqlCommand requete = c.MySqlCommande;
                requete.Parameters.Add("@idEntite", MySqlDbType.Int32).Value = IdEntite;
                requete.Parameters.Add("@img", MySqlDbType.LongBlob).Value = ByteImage;
                requete.Parameters.Add("@type", MySqlDbType.String).Value = MimeType;
                requete.Parameters.Add("@typeEntite", MySqlDbType.Int16).Value = (Int32)TypeEntite;
                requete.CommandText = "update image set image = @img, mime_type = @type where identite = @idEntite and entite = @typeEntite;";
                requete.Connection.Open();
                requete.ExecuteNonQuery();
                requete.Connection.Close();
                requete.Parameters.Clear();
            }
        }

        public void UpdateAltText(string altText, string database = null, string address = null)
        {
            // Only the database row changes; the AltText property keeps its old value. The row is
            // found by IdImage, so a new image needs Insert first.
            if (String.IsNullOrWhiteSpace(altText)) altText = null;
            using (Connexion c = new Connexion(database, address, true, 0, null, null))
            {
                MySqlCommand requete = c.MySqlCommande;
                requete.Parameters.Add("@id", MySqlDbType.Int32).Value = IdImage;
                requete.Parameters.Add("@alt", MySqlDbType.String).Value = altText;
                requete.CommandText = "update image set alt_text = @alt where idimage = @id;";
                requete.Connection.Open();
                requete.ExecuteNonQuery();
                requete.Connection.Close();
                requete.Parameters.Clear();
            }
        }
    }
}
