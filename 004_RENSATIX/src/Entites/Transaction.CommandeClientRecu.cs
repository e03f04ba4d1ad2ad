/*
 * Maps one row of transactions_commande_client, a client order attached to a transaction, to an
 * object and writes it through a MySqlCommand supplied by the caller. Insert stores the creation
 * fields and writes NULL to the six modification and approval columns. Update later fills only
 * those six columns, and Delete removes rows; both match on the transaction id. Each method adds
 * its own parameters and text, executes, then clears the parameters so the caller can reuse the
 * command. None of the methods opens a connection, so the caller must have the command's
 * connection open.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        // tfs 42873 20210126 ajout du courriel et droit usager dans la commande client
        public class CommandeClientRecu
        {
            #region Proprietes
            /// <summary>
            /// Row key for Update and Delete, which both match on idtransaction rather than on
            /// IdCommandeClient.
            /// </summary>
            public int IdTransaction { get; set; }
            public int IdCommandeClient { get; set; }
            public string NumeroCommandeClient { get; set; }
            public string Compagnie { get; set; }
            public string Courriel { get; set; }
            public int IdUsagerClient { get; set; }
            public string NomUsagerClient { get; set; }
            public DateTime DateCreation { get; set; }
            /// <summary>
            /// The modification and approval fields below are nullable. Insert ignores them and
            /// writes NULL, and only Update persists them.
            /// </summary>
            public int? IdUsagerModification { get; set; }
            public string NomUsagerModification { get; set; }
            public string CourrielUsagerModification { get; set; }
            public DateTime? DateUsagerModification { get; set; }
            public int? IdUsagerApprobation { get; set; }
            public DateTime? DateApprobation { get; set; }
            #endregion

            #region Constructeurs
            /// <summary>
            /// Assigns each argument as given, with no checks. Placeholder values such as 0 or
            /// DateTime.MinValue stay on the object until Update turns them into null.
            /// </summary>
            public CommandeClientRecu(int idtransac, int idcommclient, string numcommclient, string compagnie, string courriel, int idusager, string nomusager, DateTime datecreation, int? idusagermodif, string nomusagermodif, string courrielusagermodif, DateTime? dateusagermodif, int? idusagerapprobation, DateTime? dateapprobation)
            {
                this.IdTransaction = idtransac;
                this.IdCommandeClient = idcommclient;
                this.NumeroCommandeClient = numcommclient;
                this.Compagnie = compagnie;
                this.Courriel = courriel;
                this.IdUsagerClient = idusager;
                this.NomUsagerClient = nomusager;
                this.DateCreation = datecreation;
                this.IdUsagerModification = idusagermodif;
                this.NomUsagerModification = nomusagermodif;
                this.CourrielUsagerModification = courrielusagermodif;
                this.DateUsagerModification = dateusagermodif;
                this.IdUsagerApprobation = idusagerapprobation;
                this.DateApprobation = dateapprobation;
            }
            #endregion

            #region Insert, Update, Delete
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@idCommClient", MySqlDbType.Int32).Value = this.IdCommandeClient;
                commande.Parameters.Add("@numCommClient", MySqlDbType.String).Value = this.NumeroCommandeClient;
                commande.Parameters.Add("@compagnie", MySqlDbType.String).Value = this.Compagnie;
                commande.Parameters.Add("@courriel", MySqlDbType.String).Value = this.Courriel;
                commande.Parameters.Add("@idusagerclient", MySqlDbType.Int32).Value = this.IdUsagerClient;
                commande.Parameters.Add("@nomusagerclient", MySqlDbType.String).Value = this.NomUsagerClient;
                commande.Parameters.Add("@datecreation", MySqlDbType.DateTime).Value = this.DateCreation;

                // No column list is given, so the values bind by position and must follow the
                // table's column order. The trailing six NULLs fill the modification and approval
                // columns whatever the object holds.
                commande.CommandText = "insert into transactions_commande_client values(@idTransac, @idCommClient, @numCommClient, @compagnie, @courriel,@idusagerclient, @nomusagerclient,@datecreation,null,null,null,null,null,null);";
                commande.ExecuteNonQuery();
                // Clearing after execution lets the same command carry the next statement. If
                // ExecuteNonQuery throws, this line is not reached and the parameters stay
                // attached.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// First rewrites the object's own fields, so that a 0 id, an empty string or
            /// DateTime.MinValue is stored as NULL instead of a placeholder. For example,
            /// IdUsagerApprobation 0 is written as NULL and stays null on the object afterwards.
            /// </summary>
            public void Update(MySqlCommand commande)
            {
                //changer les cases vide par null
                if (this.IdUsagerModification == 0)
                {
                    this.IdUsagerModification = null;
                }
                // Only an exactly empty string is changed here; a whitespace-only string is
                // written unchanged.
                if (this.NomUsagerModification == string.Empty)
                {
                    this.NomUsagerModification = null;
                }
                if (this.CourrielUsagerModification == string.Empty)
                {
                    this.CourrielUsagerModification = null;
                }
                if (this.DateUsagerModification == DateTime.MinValue)
                {
                    this.DateUsagerModification = null;
                }
                if (this.IdUsagerApprobation == 0)
                {
                    this.IdUsagerApprobation = null;
                }
                if (this.DateApprobation == DateTime.MinValue)
                {
                    this.DateApprobation = null;
                }
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                commande.Parameters.Add("@courrielmodif", MySqlDbType.String).Value = this.CourrielUsagerModification;
                commande.Parameters.Add("@idusagermodif", MySqlDbType.Int32).Value = this.IdUsagerModification;
                commande.Parameters.Add("@nomusagermodif", MySqlDbType.String).Value = this.NomUsagerModification;
                commande.Parameters.Add("@datemodif", MySqlDbType.DateTime).Value = this.DateUsagerModification;
                commande.Parameters.Add("@idusagerapprobation", MySqlDbType.Int32).Value = this.IdUsagerApprobation;
                commande.Parameters.Add("@dateapprobation", MySqlDbType.DateTime).Value = this.DateApprobation;
                // Only the six modification and approval columns change. Order number, company,
                // email, client user and creation date keep their inserted values.
                commande.CommandText = "update transactions_commande_client set courriel_usager_modification = @courrielmodif, idusager_modification = @idusagermodif,nom_usager_modification = @nomusagermodif,date_usager_modification = @datemodif,idusager_approuve = @idusagerapprobation,date_approbation = @dateapprobation where idtransaction = @idTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            public void Delete(MySqlCommand commande)
            {
                commande.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = this.IdTransaction;
                // Removes every row carrying this transaction id.
                commande.CommandText = "delete from transactions_commande_client where idtransaction = @idTransac;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }
            #endregion
        }
    }
}
