/*
 * Holds a static validation delay value, 500, for frmRabais2.
 */
using System.Windows.Forms;
using System.Data.SqlClient;

using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{
    public partial class frmRabais2 : QRibbonForm
    {
        private static int VALIDATION_DELAY = 500;
    }
}
