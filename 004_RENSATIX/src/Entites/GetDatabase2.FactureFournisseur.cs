/*
 * Gives the nested FactureFournisseur class a public parameterless constructor that does nothing.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class FactureFournisseur
        {
            public FactureFournisseur()
            {
            }
        }
    }
}
