using System;
using System.Diagnostics;
using System.IO;
using MySqlConnector;

// Windows Forms under Mono is set up once per process and is not safe to use from two test threads at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // What the tests share: the test company database (created by scripts/test.sh) and the
    // stand-ins that scripts/services.sh starts on 127.0.0.1.
    static class Commun
    {
        public const string BaseDeDonnees = "rensatix_tests";
        public const string Usager = "testeur", MotDePasse = "motdepasse1";
        public const string Connexion = "Server=127.0.0.1;Port=3306;Database=" + BaseDeDonnees + ";Uid=" + Usager + ";Pwd=" + MotDePasse +
                                         ";SslMode=Required;AllowUserVariables=true;ConvertZeroDatetime=true";
        public const string AdresseShopify = "http://127.0.0.1:5082";

        public static void Sql(string sql, params (string, object)[] valeurs)
        {
            using (var cnn = new MySqlConnection(Connexion))
            using (var cmd = new MySqlCommand(sql, cnn))
            {
                foreach (var (nom, valeur) in valeurs)
                    cmd.Parameters.AddWithValue(nom, valeur);
                cnn.Open();
                cmd.ExecuteNonQuery();
            }
        }

        public static string Racine
        {
            get
            {
                var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!File.Exists(Path.Combine(d.FullName, "RENSATIX.sln")))
                    d = d.Parent;
                return d.FullName;
            }
        }

        public static int Executer(string exe, string arguments)
        {
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false });
            p.WaitForExit(120000);
            return p.ExitCode;
        }
    }
}
