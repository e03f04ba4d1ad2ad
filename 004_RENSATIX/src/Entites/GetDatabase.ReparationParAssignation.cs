// Membre de GetDatabase.AppelService appelé par frmAppelService : la réparation liée à une assignation (visite de l'horaire).
namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class AppelService
        {
            // Première réparation dont l'assignation est idAssignation (null s'il n'y en a pas).
            public Reparations GetReparationParIdAssignation(int idAssignation)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idAss", MySqlConnector.MySqlDbType.Int32).Value = idAssignation;
                    cmd.CommandText = "select idreparations, idappelservice, idfournisseurservice, idassignation, details from reparations where idassignation = @idAss limit 1;";
                    cmd.Connection.Open();
                    Reparations rep = null;
                    using (var reader = cmd.ExecuteReader())
                        if (reader.Read())
                            rep = new Reparations(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3), reader.IsDBNull(4) ? string.Empty : reader.GetString(4));
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return rep;
                }
            }
        }
    }
}
