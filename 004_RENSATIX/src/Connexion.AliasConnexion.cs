using MySqlConnector;

namespace RENSATIX
{
    public partial class Connexion
    {
        // La connexion de la commande principale, sous les noms que lui donnent les appelants.
        public MySqlConnection MySqlConnection { get { return mySqlCommande.Connection; } }
        public MySqlConnection MySqlConnexion { get { return mySqlCommande.Connection; } }
        public MySqlConnection Connection { get { return mySqlCommande.Connection; } }
    }
}
