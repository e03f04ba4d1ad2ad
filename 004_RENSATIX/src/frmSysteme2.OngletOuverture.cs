/*
 * Lists the tabs frmSysteme2 may open on, nested inside that form.
 */
using Qios.DevSuite.Components.Ribbon;

namespace RENSATIX
{

    public partial class frmSysteme2 : QRibbonForm
    {
        public enum OngletOuverture
        {
            defaut,
            facturation2,
            environnement
        }
    }
}
