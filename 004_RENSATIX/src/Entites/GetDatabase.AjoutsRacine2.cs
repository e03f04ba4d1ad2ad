using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class AppelService
        {
            // Nombre d'appels de service enregistrés (la numérotation n'est modifiable que s'il n'y en a aucun).
            public int GetNbreAppelService()
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.CommandText = "select count(id) from appelservice;";
                    cmd.Connection.Open();
                    MySqlDataReader reader = cmd.ExecuteReader();
                    int nbre = 0;
                    if (reader.Read()) nbre = reader.GetInt32(0);
                    cmd.Connection.Close();
                    return nbre;
                }
            }
        }
    }
}
