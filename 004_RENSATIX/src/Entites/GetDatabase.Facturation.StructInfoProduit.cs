/*
 * Groups two decimal fields, cout and prix, and the string fourn into one value type nested in
 * Facturation.
 */
using MySqlConnector;

using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Facturation
        {
            public struct StructInfoProduit
            {
                public decimal cout;
                public decimal prix;
                public string fourn;
            }
        }
    }
}
