/*
 * Round-trips a server configuration through ConfigurationHelper, then checks the error when no
 * file can be found. The test creates the file before saving and deletes it in finally. That way
 * the first half finds a file and the second half is sure to find none, whatever ran earlier.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ServerConfigurationHelper;
using WELMEVEX;
using Xunit;

namespace Tests
{
    // 003: the server list is written to and read back from the servers.xml beside the program.
    public class ConfigurationHelperTests
    {
        [Fact]
        public void SaveServers_puis_GetServers_et_sans_fichier_l_erreur_liste_les_endroits()
        {
            string chemin = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "servers.xml");
            // An empty root element is enough for SaveServers to find a file. Without it, the
            // first call would fail the same way as the call after the finally block.
            File.WriteAllText(chemin, "<ServerConfiguration />");
            try
            {
                ConfigurationHelper.SaveServers(new ServerConfiguration
                {
                    DefaultServer = "srv1",
                    Version = "5.12.3.44",
                    RestPort = 18001,
                    Servers = new List<ServerInstance> { new ServerInstance { Name = "srv1", Description = "comptoir", Port = 8002 } }
                });
                var lu = ConfigurationHelper.GetServers();
                Assert.Equal("5.12.3", lu.Version);
                Assert.Equal(18001, lu.RestPort);
                Assert.Equal("comptoir", Assert.Single(lu.Servers).Description);
            }
            finally
            {
                File.Delete(chemin);
            }

            // With the file deleted, even an empty configuration fails. The message must name both
            // the base-directory path tried and a path ending in GalvitixX/servers.xml.
            var ex = Assert.Throws<Exception>(() => ConfigurationHelper.SaveServers(new ServerConfiguration()));
            Assert.StartsWith("servers.xml not found. Searched: ", ex.Message);
            Assert.Contains(chemin, ex.Message);
            Assert.Contains(Path.Combine("GalvitixX", "servers.xml"), ex.Message);
        }
    }
}
