/*
 * Stores and queries periods during which a service provider is unavailable: each period is a day
 * range with a reason and a flag saying whether the schedule is blocked. Every instance and every
 * static lookup shares one static ConnexionMySQL. Each call writes its statement text and
 * parameters into that connection's single command before executing it. Enregistrer chooses
 * between an update and an insert based on an existence check. The static readers rebuild objects
 * from table columns by position: id, start, end, reason, provider id, block flag.
 */
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public class Disponibilite
    {
        #region "Attributs"

        /// <summary>
        /// Stays 0 for an object built with the five-argument constructor until Ajouter stores the
        /// id the database generated. Modifier, Supprimer and IsExisteParId all locate the row by
        /// this value.
        /// </summary>
        private int idDispo;
        private int idFournService;
        /// <summary>
        /// du and au are both inclusive bounds: the two availability queries match a day equal to
        /// either end.
        /// </summary>
        private DateTime du;
        private DateTime au;
        private string raison;
        /// <summary>
        /// Stored as 0 or 1 through Convert.ToInt16; only periods with this flag set can make
        /// EstNonDisponibleEtHoraireBloque return true.
        /// </summary>
        private bool horaireBloque;

        #endregion

        #region "Propriétés"

        public int IdDispo
        {
            get { return idDispo; }
        }
        public DateTime Du
        {
            get { return du; }
            set { du = value; }
        }
        public DateTime Au
        {
            get { return au; }
            set { au = value; }
        }
        public string Raison
        {
            get { return raison; }
            set { raison = value; }
        }
        public int IdFournService
        {
            get { return idFournService; }
            set { idFournService = value; }
        }
        public  bool HoraireBloque
        {
            get { return horaireBloque; }
            set { horaireBloque = value; }
        }

        #endregion

        #region "Constructeurs"

        /// <summary>
        /// Builds a period that has not been saved yet, leaving idDispo at 0.
        /// </summary>
        public Disponibilite(DateTime du, DateTime au, string raison, int idFS, bool bloque)
        {
            this.du = du;
            this.au = au;
            this.raison = raison;
            this.idFournService = idFS;
            this.horaireBloque = bloque;
        }
        /// <summary>
        /// Used by the readers to rebuild a stored row together with its database id.
        /// </summary>
        public Disponibilite(int idDispo, DateTime du, DateTime au, string raison, int idFS, bool bloque)
        {
            this.idDispo = idDispo;
            this.du = du;
            this.au = au;
            this.raison = raison;
            this.idFournService = idFS;
            this.horaireBloque = bloque;
        }

        #endregion

        #region "Ajouté rien à persister"

        /// <summary>
        /// Neither property appears in any statement here, so values set on them are not saved or
        /// reloaded.
        /// </summary>
        public string NomAffichage { get; set; }
        public string StatutDisponibile { get; set; }

        #endregion

        /// <summary>
        /// Static, so every Disponibilite and every static lookup works on the same command object.
        /// A statement's text and parameters stay in it until ViderParametres is called.
        /// </summary>
        protected static ConnexionMySQL connexion = new ConnexionMySQL();
        /// <summary>
        /// The SELECT by id decides the branch: an object whose idDispo matches an existing row is
        /// updated, and any other is inserted and given a new id.
        /// </summary>
        public void Enregistrer()
        {
            if (IsExisteParId())
                Modifier();
            else
                Ajouter();
        }

        public void Ajouter()
        {
            // Keeps the reason column non-null for inserted rows, which the readers read back with
            // GetString(3).
            if (raison == null)
                raison = string.Empty;

            // Positional insert: NULL lets the database assign the id, and the remaining values
            // must follow the column order the readers expect (start, end, reason, provider id,
            // block flag).
            connexion.Commande.CommandText = "INSERT INTO disponibilite VALUES (NULL, @du, @au, @raison, @idFs, @bloque);";
            connexion.Commande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du;
            connexion.Commande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au;
            connexion.Commande.Parameters.Add("@raison", MySqlConnector.MySqlDbType.String).Value = raison;
            connexion.Commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = idFournService;
            connexion.Commande.Parameters.Add("@bloque", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(horaireBloque);

            connexion.ExecuteNonQuery();
            // Copies the generated key back, so a later Enregistrer or Supprimer on this object
            // targets the new row.
            this.idDispo = Convert.ToInt32(connexion.Commande.LastInsertedId);
        }

        public void Modifier()
        {
            // The provider id is not in the SET list, so this update cannot move a period to
            // another provider.
            connexion.Commande.CommandText = "UPDATE disponibilite SET DateDebut=@du, DateFin=@au, Raison=@raison, bloquer_horaire = @bloque " +
                "WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idDispo;
            connexion.Commande.Parameters.Add("@du", MySqlConnector.MySqlDbType.Date).Value = du;
            connexion.Commande.Parameters.Add("@au", MySqlConnector.MySqlDbType.Date).Value = au;
            connexion.Commande.Parameters.Add("@raison", MySqlConnector.MySqlDbType.String).Value = raison;
            connexion.Commande.Parameters.Add("@bloque", MySqlConnector.MySqlDbType.Int16).Value = Convert.ToInt16(horaireBloque);

            connexion.ExecuteNonQuery();
        }

        public void Supprimer()
        {
            connexion.Commande.CommandText = "DELETE FROM disponibilite WHERE Id=@Id";
            connexion.Commande.Parameters.Add("@Id", MySqlConnector.MySqlDbType.Int32).Value = idDispo;

            connexion.ExecuteNonQuery();
        }

        public bool IsExisteParId()
        {
            connexion.Commande.CommandText = "SELECT Id FROM disponibilite WHERE Id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idDispo;
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            // True when at least one row has this id; the reader is only tested for rows and is
            // never read.
            bool retour = dr.HasRows;
            connexion.Fermer();
            return retour;
        }

        #region Récupération

        public static List<Disponibilite> GetListeDisponibiliteParFournisseurService(int IdFournisseurService)
        {
            List<Disponibilite> listeDispo = new List<Disponibilite>();
            // Most recent end first: a period ending on day 20 is listed before one ending on day
            // 12. No match gives an empty list.
            connexion.Commande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService=@IdFournisseurService order by datefin desc";
            connexion.Commande.Parameters.Add("@IdFournisseurService", MySqlConnector.MySqlDbType.Int32).Value = IdFournisseurService;

            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();

            while (dr.Read())
            {
                Disponibilite dispo = new Disponibilite(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), dr.GetString(3), dr.GetInt32(4), Convert.ToBoolean(dr.GetInt16(5)));
                listeDispo.Add(dispo);
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return listeDispo;
        }

        public static Disponibilite GetDispo(int idDispo)
        {
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idDispo;
            connexion.Commande.CommandText = "SELECT * FROM disponibilite where id = @id;";
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            Disponibilite? b = null;
            // At most one row can match the id; with none, b stays null and null is returned.
            if (dr.Read())
            {
                b = (new Disponibilite(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), dr.GetString(3), dr.GetInt32(4), Convert.ToBoolean(dr.GetInt16(5))));
            }
            connexion.Fermer();
            connexion.ViderParametres();
            return b;
        }

        public static bool EstNonDisponibleEtHoraireBloque(int idFs, DateTime date)
        {
            connexion.Commande.Parameters.Add("@idFs", MySqlConnector.MySqlDbType.Int32).Value = idFs;
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            // A day D matches a period when start <= D <= end, comparing dates only. For example,
            // a blocked period from day 10 to day 12 matches a request on day 10, 11 or 12 but not
            // day 13. LIMIT 1 stops at the first hit because only existence matters.
            connexion.Commande.CommandText = "SELECT * FROM disponibilite WHERE IdFournisseurService=@idFs and date(@date) >= date(datedebut) and date(@date) <= date(datefin) and bloquer_horaire = 1 limit 1;";

            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            bool retour = dr.HasRows;
            connexion.Fermer();
            connexion.ViderParametres();
            return retour;
        }

        public static bool NonDisponibleParPoseurEtDateDemandee(int idPoseur, DateTime dateDemandee)
        {
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.DateTime).Value = dateDemandee;
            connexion.Commande.Parameters.Add("@idPoseur", MySqlConnector.MySqlDbType.Int32).Value = idPoseur;
            // Uses the same inclusive day-range test as EstNonDisponibleEtHoraireBloque but
            // without the bloquer_horaire filter, so any recorded period for the provider on that
            // day counts. date() drops the time part of dateDemandee.
            connexion.Commande.CommandText = "select id from disponibilite where idfournisseurservice = @idPoseur and (date(@date) >= date(datedebut) and date(@date) <= date(datefin));";
            connexion.Ouvrir();
            MySqlConnector.MySqlDataReader dr = connexion.ExecuteReader();
            bool retour = dr.HasRows;
            connexion.Fermer();
            return retour;
        }

        #endregion
    }
}
