using System;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Classe servant à lier le numéro de transaction avec le numéro de facture dans le but d'avoir une meilleure précision lors de la sélection de la facture dans
    /// le module de facturation et recevabilité dans l'onglet du même nom dans le module TPS
    /// </summary>
    public class TransitionFacturation
    {
        /// <summary>
        /// Connexion au serveur MySQL
        /// </summary>
        static ConnexionMySQL connexion = new ConnexionMySQL();

        int idTransaction;
        string noFacture;

        public int IdTransaction { get => idTransaction; }
        public string NoFacture { get => noFacture; }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="idTransac">Id de la transaction</param>
        /// <param name="fac">Numéro de la facture</param>
        public TransitionFacturation(int idTransac, string fac)
        {
            this.idTransaction = idTransac;
            this.noFacture = fac;
        }

        /// <summary>
        /// Méthode servant à récupérer le transfert avec l'Id de la transaction
        /// </summary>
        /// <param name="idTransac">Id de la transaction</param>
        /// <returns>Transfert</returns>
        public static TransitionFacturation GetTransition(int idTransac)
        {
            // The connection and its command are static and shared by every instance, so
            // parameters added here stay on the command until ViderParametres runs; a call that
            // throws before then leaves "@idTransac" behind for the next query.
            connexion.Commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransac;
            connexion.Commande.CommandText = "select * from transition_facturation where idtransaction = @idTransac;";
            connexion.Ouvrir();

            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();

            TransitionFacturation transition = null;

            // Only the first matching row is read; if several rows share this transaction id, the
            // others are ignored, and null is returned when none match.
            if(reader.Read())
            {
                // Column order is assumed to be idtransaction then nofacture, because the query
                // selects every column.
                transition = new TransitionFacturation(reader.GetInt32(0), reader.GetString(1));
            }

            connexion.Fermer();
            connexion.ViderParametres();
            return transition;
        }

        /// <summary>
        /// Méthode servant à entrer dans la base de données un transfert entre une transaction et une facture
        /// </summary>
        public void Insert()
        {
            connexion.Commande.Parameters.Add("@idTransac", MySqlConnector.MySqlDbType.Int32).Value = idTransaction;
            connexion.Commande.Parameters.Add("@fac", MySqlConnector.MySqlDbType.String).Value = noFacture;
            connexion.Commande.CommandText = "insert into transition_facturation values(@idTransac, @fac);";
            // Ouvrir is not called here, so this relies on ExecuteNonQuery handling the opening of
            // the connection itself.
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }

        /// <summary>
        /// Méthode servant à éliminer le transfert table avec le numéro de facture
        /// </summary>
        public void Delete()
        {
            connexion.Commande.Parameters.Add("@facture", MySqlConnector.MySqlDbType.String).Value = noFacture;
            // Deletion goes by invoice number rather than by transaction id, so every link to this
            // invoice is removed.
            connexion.Commande.CommandText = "delete from transition_facturation where nofacture = @facture;";
            connexion.ExecuteNonQuery();
            connexion.ViderParametres();
        }        
    }
}
