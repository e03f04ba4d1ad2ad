// Stand-in for the vendor's invoicing backend (not reachable here): the /Facturation calls that the program makes for
// product sets (Entites/HTTPs.Facturation.cs), served on 127.0.0.1 and worked on the company database each request names.
using Interfaces.Http;
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace Backend
{
    static class Program
    {
        // Usage : Backend.exe <port> [hôte MySQL, 127.0.0.1 par défaut] [port MySQL, 3306 par défaut]
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 5084;
            string hote = args.Length > 1 ? args[1] : "127.0.0.1", portBd = args.Length > 2 ? args[2] : "3306";
            var ecouteur = new HttpListener();
            ecouteur.Prefixes.Add($"http://127.0.0.1:{port}/");
            ecouteur.Start();
            Console.WriteLine($"Backend stand-in sur http://127.0.0.1:{port}/");
            while (true)
            {
                var ctx = ecouteur.GetContext();
                int statut = 200;
                string texte;
                try
                {
                    var requete = JsonConvert.DeserializeObject<Request>(new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd());
                    var cnx = new MySqlConnectionStringBuilder { Server = hote, Port = uint.Parse(portBd), Database = requete.Database, UserID = requete.MySqlUser,
                        Password = requete.MySqlPassword, SslMode = MySqlSslMode.Required, ConvertZeroDateTime = true, AllowUserVariables = true };
                    using (var connexion = new MySqlConnection(cnx.ConnectionString))
                    {
                        connexion.Open();
                        var reponse = new Response();
                        var facturation = new Facturation(connexion, requete, reponse.GetFacturation);
                        switch (ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath)
                        {
                            case "POST /Facturation/ValiderEnsembleDeProduits": facturation.ValiderEnsembleDeProduits(); break;
                            case "POST /Facturation/EnregistrerDetail": facturation.EnregistrerDetail(); break;
                            case "POST /Facturation/SupprimerDetail": facturation.SupprimerDetail(); break;
                            default: throw new NotSupportedException(ctx.Request.Url.AbsolutePath);
                        }
                        texte = JsonConvert.SerializeObject(reponse);
                    }
                }
                catch (NotSupportedException e) { (statut, texte) = (404, JsonConvert.SerializeObject(e.Message)); }
                catch (Exception e) { (statut, texte) = (500, JsonConvert.SerializeObject(e.ToString())); Console.Error.WriteLine(e); }
                var octets = Encoding.UTF8.GetBytes(texte);
                ctx.Response.StatusCode = statut;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(octets, 0, octets.Length);
                ctx.Response.Close();
            }
        }
    }
}
