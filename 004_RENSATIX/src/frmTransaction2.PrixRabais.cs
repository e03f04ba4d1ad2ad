/*
 * Nested value type holding two decimals, pct and listeDePrix, copied on assignment.
 */
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmTransaction2 : QRibbonForm
    {
        public struct PrixRabais
        {
            public decimal pct;
            public decimal listeDePrix;
        }
    }
}
