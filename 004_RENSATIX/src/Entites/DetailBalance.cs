/*
 * Represents one line of a balance in the detailbalance table: a payment type, an amount, a
 * comment and a client tied to a balance id. The class offers static readers plus instance save
 * and delete methods. Each database method first calls nouvelleConnexion, which replaces the
 * public static connexion with a new ConnexionMySQL, so each statement binds parameters on a fresh
 * object. Enregistrer chooses between update and insert by calling Existe on the id. The two
 * cheque queries keep only lines whose payment mode in mode_paiement_s has type 1, either for one
 * balance or for all balances on a date.
 */
using System;
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    internal class DetailBalance
    {

        /// <summary>
        /// Public and static, and replaced on each call by nouvelleConnexion, so a reference kept
        /// elsewhere can point at an older connection object.
        /// </summary>
        public static ConnexionMySQL connexion;

        /// <summary>
        /// Called at the start of every database method in this class, so no statement inherits
        /// parameters or command text from an earlier one.
        /// </summary>
        public static void nouvelleConnexion()
        {
            connexion = new ConnexionMySQL();
        }

        public int id { get; set; }
        public int idBalance { get; set; }
        public int idTypePaiement { get; set; }
        public decimal Montant { get; set; }
        public string Commentaire { get; set; }
        public int idClient { get; set; }

        /// <summary>
        /// Empty line with all ids and Montant at 0 and an empty comment; getDetailBalance returns
        /// this shape when no row matches.
        /// </summary>
        public DetailBalance()
        {
            id = 0;
            idBalance = 0;
            idTypePaiement = 0;
            Montant = 0;
            Commentaire = "";
            idClient = 0;
        }

        public DetailBalance(int id, int idBalance, int idTypePaiement, decimal Montant, string Commentaire, int idClient)
        {
            this.id = id;
            this.idBalance = idBalance;
            this.idTypePaiement = idTypePaiement;
            this.Montant = Montant;
            this.Commentaire = Commentaire;
            this.idClient = idClient;
        }

        /// <summary>
        /// For new lines: id is set to 0, and that is the value Nouveau inserts into the id column.
        /// </summary>
        public DetailBalance(int idBalance, int idTypePaiement, decimal Montant, string Commentaire, int idClient)
        {
            this.id = 0;
            this.idBalance = idBalance;
            this.idTypePaiement = idTypePaiement;
            this.Montant = Montant;
            this.Commentaire = Commentaire;
            this.idClient = idClient;
        }

        public static DetailBalance getDetailBalance(int id)
        {
            nouvelleConnexion();
            // Default instance returned when nothing matches, so callers get an object with id 0
            // rather than null.
            DetailBalance detailBalance = new DetailBalance();
            connexion.Commande.CommandText = "SELECT * FROM detailbalance WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            MySqlDataReader lecteur = connexion.ExecuteReader();
            if (lecteur.Read())
            {
                // Columns are read by position 0 to 5: id, idBalance, idTypePaiement, Montant,
                // Commentaire, idClient, the same order Nouveau inserts.
                detailBalance = new DetailBalance(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDecimal(3), lecteur.GetString(4), lecteur.GetInt32(5));
            }
            connexion.Fermer();
            return detailBalance;
        }

        public static List<DetailBalance> getListeDetailBalance(int idBalance)
        {
            nouvelleConnexion();
            connexion.Commande.CommandText = "SELECT * FROM detailbalance WHERE idBalance=@idBalance";
            connexion.Commande.Parameters.Add("@idBalance", MySqlDbType.Int32).Value = idBalance;
            MySqlDataReader lecteur = connexion.ExecuteReader();
            // Empty list when the balance has no lines.
            List<DetailBalance> liste = new List<DetailBalance>();
            while (lecteur.Read())
            {
                liste.Add(new DetailBalance(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDecimal(3), lecteur.GetString(4), lecteur.GetInt32(5)));
            }
            connexion.Fermer();
            return liste;
        }

        public static List<DetailBalance> getListeDetailBalanceCheques(int idBalance)
        {
            nouvelleConnexion();
            // Added before CommandText; named parameters are matched at execution, so the order
            // does not matter. The value 1 filters mode_paiement_s.type.
            connexion.Commande.Parameters.Add("@check", MySqlDbType.Int16).Value = 1;
            // SELECT * returns the detailbalance columns (t1) first, so positions 0 to 5 still map
            // to the constructor. The LEFT JOIN keeps lines whose idClient has no client_s row.
            // The inner join drops lines whose payment mode is missing or has another type.
            connexion.Commande.CommandText = "SELECT * FROM detailbalance AS t1 JOIN mode_paiement_s AS t2 ON t2.idmode_paiement = t1.idTypePaiement LEFT JOIN client_s AS t3 ON t3.Idclient = t1.idClient WHERE t1.idBalance=@idBalance AND t2.type = @check";
            connexion.Commande.Parameters.Add("@idBalance", MySqlDbType.Int32).Value = idBalance;
            MySqlDataReader lecteur = connexion.ExecuteReader();
            List<DetailBalance> liste = new List<DetailBalance>();
            while (lecteur.Read())
            {
                liste.Add(new DetailBalance(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDecimal(3), lecteur.GetString(4), lecteur.GetInt32(5)));
            }
            connexion.Fermer();
            return liste;
        }

        public static List<DetailBalance> getListeDetailBalanceCheques(DateTime date)
        {
            nouvelleConnexion();
            connexion.Commande.Parameters.Add("@check", MySqlDbType.Int16).Value = 1;
            // Same filter, applied through the balance table to every balance with the given date,
            // so lines from several balances can come back together.
            connexion.Commande.CommandText = "SELECT * FROM detailbalance AS t1 JOIN mode_paiement_s AS t2 ON t2.idmode_paiement = t1.idTypePaiement LEFT JOIN client_s AS t3 ON t3.Idclient = t1.idClient JOIN balance AS t4 ON t4.id = t1.idBalance WHERE t4.date=@date AND t2.type = @check";
            connexion.Commande.Parameters.Add("@date", MySqlDbType.Date).Value = date;
            MySqlDataReader lecteur = connexion.ExecuteReader();
            List<DetailBalance> liste = new List<DetailBalance>();
            while (lecteur.Read())
            {
                liste.Add(new DetailBalance(lecteur.GetInt32(0), lecteur.GetInt32(1), lecteur.GetInt32(2), lecteur.GetDecimal(3), lecteur.GetString(4), lecteur.GetInt32(5)));
            }
            connexion.Fermer();
            return liste;
        }

        public static bool Existe(int id)
        {
            nouvelleConnexion();
            connexion.Commande.CommandText = "SELECT id FROM detailbalance WHERE id=@id";
            connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
            MySqlDataReader lecteur = connexion.ExecuteReader();
            DetailBalance detailBalance = new DetailBalance();
            // True as soon as one row is read; Fermer is called in both branches before returning.
            if (lecteur.Read())
            {
                connexion.Fermer();
                return true;
            }
            else
            {
                connexion.Fermer();
                return false;
            }

        }

        public void Nouveau()
        {

            try
            {
                nouvelleConnexion();
                // The id is inserted explicitly from the property, including the 0 set by the
                // constructors that take no id.
                connexion.Commande.CommandText = "INSERT INTO detailbalance VALUES (@id, @idBalance, @Type,@Montant,@Commentaire,@idClient);";
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                connexion.Commande.Parameters.Add("@idBalance", MySqlDbType.Int32).Value = idBalance;
                connexion.Commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = idTypePaiement;
                connexion.Commande.Parameters.Add("@Montant", MySqlDbType.Decimal).Value = Montant;
                connexion.Commande.Parameters.Add("@Commentaire", MySqlDbType.String).Value = Commentaire;
                connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                connexion.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Closes before rethrowing; the new Exception carries only the message, so callers
                // no longer see the original exception type.
                connexion.Fermer();
                throw new Exception(ex.Message);
            }
            connexion.Fermer();
        }

        public void Enregistrer()
        {
            // Existe opens and closes its own connection; the update below then starts another.
            if (Existe(id))
            {
                try
                {
                    nouvelleConnexion();
                    // SET id=@id writes the same value matched in WHERE, so the row keeps its id.
                    connexion.Commande.CommandText = "UPDATE detailbalance SET id=@id, idBalance=@idBalance,idTypePaiement=@Type,Montant=@Montant,Commentaire=@Commentaire,idClient=@idClient WHERE id=@id;";
                    connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    connexion.Commande.Parameters.Add("@idBalance", MySqlDbType.Int32).Value = idBalance;
                    connexion.Commande.Parameters.Add("@Type", MySqlDbType.Int32).Value = idTypePaiement;
                    connexion.Commande.Parameters.Add("@Montant", MySqlDbType.Decimal).Value = Montant;
                    connexion.Commande.Parameters.Add("@Commentaire", MySqlDbType.String).Value = Commentaire;
                    connexion.Commande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idClient;
                    connexion.ExecuteNonQuery();
                }
                catch (Exception ex)
                {
                    connexion.Fermer();
                    throw new Exception(ex.Message);
                }
                connexion.Fermer();
            }
            else
            {
                // No row has this id, so insert instead; this lets Enregistrer serve both new and
                // loaded lines.
                Nouveau();
            }
        }

        /// <summary>
        /// Returns false if the delete throws, and true otherwise, including when no row had this
        /// id.
        /// </summary>
        public bool Supprimer()
        {
            try
            {
                nouvelleConnexion();
                connexion.Commande.CommandText = "DELETE FROM detailbalance WHERE id=@id;";
                connexion.Commande.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                connexion.ExecuteNonQuery();
            }
            catch (Exception)
            {
                connexion.Fermer();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Removes every line of one balance in one statement; also returns true when the balance
        /// had no lines.
        /// </summary>
        public static bool SupprimerParIdBalance(int idBalance)
        {
            try
            {
                nouvelleConnexion();
                connexion.Commande.CommandText = "DELETE FROM detailbalance WHERE idBalance=@idBalance;";
                connexion.Commande.Parameters.Add("@idBalance", MySqlDbType.Int32).Value = idBalance;
                connexion.ExecuteNonQuery();
            }
            catch (Exception)
            {
                connexion.Fermer();
                return false;
            }
            return true;
        }
    }
}
