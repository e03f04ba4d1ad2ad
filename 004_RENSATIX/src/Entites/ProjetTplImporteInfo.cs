/*
 * Plain settable holder that pairs IdProjetTpl with a transaction's id, type number and reference;
 * it has no database code or logic of its own.
 */
using MySqlConnector;
using Qios.DevSuite.Components;
using System.Windows.Forms;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public class ProjetTplImporteInfo
        {
            public int IdProjetTpl { get; set; }
            public int IdTransaction { get; set; }
            public int TypeTransaction { get; set; }
            public int Reference { get; set; }
            public ProjetTplImporteInfo()
            {
            }
        }
    }
}
