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
                // the client.
                if (_acombax == null)
                {
                    _acombax = new WELMEVEX.SDK.API.AcombaX(ServerHost, ServerPort);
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
