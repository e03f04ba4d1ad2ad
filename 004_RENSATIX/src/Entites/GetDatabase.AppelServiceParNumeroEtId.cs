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

            // Lecture d'un appel de service par numéro (null s'il n'existe pas), sur une connexion propre.
            public Entites.AppelService GetAppelServiceParNumero(int numero)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Connection.Open();
                    return Singleton.GetInstance.GetDatabase2.GetAppelService.GetAppelServiceParNumero(cnn.MySqlCommande, numero);
                }
            }

            // Lecture d'un appel de service par id (null s'il n'existe pas), dans la base donnée ou celle de la session.
            public Entites.AppelService GetAppelServiceParId(int id, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    cnn.MySqlCommande.Connection.Open();
                    return Singleton.GetInstance.GetDatabase2.GetAppelService.GetAppelServiceParId(cnn.MySqlCommande, id);
                }
            }
        }
    }
}
