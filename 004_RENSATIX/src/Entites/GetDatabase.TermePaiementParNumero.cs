/*
 * Reports whether any terme_paiement row has the given numero, using HasRows on the reader without
 * reading the ids themselves.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class TermePaiement
        {
            // Vrai lorsqu'au moins un terme de paiement porte ce numéro.
            public bool ExistParNumero(string num)
            {
                using (Connexion connection = new Connexion(true))
                {
                    MySqlCommand command = connection.MySqlCommande;
                    command.Parameters.Add("@num", MySqlDbType.VarChar).Value = num;
                    command.CommandText = "select idterme_paiement from terme_paiement where numero = @num;";
                    command.Connection.Open();
                    MySqlDataReader reader = command.ExecuteReader();
                    // HasRows is true for one or several matching rows, so duplicated numbers
                    // still give true.
                    bool retour = reader.HasRows;
                    command.Connection.Close();
                    command.Parameters.Clear();
                    return retour;
                }
            }
        }
    }
}
