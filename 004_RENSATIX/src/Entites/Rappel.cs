/*
 * Builds, saves and finds reminders tied to a user, an order detail line and a transaction. Each
 * query method comes in two forms. The plain form uses the shared static ConnexionMySQL and does
 * Ouvrir, execute, then Fermer itself. The "2" form runs on a MySqlCommand the caller supplies,
 * never opens or closes its connection, and clears that command's parameters afterwards. Every
 * reader maps columns by position as idrappel, idusager, commentaire, date_rappel, type,
 * iddetail_commande, traite, idtransaction, the same order Insert writes. A Rappel is created with
 * its ids only, then the other fields are filled from the row or by setters.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe utilisée pour gérer le backorder et les rappels personnalisés d'un client.
    /// </summary>
    public class Rappel
    {
        #region attributs et propriétés

        /// <summary> Attribut utilisé pour BDD.</summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Propriété qui contient la clef primaire dans la table Rappel de la BDD
        /// </summary>
        private int idRappel;
        /// <summary>
        /// Read-only; only the constructor sets it, so a Rappel saved with Insert keeps the id it
        /// was built with.
        /// </summary>
        public int IdRappel { get { return idRappel; } }

        /// <summary>
        /// Propriété qui contient id du client.
        /// </summary>
        private int idUsager;
        public int IdUsager {get { return idUsager; } }

        /// <summary>
        /// Propriété qui contient id du detail de commande 
        /// du backorder correspondant a ce rappel.
        /// </summary>
        private int idDetailCommande;
        public int IdDetailCommande { get { return idDetailCommande; } }
        
        /// <summary>
        /// Prop qui contient le/les commentaire(s) lies a ce rappel.
        /// </summary>
        private string commentaire;
        public string Commentaire { get { return commentaire; }
            set { commentaire = value; }
        }

        /// <summary>
        /// Prop qui contient la date du rappel.
        /// </summary>
        private DateTime dateDeRappel;
        /// <summary>
        /// Only the date part is saved: Insert and Update bind dateDeRappel.Date, so any time of
        /// day is dropped.
        /// </summary>
        public DateTime DateDeRappel{ get { return dateDeRappel; }
            set { dateDeRappel = value; }
        }

        /// <summary>
        /// Prop qui contient le type de rappel.
        /// </summary>
        private Type typeDeRappel;
        public Type TypeDeRappel { get { return typeDeRappel; }
            set { typeDeRappel = value; }
        }

        /// <summary>
        /// Prop flag indiquant si le rappel a ete traite ou non.
        /// </summary>
        private bool traite;
        public bool Traite { get { return traite; }
            set { traite = value; }
        }

        /// <summary>
        /// prop contenant le numero de transaction poue ce rappel
        /// </summary>
        private int idTransaction;
        public int IdTransaction { get { return idTransaction; } }

        /// <summary>
        /// Reference, Client and Details are never read from or written to the rappel table by any
        /// method here.
        /// </summary>
        public string Reference { get; set; }

        public string Client { get; set; }

        public string Details { get; set; }

        /// <summary>
        /// Type de rappel possible.
        /// </summary>
        public enum Type
        {
            /// <summary>
            /// Stored as its integer value in the type column: backOrder is 0 and transaction is 1;
            /// GetLstRappelParUsager keeps only type 0.
            /// </summary>
            backOrder,
            transaction
        }

        #endregion

        #region constructeur
        /// <summary>
        /// Constructeur minimal pour la classe.
        /// Le rappel a été sauvegardé et ceci le récupère
        /// Le reste du rappel sera rempli par des méthodes.
        /// </summary>
        /// <param name="idRappel">Id du rappel sauvegarde.</param>
        /// <param name="idUsager">Id de l'usager relie.</param>
        public Rappel(int idRappel, int idUsager, int idDtlComm, int idTransac)
        {
            // Fields not passed in keep their defaults until filled: commentaire null,
            // dateDeRappel DateTime.MinValue, typeDeRappel backOrder, traite false.
            this.idRappel = idRappel;
            this.idUsager = idUsager;
            this.idDetailCommande = idDtlComm;
            this.idTransaction = idTransac;
        }
        #endregion

        public string FormattedDate => this.DateDeRappel.ToString("yyyy-MM-dd");
        /// <summary>
        /// Whole days from DateDeRappel to now, truncated toward zero: a reminder dated midnight
        /// two days ago, read at noon, gives 2 (2.5 days); a future date gives zero or a negative
        /// number.
        /// </summary>
        public int Retard => (DateTime.Now - this.DateDeRappel).Days;

        #region CRUD
        /// <summary>
        /// méthode pour inserer un nouveau rappel dans la BDD.
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateDeRappel.Date;
            // The enum is stored as its integer and the bool as 0 or 1, the forms the readers
            // convert back with a cast and Convert.ToBoolean.
            connexion.Commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeDeRappel;
            connexion.Commande.Parameters.Add("@idDtlComm", MySqlDbType.Int32).Value = idDetailCommande;
            connexion.Commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt32( traite);
            connexion.Commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;

            // Values must follow the table's column order; null is passed for idrappel, and the
            // key the database gives the row is not read back into this object.
            connexion.Commande.CommandText = "insert into rappel values" +
                "(null, @idUsager, @commentaire, @date, @type, @idDtlComm, @traite, @idTransac);";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            // Clearing the parameters keeps them from piling up on the shared command, where the
            // next Add of the same name would clash.
            connexion.ViderParametres();
        }
        /// <summary>
        /// Same insert as Insert, but on the caller's command; that command's connection must
        /// already be open, since nothing here opens it.
        /// </summary>
        public void Insert2(MySqlCommand commande)
        {
            commande.Parameters.Add("@idUsager", MySqlDbType.Int32).Value = idUsager;
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateDeRappel.Date;
            commande.Parameters.Add("@type", MySqlDbType.Int16).Value = (int)typeDeRappel;
            commande.Parameters.Add("@idDtlComm", MySqlDbType.Int32).Value = idDetailCommande;
            commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt32(traite);
            commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;

            commande.CommandText = "insert into rappel values" +
                "(null, @idUsager, @commentaire, @date, @type, @idDtlComm, @traite, @idTransac);";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// méthode pour sauvegarder les changements pour ce rappel.
        /// </summary>
        public void Update()
        {
            // Only commentaire, date_rappel and traite are changed; the user, detail, type and
            // transaction columns keep their stored values.
            connexion.Commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateDeRappel.Date;
            connexion.Commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt32(traite);

            connexion.Commande.CommandText = "update rappel set commentaire = @commentaire, " +
                "date_rappel = @date, traite = @traite where idrappel = " + idRappel + ";";

            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Same update as Update on the caller's already-open command, whose parameters are cleared
        /// afterwards so it can be reused.
        /// </summary>
        public void Update2(MySqlCommand commande)
        {
            commande.Parameters.Add("@commentaire", MySqlDbType.String).Value = commentaire;
            commande.Parameters.Add("@date", MySqlDbType.Date).Value = dateDeRappel.Date;
            commande.Parameters.Add("@traite", MySqlDbType.Int16).Value = Convert.ToInt32(traite);

            commande.CommandText = "update rappel set commentaire = @commentaire, " +
                "date_rappel = @date, traite = @traite where idrappel = " + idRappel + ";";

            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }

        /// <summary>
        /// méthode pour supprimer un rappel de la BDD.
        /// </summary>
        public void Delete()
        {
            // Removes the single row whose idrappel matches; no parameters are bound, so none need
            // clearing.
            connexion.Commande.CommandText = "delete from rappel where idrappel = "
                + idRappel + ";";
            connexion.Ouvrir();
            connexion.ExecuteNonQuery();
            connexion.Fermer();
        }
        /// <summary>
        /// Same delete on the caller's open command.
        /// </summary>
        public void Delete2(MySqlCommand commande)
        {
            commande.CommandText = "delete from rappel where idrappel = "
                + idRappel + ";";
            commande.ExecuteNonQuery();
            commande.Parameters.Clear();
        }
        #endregion

        #region recheche de rappel(s) par différentes méthodes.

        /// <summary>
        /// méthode pour récupérer un rappel relié a un detail de commande
        /// </summary>
        /// <returns>rappel si trouvé. null sinon.</returns>
        public static Rappel GetRappelParUsagerEtDtlComm(int idUsager, int idDtlComm)
        {
            // Returns the first row matching both the user and the detail line, or null when none
            // matches.
            connexion.Commande.CommandText = "select * from rappel where idusager = "
                + idUsager + " and iddetail_commande = " + idDtlComm + ";";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();

            Rappel rappel = null;
            if (reader.Read())
            {
                rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                // The type column is read as a short and cast to the enum; traite is read as a
                // short and nonzero becomes true.
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));
            }

            connexion.Fermer();

            return rappel;
        }
        public static Rappel GetRappelParUsagerEtDtlComm2(MySqlCommand commande, int idUsager, int idDtlComm, bool ignorerUsager = false)
        {
            // With ignorerUsager true the user filter is left out, so idDtlComm 42 yields "select
            // * from rappel where  iddetail_commande = 42;" and matches a reminder of any user.
            commande.CommandText = "select * from rappel where " + (ignorerUsager ? "" : "idusager = " + idUsager + " and ") + " iddetail_commande = " + idDtlComm + ";";

            MySqlDataReader reader = commande.ExecuteReader();

            Rappel rappel = null;
            if (reader.Read())
            {
                rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));
            }

            // The reader is disposed before returning because the caller's connection cannot run
            // another command on that connection while a reader is still open.
            reader.Dispose();

            commande.Parameters.Clear();

            return rappel;
        }

        /// <summary>
        /// méthode pour récupérer un rappel relié a un detail de commande
        /// </summary>
        /// <returns>rappel si trouvé. null sinon.</returns>
        public static Rappel GetRappelParDtlComm(int idDtlComm)
        {
            // Looks up by detail line alone, whatever the user; only the first row returned is
            // kept.
            connexion.Commande.CommandText = "select * from rappel where iddetail_commande = " + idDtlComm + ";";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();

            Rappel rappel = null;
            if (reader.Read())
            {
                rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));
            }

            connexion.Fermer();

            return rappel;
        }
        public static Rappel GetRappelParDtlComm2(MySqlCommand commande, int idDtlComm)
        {
            // Same lookup as GetRappelParDtlComm on the caller's open command.
            commande.CommandText = "select * from rappel where iddetail_commande = " + idDtlComm + ";";

            MySqlDataReader reader = commande.ExecuteReader();

            Rappel rappel = null;
            if (reader.Read())
            {
                rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));
            }

            reader.Dispose();

            commande.Parameters.Clear();

            return rappel;
        }

        /// <summary>
        /// méthode pour récupérer la liste des rappels backorder pour 
        /// un client.
        /// </summary>
        /// <returns>liste de rappels, possiblement vide.</returns>
        public static List<Rappel> GetLstRappelParUsager(int idUsager)
        {
            // Today at midnight is bound as @date, so with the date() calls the filter keeps
            // reminders dated today or earlier.
            connexion.Commande.Parameters.Add("@date", MySqlDbType.DateTime).Value = DateTime.Now.Date;

            // Keeps only unhandled (traite = 0) backOrder (type = 0) reminders of the user that
            // are due; an empty list means none are due.
            connexion.Commande.CommandText = "select * from rappel where idusager = " + idUsager + " and date(date_rappel) <= date(@date) and traite = 0 and type = 0;";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();

            List<Rappel> lstRappel = new List<Rappel>();
            while (reader.Read())
            {
                var rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));

                lstRappel.Add(rappel);
            }

            connexion.Fermer();
            connexion.ViderParametres();

            return lstRappel;
        }

        public static List<Rappel> GetLstRappelParUsagerEtTransac(int idUsager, int idTransac)
        {
            // Returns every reminder of the user for this transaction, of any type and handled or
            // not, oldest date first; the list may be empty.
            connexion.Commande.CommandText = "select * from rappel where idusager  = "
                + idUsager + " and idtransaction = " + idTransac + " order by date_rappel;";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();

            List<Rappel> lstRappel = new List<Rappel>();
            while (reader.Read())
            {
                var rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));

                lstRappel.Add(rappel);
            }

            connexion.Fermer();

            return lstRappel;
        }

        /// <summary>
        /// méthode pour récupérer un rappel
        /// </summary>
        /// <param name="idRappel">id rappel dans la bd</param>
        /// <returns>rappel si trouvé, null sinon.</returns>
        public static Rappel GetRappel(int idRappel)
        {
            // Looks up by primary key, so at most one row is expected; null if the id is not in
            // the table.
            connexion.Commande.CommandText = "select * from rappel where idrappel = " + idRappel + ";";

            connexion.Ouvrir();

            MySqlDataReader reader = connexion.ExecuteReader();

            Rappel rappel = null;
            if (reader.Read())
            {
                rappel = new Rappel(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(5), reader.GetInt32(7));
                rappel.commentaire = reader.GetString(2);
                rappel.dateDeRappel = reader.GetDateTime(3);
                rappel.typeDeRappel = (Type)reader.GetInt16(4);
                rappel.traite = Convert.ToBoolean(reader.GetInt16(6));
            }

            connexion.Fermer();

            return rappel;
        }

        #endregion
    }
}
