/*
 * Adds to the reception form an enum whose two values, commande and transfert, are stored as 0 and
 * 1, and a shared validation delay in milliseconds.
 */
using System.Windows.Forms;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System.Web;
using Newtonsoft.Json;
using ControlesRensatix;


namespace RENSATIX
{
    /// <summary>
    /// Réception de la commande.
    /// </summary>
    public partial class frmReception : QRibbonForm
    {
        public enum TypeDeReception
        {
            commande = 0,
            transfert = 1
        }

        private static int VALIDATION_DELAY = 500; // ms
    }
}
