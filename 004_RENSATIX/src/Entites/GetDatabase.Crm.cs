/*
 * Counts quote transactions (rows of the transactions table with type_transaction 1) and narrows
 * the count by whichever filters the caller supplies. Each filter adds its parameter and its SQL
 * clause under the same test, so the query text and the parameter set stay in step. A new
 * Connexion is opened and disposed on every call.
 */
using MySqlConnector;
using System;
using System.Data;
using System.Data.Odbc;
using System.Windows.Forms;

namespace RENSATIX.Entites {
    public partial class GetDatabase
    {
        public partial class Crm
        {
            public Crm() { }
            /// <summary>
            /// A DateTime.MinValue date, an id of 0 or less, or a blank client number turns that
            /// filter off. With no filters set, every quote is counted.
            /// </summary>
            public int GetNbrSoumission(int idUsager, string noClient, DateTime du, DateTime au, int idTransaction, Boolean equipe)
            {
                using (Connexion database = new Connexion(true))
                {
                    MySqlCommand command = database.MySqlCommande;
                    if (du.Date != DateTime.MinValue)
                        command.Parameters.Add("@du", MySqlDbType.Date).Value = du.Date;
                    if (au.Date != DateTime.MinValue)
                        command.Parameters.Add("@au", MySqlDbType.Date).Value = au.Date;
                    if (idUsager > 0)
                        command.Parameters.Add("@idusager", MySqlDbType.Int32).Value = idUsager;
                    if (idTransaction > 0)
                    {
                        command.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransaction;
                    }
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        // The client number is turned into its internal id because the query
                        // filters on idclient.
                        Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(noClient, null, null);
                        if (client != null)
                            command.Parameters.Add("@client", MySqlDbType.Int32).Value = client.IdClient;
                    }

                    command.CommandText = "SELECT count(*) as NbrOfSoumission FROM transactions where type_transaction = 1 ";
                    if (du.Date != DateTime.MinValue)
                        command.CommandText += "and date_transaction >= @du ";
                    if (au.Date != DateTime.MinValue)
                    {
                        command.CommandText += "and date_transaction <= date(@au) ";
                    }
                    if (idTransaction > 0)
                    {
                        command.CommandText += "and idtransactions = @idTransac ";
                    }
                    if (idUsager > 0 && !equipe)
                        command.CommandText += "and idusager_vendeur = @idusager ";
                    // In team mode the sellers are the user plus every equipes row whose idVendeur
                    // is that user. For example, user 5 with team rows 7 and 9 counts the quotes
                    // of 5, 7 and 9.
                    if (idUsager > 0 & equipe)
                        command.CommandText += "and idusager_vendeur in (SELECT  id FROM equipes where idVendeur = @idusager union all select @idusager as ID) ";
                    if (!string.IsNullOrWhiteSpace(noClient))
                    {
                        command.CommandText += "and idclient = @client ";
                    }

                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    int nbr = 0;

                    // count(*) yields one row, so nbr stays 0 only if no row is read.
                    if (reader.Read())
                    {
                        nbr = reader.GetInt32(0);
                    }
                    command.Connection.Close();
                    command.Parameters.Clear();

                    return nbr;
                }
            }
        }
    }
}
