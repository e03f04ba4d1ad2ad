/*
 * Saves and reads rows of the grandlivre table, each keyed by an accounting group and holding
 * three more text columns. All database access goes through one static ConnexionMySQL shared by
 * the whole class. Each method sets CommandText and adds parameters on its Commande before
 * executing. Enregistrer first asks glExiste whether the group is stored, then runs either the
 * UPDATE in Modifier or the INSERT in Ajouter. The static lookups return null, an empty list or an
 * empty string when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public class GrandLivre
    {
        /// <summary>
        /// Static, so every GrandLivre instance and every static lookup share a single connection
        /// helper and its command.
        /// </summary>
        protected static ConnexionMySQL connexion = new ConnexionMySQL();
        private string groupeAcomba;
        private string achat;
        private string vente;
        private string description;
        public string GroupeAcomba { get => groupeAcomba; set => groupeAcomba = value; }
        public string Achat { get => achat; set => achat = value; }
        public string Vente { get => vente; set => vente = value; }
        public string Description { get => description; set => description = value; }

        public GrandLivre()
        {
        }

        public GrandLivre(string groupeAcomba, string achat, string vente, string description)
        {
            GroupeAcomba = groupeAcomba;
            Achat = achat;
            Vente = vente;
            Description = description;
        }

        /// <summary>
        /// Works as an upsert keyed on GroupeAcomba: an existing group has its other three columns
        /// overwritten, and a new group is inserted.
        /// </summary>
        public void Enregistrer()
        {
            if (glExiste(GroupeAcomba))
            {
                this.Modifier();
            }
            else
            {
                this.Ajouter();
            }
        }

        public void Ajouter()
        {
            // The INSERT names no columns, so the four values must follow the table's column
            // order: GroupeAcomba, Achat, Vente, Description.
            connexion.Commande.CommandText =
            "INSERT INTO grandlivre VALUES (@groupeAcomba, @achat, @vente, @description)";

            connexion.Commande.Parameters.Add("@groupeAcomba", MySqlDbType.String).Value = GroupeAcomba;
            connexion.Commande.Parameters.Add("@achat", MySqlDbType.String).Value = Achat;
            connexion.Commande.Parameters.Add("@vente", MySqlDbType.String).Value = Vente;
            connexion.Commande.Parameters.Add("@description", MySqlDbType.String).Value = Description;
            connexion.ExecuteNonQuery();
        }

        public void Modifier()
        {
            // The group key is never changed here; it only selects the row, so a group that is not
            // stored is left without any row.
            connexion.Commande.CommandText =
            "UPDATE grandlivre SET Achat=@achat, Vente=@vente, Description=@description WHERE GroupeAcomba=@groupeAcomba";

            connexion.Commande.Parameters.Add("@groupeAcomba", MySqlDbType.String).Value = GroupeAcomba;
            connexion.Commande.Parameters.Add("@achat", MySqlDbType.String).Value = Achat;
            connexion.Commande.Parameters.Add("@vente", MySqlDbType.String).Value = Vente;
            connexion.Commande.Parameters.Add("@description", MySqlDbType.String).Value = Description;

            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Matches with exact equality, so a group counts as existing only when that exact group
        /// is stored.
        /// </summary>
        public static bool glExiste(string groupe)
        {
            connexion.Commande.CommandText = "SELECT * FROM grandlivre WHERE GroupeAcomba=@groupe";
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.String).Value = groupe;
            MySqlDataReader result = connexion.ExecuteReader();

            // HasRows is captured before Fermer so the answer does not depend on the reader after
            // the connection helper is closed.
            bool estExistant = result.HasRows;
            connexion.Fermer();
            return estExistant;
        }

        /// <summary>
        /// Returns the group's row, or null when the group is not stored; columns 0 to 3 reach the
        /// constructor in table order.
        /// </summary>
        public static GrandLivre GetGLParGroupe(string groupe)
        {
            connexion.Commande.CommandText = "SELECT * FROM grandlivre WHERE GroupeAcomba=@groupe";
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.String).Value = groupe;
            MySqlDataReader result = connexion.ExecuteReader();

            GrandLivre gl = null;
            if (result.Read())
            {
                gl = new GrandLivre(result.GetString(0), result.GetString(1), result.GetString(2), result.GetString(3));
            }

            connexion.Fermer();
            return gl;
        }

        /// <summary>
        /// Returns every row in table order, or an empty list when the table is empty.
        /// </summary>
        public static List<GrandLivre> GetListeGL()
        {
            connexion.Commande.CommandText = "SELECT * FROM grandlivre";
            MySqlDataReader result = connexion.ExecuteReader();

            List<GrandLivre> listeGL = new List<GrandLivre>();
            GrandLivre g = null;
            while (result.Read())
            {
                g = new GrandLivre(result.GetString(0), result.GetString(1), result.GetString(2), result.GetString(3));
                listeGL.Add(g);
            }
            connexion.Fermer();
            return listeGL;
        }

        /// <summary>
        /// Maps a category code to its accounting group through the cached category list. An
        /// unknown code searches with an empty group.
        /// </summary>
        public static GrandLivre GetGLParCategorie(string categorie)
        {
            Entites.Categories cat = Singleton.GetInstance.LstCategories2.Find(c => c.Code == categorie);
            string gr = string.Empty;
            if (cat != null)
                gr = cat.CategorieAcomba;
            connexion.Commande.CommandText = "SELECT * FROM grandlivre WHERE GroupeAcomba=@groupe";
            connexion.Commande.Parameters.Add("@groupe", MySqlDbType.String).Value = gr;
            MySqlDataReader result = connexion.ExecuteReader();

            GrandLivre gl = null;
            if (result.Read())
            {
                gl = new GrandLivre(result.GetString(0), result.GetString(1), result.GetString(2), result.GetString(3));
            }
            connexion.Fermer();
            return gl;
        }

        /// <summary>
        /// Returns only the vente column for a group, or an empty string when no row matches; it is
        /// the one method in this class that calls Ouvrir before executing.
        /// </summary>
        public static string GetCompteVenteParGroupeAcomba(string grAcomba)
        {
            connexion.Commande.Parameters.Add("@grAcom",MySqlDbType.String).Value = grAcomba;
            connexion.Commande.CommandText = "select vente from grandlivre where groupeacomba = @grAcom;";
            connexion.Ouvrir();
            MySqlDataReader sqlReader = connexion.ExecuteReader();
            string cpt = string.Empty;

            if (sqlReader.Read())
                cpt = sqlReader.GetString(0);

            connexion.Fermer();
            return cpt;
        }
    }
}
