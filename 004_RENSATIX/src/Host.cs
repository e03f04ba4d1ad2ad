/*
 * Value type that bundles the MySQL server address, an optional port and the login that
 * Util.GetHost fills in and Util's connection strings read.
 */
namespace RENSATIX
{
    public struct Host
    {
        public string IPAddress { get; set; }
        public int? Port { get; set; }

        public string MysqlUser { get; set; }
        public string Password { get; set; }

        public Host(string ipAdr, int? port,string mysqlUser, string motdepasse)
        {
            IPAddress = ipAdr;
            Port = port;
            MysqlUser = mysqlUser;
            Password = motdepasse;
        }
    }
}
