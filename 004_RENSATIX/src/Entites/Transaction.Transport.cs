using MySqlConnector;
using static RENSATIX.Comptabilite.Client;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Pour une transaction de vente, le vendeur doit contacter un transporteur pour livrer des produits A non à sa commande comme comme pour une commande de materiaux<br/>
    /// Cela permet au vendeur de s'assurer qu'il y a un transporteur pour livrer les produits A non à sa commande<br/>
    /// Et aussi au bon de livraison d'avoir des informations sur le transporteur prevu
    /// </summary>
    public partial class Transaction
    {
        /// <summary>
        /// Pour une transaction de vente, le vendeur doit contacter un transporteur pour livrer des produits à non à sa commande comme pour une commande de materiaux<br/>
        /// Cela permet au vendeur de s'assurer qu'il y a un transporteur pour livrer les produits A non à sa commande<br/>
        /// Et aussi au bon de livraison d'avoir des informations sur le transporteur prevu
        /// </summary>
        public partial class Transport
        {
            #region Insert, Update, Delete
            #region Update
            /// <summary>
            /// Mise a jour dans la base de donnée du mode de paiement a 60 jours fin de mois aprés réception (Scenario 2 de TFS 51810)
            /// </summary>
            /// <param name="commande"></param>
            /// <param name="modePmt"></param>
            public void UpdateModePaiement(MySqlCommand commande, EntenteTransport.ModeDePaiement modePmt)
            {
                // The caller supplies the command and owns its connection and transaction; this
                // method only adds parameters, runs the statement and clears them so the same
                // command can be reused for the next statement.
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdTransport;
                // The enum value is cast to its integer and sent as a small integer, so the stored
                // column holds the numeric value of ModeDePaiement; renumbering that enum changes
                // the meaning of rows already saved.
                commande.Parameters.Add("@mode", MySqlDbType.Int16).Value = (int)modePmt;
                commande.CommandText = $"update transactions_transport set mode_paiement = @mode where idtransactions_transport = @id;";
                commande.ExecuteNonQuery();
                // Clearing afterwards matters because a reused command would otherwise still carry
                // @id and @mode, and adding them again to the next statement would put the same
                // name on the command twice.
                commande.Parameters.Clear();
            }
            #endregion
            #endregion
        }
    }
}
