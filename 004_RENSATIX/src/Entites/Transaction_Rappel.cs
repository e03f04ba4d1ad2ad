/*
 * Two static helpers change reminder rows in transactions_rappel: one deletes a row and the other
 * moves its date. Both work by id, and each uses its own Connexion built from the optional
 * database and address arguments.
 */
using System;
using System.Windows.Forms;
using RENSATIX.Entites;
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class Rappel
        {
            /// <summary>
            /// Supprime un rappel de la table transactions_rappel.
            /// </summary>
            public static void DeleteRappel(int idRappel, string database = null, string address = null)
            {
                // Both optional arguments are passed to Connexion unchanged and are null by
                // default. An id that matches no row deletes nothing, and the count returned by
                // ExecuteNonQuery is not checked.
                using (Connexion cnx = new Connexion(database, address))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = idRappel;
                    commande.CommandText = "delete from transactions_rappel where idtransactions_rappel = @idRappel;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Reporte un rappel a une nouvelle date.
            /// </summary>
            public static void PostPoneRappel(int idRappel, DateTime nouvelleDate, string database = null, string address = null)
            {
                using (Connexion cnx = new Connexion(database, address))
                {
                    MySqlCommand commande = cnx.MySqlCommande;
                    commande.Parameters.Add("@idRappel", MySqlDbType.Int32).Value = idRappel;
                    // Bound as DateTime, so the time of day in nouvelleDate is sent along with the
                    // date.
                    commande.Parameters.Add("@nouvelleDate", MySqlDbType.DateTime).Value = nouvelleDate;
                    commande.CommandText = "UPDATE transactions_rappel SET date = @nouvelleDate WHERE idtransactions_rappel = @idRappel;";
                    commande.Connection.Open();
                    commande.ExecuteNonQuery();
                    commande.Connection.Close();
                    commande.Parameters.Clear();
                }
            }
        }
    }
}
