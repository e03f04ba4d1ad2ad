/*
 * Declares the nested Forfaitaire part with only an empty constructor.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    partial class GetDatabase
    {
        public partial class Forfaitaire
        {
            public Forfaitaire() { }
        }
    }
}
