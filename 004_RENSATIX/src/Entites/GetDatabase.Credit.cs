using MySqlConnector;
using RENSATIX.Comptabilite;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// Reads credit types from credit_s.
        /// </summary>
        public class Credit
        {
            #region *** constructeurs ***
            public Credit() { }
            #endregion

            /// <summary>
            /// Retourne la liste des crédits
            /// </summary>
            /// <returns>Une liste d'objets de type credit, triée par type décroissant.</returns>
            public List<RENSATIX.Comptabilite.Credit> GetLstCredit(string database = null, string address = null)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(database, address))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    // Sorting by type descending gives the list order the callers receive.
                    mySqlCommande.CommandText = "select * from credit_s order by type desc;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    List<RENSATIX.Comptabilite.Credit> listeCredits = new List<RENSATIX.Comptabilite.Credit>();

                    // An empty table gives an empty list, never null.
                    while (datareader.Read())
                        listeCredits.Add(new RENSATIX.Comptabilite.Credit(datareader.GetInt32(0), datareader.GetString(1), datareader.GetString(2), (RENSATIX.Comptabilite.Credit.Type)datareader.GetInt16(3)));

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    return listeCredits;
                }
            }
            /// <summary>
            /// Retourne un objet credit en fonction de son id
            /// </summary>
            /// <param name="id">Id du crédit recherché.</param>
            /// <returns>Un objet de type credit en fonction de son id.</returns>
            public RENSATIX.Comptabilite.Credit GetCreditParId(int id)
            {
                // Instanciation de la connexion à la base de données (La fermeture de connexion se fait grace au using)
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand mySqlCommande = conn.MySqlCommande;
                    mySqlCommande.Parameters.Add("@idcredit", MySqlDbType.Int32).Value = id;
                    mySqlCommande.CommandText = "select * from credit_s where idcredit = @idcredit;";
                    mySqlCommande.Connection.Open(); // Ouverture de la connexion
                    MySqlDataReader datareader = mySqlCommande.ExecuteReader();
                    RENSATIX.Comptabilite.Credit creditCourant = null;

                    // An unknown id returns null.
                    if (datareader.Read())
                        creditCourant = new RENSATIX.Comptabilite.Credit(datareader.GetInt32(0), datareader.GetString(1), datareader.GetString(2), (RENSATIX.Comptabilite.Credit.Type)datareader.GetInt16(3));

                    mySqlCommande.Connection.Close();  // Fermeture de la connexion
                    mySqlCommande.Parameters.Clear();
                    return creditCourant;
                }
            }
        }
    }
}
