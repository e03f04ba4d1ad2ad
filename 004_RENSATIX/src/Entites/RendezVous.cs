/*
 * Maps rows of the rendezvous table, each linking a service call to an installation occurrence, to
 * objects and writes them back. The three private ids come from the table's first three columns,
 * in order, and are set only by the constructor or by an insert. The public fields are filled only
 * by the list query, which joins the occurrence, its assignment, its status type and its
 * suppliers. Most methods use one static ConnexionMySQL by setting its command text and parameters
 * and then calling Fermer. The Mobile lookup and the first Ajouter overload open their own
 * Connexion instead, and the other overloads run on a command supplied by the caller.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Security.AccessControl;

namespace RENSATIX.Entites
{
    public class RendezVous
    {
        #region Attributs
        /// <summary>
        /// Key of the row, read from column 0; it stays 0 until the three-argument constructor or
        /// an Ajouter overload sets it, and Enregistrer uses it to choose between update and
        /// insert.
        /// </summary>
        private int idRendezVous;
        private int idAppelService;
        private int idOccurence;
        #endregion

        #region Getteurs
        public int IdRendezVous { get => idRendezVous; }
        public int IdAppelService { get => idAppelService; }
        public int IdOccurence { get => idOccurence; }
        #endregion
        #region Méthodes
        /// <summary>
        /// Display values filled only by GetListeRendezVousParIdAppelService; objects from the
        /// other readers keep the defaults here.
        /// </summary>
        public DateTime Date;
        public string Fournisseur;
        public string TypeHoraire;
        public string Statut;
        public bool Selectionne;
        public int IdFournService;
        public Color Couleur;
        /// <summary>
        /// True when the occurrence's assignment has a row in reparations, taken from column 10 of
        /// the list query.
        /// </summary>
        public bool ExisteDansBlReparation;
        #endregion

        #region Constructeurs
        public RendezVous()
        {

        }
        /// <summary>
        /// Arguments follow the column order of rendezvous (id, service-call id, occurrence id),
        /// which is why every reader passes ordinals 0, 1 and 2.
        /// </summary>
        public RendezVous(int id, int idAS, int idOcc)
        {
            this.idRendezVous = id;
            this.idAppelService = idAS;
            this.idOccurence = idOcc;
        }
        #endregion

        #region Methodes
        /// <summary>
        /// Shared by every method below that uses connexion, so each call overwrites the same
        /// command's text before running it.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();
        public static List<RendezVous> GetListeRendezVousParIdAppelService(int ceId)
        {
            List<RendezVous> listeRendezVous = new List<RendezVous>();

            // Ordinals 3 onward assume rv.* yields exactly the three rendezvous columns. Column 6
            // holds the occurrence's supplier names, each the display name when set or else the
            // plain name, joined with ', ' and turned into '' when there are none. Column 10 is
            // the repair id of the occurrence's assignment, or NULL when there is none.
            connexion.Commande.CommandText = "SELECT rv.*," +
                    "ass.type," +
                    "occ.date," +
                    "occ.idfournservice," +
                    "ifnull((select group_concat(ifnull(f.nom_affichage,f.nom) separator ', ') from installationoccurence_fs as occFs join fournisseur_s as f on f.idfournisseur = occFs.idfournisseur where occFs.idoccurence = rv.idoccurence),'')," +
                    "ty.descriptionfr," +
                    " ty.descriptionan," +
                    "ty.couleur," +
        "(select idreparations from reparations as rep where rep.idassignation = occ.idassignation) ExisteDansRaparation " +
                 "FROM rendezvous as rv " +
                    "join installationoccurence as occ on occ.id = rv.idoccurence " +
                    "join installationassignation as ass on ass.id = occ.idassignation " +
                    "join typeentite as ty on ty.id = occ.statut " +
                 "WHERE rv.idappelservice = @ceId;";
            connexion.Commande.Parameters.Add("@ceId", MySqlDbType.Int32).Value = ceId;

            MySqlDataReader rvReader = connexion.ExecuteReader();
            while (rvReader.Read())
            {
                RendezVous rv = new RendezVous(rvReader.GetInt32(0), rvReader.GetInt32(1), rvReader.GetInt32(2));
                // Column 3 is the assignment type stored as a small integer; it is cast to the
                // InstallationAssignation.Type enum and then turned into text.
                rv.TypeHoraire = InstallationAssignation.GetTypeToString((InstallationAssignation.Type)rvReader.GetInt16(3));
                rv.Date = rvReader.GetDateTime(4);
                rv.IdFournService = rvReader.GetInt32(5);
                rv.Fournisseur = rvReader.GetString(6);
                // Columns 7 and 8 hold the status description in French and English, and the
                // current language picks one.
                if (Langue.IsAnglais()) rv.Statut = rvReader.GetString(8); else rv.Statut = rvReader.GetString(7);
                // Column 9 is an HTML color string such as '#FF0000', which FromHtml turns into a
                // Color.
                rv.Couleur = ColorTranslator.FromHtml(rvReader.GetString(9));
                // Only NULL versus not-NULL matters here; the repair id itself is not kept.
                if (!rvReader.IsDBNull(10)) rv.ExisteDansBlReparation = true; else rv.ExisteDansBlReparation = false;
                listeRendezVous.Add(rv);
            }
            connexion.Fermer();

            return listeRendezVous;
        }

        /// <summary>
        /// Returns true when at least one row has this id; HasRows is read before Fermer, so the
        /// answer does not depend on reading the row.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            connexion.Commande.CommandText = "SELECT Id FROM rendezvous WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            MySqlDataReader competenceReader = connexion.ExecuteReader();
            bool exist = competenceReader.HasRows;
            connexion.Fermer();

            return exist;
        }

        /// <summary>
        /// retourne le rdv avec le id doccurence
        /// </summary>
        public static RendezVous GetRendezVousParIdOcc(int idOcc)
        {
            // Only the first matching row is read; with no match the result is null, and only the
            // three ids are filled.
            connexion.Commande.CommandText = "select * from rendezvous where idoccurence = @idOcc;";
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            connexion.Ouvrir();
            MySqlDataReader rvReader = connexion.ExecuteReader();

            RendezVous rv = null;
            if (rvReader.Read())
                rv = new RendezVous(rvReader.GetInt32(0), rvReader.GetInt32(1), rvReader.GetInt32(2));

            connexion.Fermer();
            return rv;
        }
        /// <summary>
        /// The caller owns the command and its connection, which must already be open since nothing
        /// here opens it.
        /// </summary>
        public static RendezVous GetRendezVousParIdOcc(MySqlCommand commande, int idOcc)
        {
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
            commande.CommandText = "select * from rendezvous where idoccurence = @idOcc;";

            MySqlDataReader rvReader = commande.ExecuteReader();

            RendezVous rv = null;
            if (rvReader.Read())
                rv = new RendezVous(rvReader.GetInt32(0), rvReader.GetInt32(1), rvReader.GetInt32(2));

            // Disposing the reader frees the connection for the caller's next command, and
            // clearing the parameters lets a later call on the same command add its parameters
            // afresh.
            rvReader.Dispose();
            commande.Parameters.Clear();
            return rv;
        }
        /// <summary>
        /// Same lookup on a fresh Connexion built from the optional database and address; the using
        /// block disposes it even when the query throws.
        /// </summary>
        public static RendezVous GetRendezVousParIdOccMobile(int idOcc, string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {
                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOcc;
                commande.CommandText = "select * from rendezvous where idoccurence = @idOcc;";
                commande.Connection.Open();
                MySqlDataReader rvReader = commande.ExecuteReader();

                RendezVous rv = null;
                if (rvReader.Read())
                    rv = new RendezVous(rvReader.GetInt32(0), rvReader.GetInt32(1), rvReader.GetInt32(2));

                commande.Connection.Close();
                commande.Parameters.Clear();
                return rv; 
            }
        }

        /// <summary>
        /// An object whose id was never set has id 0, so it is inserted unless a row with id 0
        /// exists.
        /// </summary>
        public void Enregistrer()
        {
            if (IsExisteParId(idRendezVous))
            {
                Modifier();
            }
            else
            {
                Ajouter();
            }
        }
        /// <summary>
        /// Inserts through its own Connexion; a null database or address is passed as is to the
        /// Connexion constructor.
        /// </summary>
        public void Ajouter(string database = null, string address = null)
        {
            using (Connexion connexion = new Connexion(database, address))
            {

                MySqlCommand commande = connexion.MySqlCommande;
                commande.Parameters.Add("@NoAppelService", MySqlDbType.Int32).Value = this.idAppelService;
                commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
                // The id is passed as null so the database assigns it. The new id is read back
                // into this object.
                commande.CommandText = "INSERT INTO rendezvous VALUES (null, @NoAppelService, @idOcc);";
                commande.Connection.Open();
                commande.ExecuteNonQuery();
                this.idRendezVous = (int)commande.LastInsertedId;
                commande.Connection.Close();
                commande.Parameters.Clear();

            }
        }
        /// <summary>
        /// Inserts on the caller's already-open command and stores the generated id, then clears
        /// the parameters so the command can be reused.
        /// </summary>
        public void Ajouter(MySqlCommand commande)
        {
            commande.Parameters.Add("@NoAppelService", MySqlDbType.Int32).Value = this.idAppelService;
            commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
            commande.CommandText = "INSERT INTO rendezvous VALUES (null, @NoAppelService, @idOcc);";
            commande.ExecuteNonQuery();
            this.idRendezVous = (int)commande.LastInsertedId;
            commande.Parameters.Clear();
        }
        /// <summary>
        /// Writes the current service-call and occurrence ids to the row keyed by this object's id.
        /// </summary>
        public void Modifier()
        {
            connexion.Commande.CommandText = "UPDATE rendezvous SET Id=@Id, idappelservice=@NoAppelService, idoccurence=@idOcc WHERE Id=@id;";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.idRendezVous;
            connexion.Commande.Parameters.Add("@NoAppelService", MySqlDbType.Int32).Value = this.idAppelService;
            connexion.Commande.Parameters.Add("@idOcc", MySqlDbType.Int32).Value = idOccurence;
            connexion.ExecuteNonQuery();
        }

        /// <summary>
        /// Removes the row with this object's id; an id with no row deletes nothing.
        /// </summary>
        public void Delete()
        {
            connexion.Commande.CommandText = "delete from rendezvous where id = @id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idRendezVous;
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }
        #endregion

    }
}
