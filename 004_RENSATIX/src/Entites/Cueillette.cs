/*
 * Reads harvest rows of the transactions_cueillette table for one transaction line and turns them
 * into Transaction.Cueillette objects. GetLstCueillette returns every row of the line.
 * GetCueillette returns the single row at one location, or null. Both methods follow the same
 * order: set the parameters, open the connection, read, close the connection, then clear the
 * parameters.
 */
using System.Collections.Generic;
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class GetDatabase
    {
        public class Cueillette
        {
            public Cueillette() { }

            /// <summary>
            /// The optional database and address are passed to this Connexion constructor, while
            /// GetCueillette uses the Connexion(true) overload instead.
            /// </summary>
            public List<Transaction.Cueillette> GetLstCueillette(int idLigneTransac, string database = null, string address = null)
            {
                using (Connexion daconnexion = new Connexion(database, address, true, 0))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    // The query uses select *, so the mapping below depends on the column order of
                    // the table.
                    laCommande.CommandText = "select * from transactions_cueillette where idlignetransaction = @idLigneTransac;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    List<Transaction.Cueillette> lstCueillette = new List<Transaction.Cueillette>();

                    while (dataReader.Read())
                    {
                        // Columns 0 and 1 go to the constructor and column 2 becomes the quantity.
                        // Adding or reordering table columns would shift these positions.
                        Transaction.Cueillette laCueillette = new Transaction.Cueillette(dataReader.GetInt32(0), dataReader.GetInt32(1));
                        laCueillette.Quantite = dataReader.GetDecimal(2);
                        lstCueillette.Add(laCueillette);
                    }
                    laCommande.Connection.Close();
                    // The shared command's parameters are cleared so that a later use does not see
                    // @idLigneTransac twice.
                    laCommande.Parameters.Clear();
                    return lstCueillette;
                }
            }

            public Transaction.Cueillette GetCueillette(int idLigneTransac, int idLoc)
            {
                using (Connexion daconnexion = new Connexion(true))
                {
                    MySqlCommand laCommande = daconnexion.MySqlCommande;
                    laCommande.Parameters.Add("@idLigneTransac", MySqlDbType.Int32).Value = idLigneTransac;
                    laCommande.Parameters.Add("@idLoc", MySqlDbType.Int32).Value = idLoc;
                    laCommande.CommandText = "select * from transactions_cueillette where idlignetransaction = @idLigneTransac and idlocalisation = @idLoc;";

                    laCommande.Connection.Open();
                    MySqlDataReader dataReader = laCommande.ExecuteReader();

                    // Stays null when no row matches the line and location pair.
                    Transaction.Cueillette laCueillette = null;

                    // Only the first matching row is read, even if several rows match.
                    if (dataReader.Read())
                    {
                        laCueillette = new Transaction.Cueillette(dataReader.GetInt32(0), dataReader.GetInt32(1));
                        laCueillette.Quantite = dataReader.GetDecimal(2);                        
                    }
                    laCommande.Connection.Close();
                    laCommande.Parameters.Clear();
                    return laCueillette;
                }
            }
        }
    }
}
