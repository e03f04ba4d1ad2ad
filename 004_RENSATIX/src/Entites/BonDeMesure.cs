/*
 * Persists one record of the bondemesure table, linking a detail line, a transaction and a service
 * supplier with a comment and two timestamps. Like Balance, it goes through one shared static
 * connexion: each method sets the command text, binds parameters by name, executes, then calls
 * Fermer. Enregistrer asks IsExisteParId whether the current id is stored, then runs either an
 * UPDATE or an INSERT that leaves id to the database. GetBonDeMesureParId rebuilds an object from
 * a row by column position.
 */
using System;
using System.Text;

namespace RENSATIX.Entites
{
    public class BonDeMesure
    {
        #region Propriétés
        public int id { get; set; }
        public int idDetailFacture { get; set; }
        public int idTransaction { get; set; }
        public int idFournisseurService { get; set; }
        public string commentaire { get; set; }
        public DateTime dateDemande { get; set; }
        public DateTime dateImpression { get; set; }

        #endregion

        #region Membre de données

        /// <summary>
        /// Shared across all BonDeMesure calls; this class holds its own instance, separate from
        /// Balance.connexion.
        /// </summary>
        public static ConnexionMySQL connexion = new ConnexionMySQL();

        #endregion

        #region Constructeurs

        /// <summary>
        /// Leaves id at 0, commentaire null and both dates at DateTime.MinValue, the defaults for
        /// those types.
        /// </summary>
        public BonDeMesure() { }
        /// <summary>
        /// Omits id, so id stays 0, and Enregistrer inserts such an object unless a stored row has
        /// id 0.
        /// </summary>
        public BonDeMesure(int idDetailFacture, int idTransaction, int idFournisseurService, string commentaire, DateTime dateDemande, DateTime dateImpression)
        {
            this.idDetailFacture = idDetailFacture;
            this.idTransaction = idTransaction;
            this.idFournisseurService = idFournisseurService;
            this.commentaire = commentaire;
            this.dateDemande = dateDemande;
            this.dateImpression = dateImpression;
        }
        public BonDeMesure(int id, int idDetailFacture, int idTransaction, int idFournisseurService, string commentaire, DateTime dateDemande, DateTime dateImpression)
        {
            this.id = id;
            this.idDetailFacture = idDetailFacture;
            this.idTransaction = idTransaction;
            this.idFournisseurService = idFournisseurService;
            this.commentaire = commentaire;
            this.dateDemande = dateDemande;
            this.dateImpression = dateImpression;
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// HasRows is true for any matching row, so no Read is needed to answer.
        /// </summary>
        public static bool IsExisteParId(int id)
        {
            // Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT id FROM bondemesure WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlConnector.MySqlDataReader myReader = connexion.ExecuteReader();
            bool isExiste = myReader.HasRows;
            // Fermer la connexion
            connexion.Fermer();
            return isExiste;
        }

        public void Enregistrer()
        {
            // Ouvrir la connexion
            if( BonDeMesure.IsExisteParId(this.id))
                connexion.Commande.CommandText = "UPDATE bondemesure SET IdDetailFacture=@idDetailFacture, IdTransaction=@idTransaction, IdFournisseurService=@idFournisseurService, Commentaire=@commentaire, DateDemande=@dateDemande, DateImpression=@dateImpression WHERE Id=@id;";
            else 
                connexion.Commande.CommandText = "INSERT INTO bondemesure VALUES (null, @idDetailFacture, @idTransaction, @idFournisseurService, @commentaire, @dateDemande, @dateImpression);";

            // All seven parameters are added whichever statement was chosen, then given values by
            // name below.
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@idDetailFacture", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@idTransaction", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@idFournisseurService", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters.Add("@commentaire", MySqlConnector.MySqlDbType.String);
            connexion.Commande.Parameters.Add("@dateDemande", MySqlConnector.MySqlDbType.DateTime);
            connexion.Commande.Parameters.Add("@dateImpression", MySqlConnector.MySqlDbType.DateTime);


            connexion.Commande.Parameters["@id"].Value = this.id;
            connexion.Commande.Parameters["@idDetailFacture"].Value = this.idDetailFacture;
            connexion.Commande.Parameters["@idTransaction"].Value = this.idTransaction;
            connexion.Commande.Parameters["@idFournisseurService"].Value = this.idFournisseurService;
            connexion.Commande.Parameters["@commentaire"].Value = this.commentaire;
            connexion.Commande.Parameters["@dateDemande"].Value = this.dateDemande;
            connexion.Commande.Parameters["@dateImpression"].Value = this.dateImpression;

            connexion.ExecuteNonQuery();
            // Fermer la connexion
            connexion.Fermer();
        }

        /// <summary>
        /// Returns null when no row has this id, unlike the Balance lookups, which return an empty
        /// object.
        /// </summary>
        public static BonDeMesure GetBonDeMesureParId(int id)
        {
            // Ouvrir la connexion
            connexion.Commande.CommandText = "SELECT * FROM bondemesure WHERE Id=@id";            
            connexion.Commande.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32);
            connexion.Commande.Parameters["@id"].Value = id;
            MySqlConnector.MySqlDataReader myReader = connexion.ExecuteReader();            

            BonDeMesure bonDeMesure = null;

            if (myReader.HasRows)
            {
                // HasRows was checked first, so this Read lands on the first matching row.
                myReader.Read();

                // Positions 0 to 6 must follow the table's column order, which is also the
                // seven-argument constructor's order: id, detail, transaction, supplier, comment,
                // request date, print date.
                bonDeMesure = new BonDeMesure(
                    myReader.GetInt32(0),
                    myReader.GetInt32(1),
                    myReader.GetInt32(2),
                    myReader.GetInt32(3),
                    myReader.GetString(4),
                    myReader.GetDateTime(5),
                    myReader.GetDateTime(6)
                    );
            }
            // Fermer la connexion
            connexion.Fermer();

            return bonDeMesure;
        }

        #endregion
    }
}
