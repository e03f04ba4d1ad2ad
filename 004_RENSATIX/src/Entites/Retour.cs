/*
 * Reads rows of transactions_retour. It totals what was returned against a delivered transaction
 * line, and loads a single return either by the line that records the return or by the return id.
 * Both loaders map the same eleven columns by position, where columns 9 and 10 may be NULL and are
 * turned into a null name and a null correlation id. When several rows match, each loader keeps
 * only the first row read, and it returns null when none match.
 */
using System;
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class GetDatabase
    {
        public class Retour
        {            
            public Retour() { }

            /// <summary>
            /// Totals the returns of a delivered line: the quantity when the return type is 0,
            /// otherwise the amount. A line with any quantity return is totalled in quantities.
            /// </summary>
            public decimal GetTotalRetourne(int idLigneTransactionLivre, string database = null, string address = null)
            {
                // Uses the Connexion overload that takes the optional database and address, like
                // the other methods here.
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idLigne", MySqlDbType.Int32).Value = idLigneTransactionLivre;
                    // min(type) is 0 as soon as one row has type 0, and sum(quantite) then adds
                    // the quantities of every row, whatever their type. For example, two rows of
                    // type 1 with prices 4.50 and 5.50 give 10.00.
                    laCommande.CommandText = "select if (min(type) = 0, sum(quantite), sum(prix)) from transactions_retour where idlignetransaction_livre = @idLigne;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    decimal quantite = 0;
                    // With no matching rows, the aggregate returns one NULL row, so the result
                    // stays 0.
                    if (dataReader.Read() && !dataReader.IsDBNull(0))
                        quantite = dataReader.GetDecimal(0);

                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return quantite;
                }
            }            

            /// <summary>
            /// Looks up by idlignetransaction_retourne, the line that records the return, rather
            /// than by the delivered line.
            /// </summary>
            public Transaction.Retour GetRetourParIdLigneRetourne(int idLigneTransacRetourne, string database = null, string address = null)
            {
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idLigneTransacRetourne", MySqlDbType.Int32).Value = idLigneTransacRetourne;
                    laCommande.CommandText = "select * from transactions_retour where idlignetransaction_retourne = @idLigneTransacRetourne;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    Transaction.Retour leRetour = null;
                    if (dataReader.Read())
                    {
                        string retourNom = null;
                        if (!dataReader.IsDBNull(9))
                            retourNom = dataReader.GetString(9);

                        int? idRemiseCorrelation= null;
                        if (!dataReader.IsDBNull(10))
                            idRemiseCorrelation = dataReader.GetInt32(10);

                        // Column 5 is read as Int16 and widened to int before the cast to
                        // Transaction.Retour.Type. Columns 0 to 8 are read without null checks.
                        leRetour = new Transaction.Retour(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                            dataReader.GetDecimal(3), dataReader.GetDecimal(4), (Transaction.Retour.Type)(int)dataReader.GetInt16(5),
                            dataReader.GetDateTime(6), dataReader.GetInt32(7), dataReader.GetInt32(8), retourNom, idRemiseCorrelation);
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return leRetour;
                }                
            }

            /// <summary>
            /// Same column mapping as GetRetourParIdLigneRetourne, but it filters on the primary
            /// key idtransactions_retour.
            /// </summary>
            public Transaction.Retour GetRetour(int idRetour, string database = null, string address = null)
            {
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idRetour", MySqlDbType.Int32).Value = idRetour;
                    laCommande.CommandText = "select * from transactions_retour where idtransactions_retour = @idRetour;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    Transaction.Retour leRetour = null;
                    if (dataReader.Read())
                    {
                        string retourNom = null;
                        if (!dataReader.IsDBNull(9))
                            retourNom = dataReader.GetString(9);

                        int? idRemiseCorrelation = null;
                        if (!dataReader.IsDBNull(10))
                            idRemiseCorrelation = dataReader.GetInt32(10);

                        leRetour = new Transaction.Retour(dataReader.GetInt32(0), dataReader.GetInt32(1), dataReader.GetInt32(2),
                            dataReader.GetDecimal(3), dataReader.GetDecimal(4), (Transaction.Retour.Type)(int)dataReader.GetInt16(5),
                            dataReader.GetDateTime(6), dataReader.GetInt32(7), dataReader.GetInt32(8), retourNom, idRemiseCorrelation);
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return leRetour;
                }
            }

        }
    }
}
