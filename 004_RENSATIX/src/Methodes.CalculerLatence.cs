using System.Net.NetworkInformation;

namespace RENSATIX
{
    public static partial class Methodes
    {
        // Latence (ms) d'un aller-retour ping vers l'hôte; 0 si l'hôte ne répond pas dans le délai.
        public static long CalculerLatence(string hote, int delaiMs)
        {
            using (Ping ping = new Ping())
            {
                PingReply reponse = ping.Send(hote, delaiMs);
                return reponse.Status == IPStatus.Success ? reponse.RoundtripTime : 0;
            }
        }
    }
}
