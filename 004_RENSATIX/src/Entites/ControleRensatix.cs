/*
 * Lazily creates an Archive on the first read of GetArchive and hands back that same instance on
 * every later read from this object.
 */
using MySqlConnector;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ControleRensatix
        {

            private GetDatabase.ControleRensatix.Archive archive;
            public GetDatabase.ControleRensatix.Archive GetArchive
            {
                get
                {
                    if (archive == null) archive = new GetDatabase.ControleRensatix.Archive();
                    return archive;
                }
            }
        }
    }
}
