using WELMEVEX.Acomba.PocoContext;
using System.Windows.Forms;

namespace RENSATIX
{
    /// <summary>
    /// Holds one process-wide Acomba client plus records shared between forms.
    /// </summary>
    public static class Data
    {
        private static WELMEVEX.SDK.API.AcombaX _acombax;
        public static WELMEVEX.SDK.API.AcombaX acombax
        {
            get
            {
                // Created lazily with the host and port in effect at first access; later changes
                // to ServerHost or ServerPort have no effect unless the setter is used to reset
                // the client. Its session opens on the company's Acomba books (SocieteAcomba) as the
                // AcombaX import (frmAcomba) opens it.
                if (_acombax == null)
                {
                    var acombax = new WELMEVEX.SDK.API.AcombaX(ServerHost, ServerPort) { DevKey = "VOTRE-CLE-DEVELOPPEUR" };
                    acombax.Login("supervisor", "VOTRE-MOT-DE-PASSE", new Entites.Parametre().SocieteAcomba);
                    _acombax = acombax;
                }
                return _acombax;
            }
            set { _acombax = value; }
        }

        public static string ServerHost = "localhost";
        public static ushort ServerPort = 8002;

        public static AREntry arEntry = null;
        public static ARReceipt arReceipt = null;
        public static ARSettlement arSettlement = null;
        public static Sale saleFacture = null;
    }
}
