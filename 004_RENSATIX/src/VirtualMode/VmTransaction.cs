using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENSATIX.Entites;


namespace RENSATIX.VirtualMode
{
    /// <summary>
    /// Classe virtuelle d'un objet Facture
    /// </summary>
    public class VmTransaction
    {
        /// <summary>
        /// Reference de la facture (Id de la transaction)
        /// </summary>
        public int Reference;
        
        /// <summary>
        /// Date de la transaction
        /// </summary>
        public DateTime DateTransaction;

        /// <summary>
        /// Date de la facture
        /// </summary>
        public DateTime DateFacture;

        /// <summary>
        /// Numero de la facture
        /// </summary>
        public string NoFacture;

        /// <summary>
        /// Le vendeur de la facture
        /// </summary>
        public string Vendeur;

        /// <summary>
        /// Le client de la facture
        /// </summary>
        public string Client;

        /// <summary>
        /// Livree a de la facture
        /// </summary>
        public string LivreA;

        /// <summary>
        /// Prix total de la facture
        /// </summary>
        public decimal Total;

        /// <summary>
        /// Type de la transaction
        /// </summary>
        public Notification.TypeTransaction TypeTransaction;

        /// <summary>
        /// Ctor des facture virtuelle
        /// </summary>
        /// <param name="reference">Numero de reference de la transaction</param>
        /// <param name="noFact">No de la facture</param>
        /// <param name="client">Le client qui a fait la facture</param>
        /// <param name="vendeur">Le vendeur de la facture</param>
        /// <param name="st">Le prix total de la facture</param>
        public VmTransaction(int reference,DateTime dateTransac, string noFact,DateTime dateFact,string client, string vendeur, decimal st, Notification.TypeTransaction type, string livreA)
        {
            this.Reference = reference;
            this.DateTransaction = dateTransac;
            this.NoFacture = noFact;
            this.DateFacture = dateFact;
            this.Client = client;
            this.Vendeur = vendeur;
            this.Total = st;
            this.TypeTransaction = type;
            this.LivreA = livreA;
        }

        /// <summary>
        /// Shared connection. Its parameters are cleared after each read.
        /// </summary>
        private static ConnexionMySQL connexion = new ConnexionMySQL();

        /// <summary>
        /// Permet d'avoir les factures à partir d'une date donnée
        /// </summary>
        /// <param name="date">La date a partir de laquelle il faut faire la recherche</param>
        /// <returns>Retourne toutes les factures à partir d'une date donnée</returns>
        public static List<VmTransaction> GetLstTransaction(DateTime date)
        {
            // Only the calendar day is compared, so the time part is dropped here and in the SQL
            // date().
            connexion.Commande.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = date.Date;
            // One row per invoice number and transaction. Each line's discounted unit price is
            // rounded to 2 decimals before it is multiplied by the quantity, then the line is
            // rounded again. Example: 19.99 at 0.15 gives 16.99, and 3 of them give 50.97. A
            // missing seller shows as '???'.
            connexion.Commande.CommandText = "select t.reference, t.datetransaction, dtl.nofacture, dtl.datefacturerensatix, t.nomclient, ifnull((select concat(u.prenom, ' ', u.nom) from usager as u where u.id = t.idusagervendeur), '???'), ifnull(sum(cast(dtl.qtecommande * cast(dtl.prix - (dtl.prix * dtl.escomptepourcentage) as decimal(10, 2)) as decimal(10, 2))), 0), t.typetransaction, concat(t.expediea1, ' ', t.expediea2, ' ', t.expediea3) from detail_transaction as dtl join transaction as t on t.id = dtl.idtransaction where date(dtl.datefacturerensatix) >= date(@date) group by dtl.nofacture, t.id;";
            MySqlConnector.MySqlDataReader reader = connexion.ExecuteReader();
            List<VmTransaction> transa = new List<VmTransaction>();
            try
            {
                while (reader.Read())
                {
                    // The ordinals follow the select list. Column 7 is cast straight to
                    // Notification.TypeTransaction.
                    transa.Add(new VmTransaction(reader.GetInt32(0), reader.GetDateTime(1), reader.GetString(2), reader.GetDateTime(3), reader.GetString(4), reader.GetString(5), reader.GetDecimal(6), (Notification.TypeTransaction)reader.GetInt32(7), reader.GetString(8)));
                }
            }
            finally
            {
                reader.Close();
                connexion.Fermer();
                // Removes @date so the next call can add it again to the shared command.
                connexion.ViderParametres();
            }
            return transa;
        }
    }
}
