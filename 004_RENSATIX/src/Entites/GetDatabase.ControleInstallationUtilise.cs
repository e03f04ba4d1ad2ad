// Membres de GetDatabase lus par frmTransaction2 et frmUsager.
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleInstallation
        {
            // Vrai si au moins une ligne de la transaction a un détail de contrôle d'installation.
            public bool UtiliseLeControle(int idTransac)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    MySqlCommand cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idTransac", MySqlDbType.Int32).Value = idTransac;
                    cmd.CommandText = "select cd.idtransactions_controle_detail from transactions_controle_detail as cd "
                        + "join transactions_detail as dtl on dtl.idtransactions_detail = cd.idlignetransaction "
                        + "where dtl.idtransaction = @idTransac limit 1;";
                    cmd.Connection.Open();
                    MySqlDataReader rw = cmd.ExecuteReader();
                    bool retVal = rw.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retVal;
                }
            }
        }
    }
}
