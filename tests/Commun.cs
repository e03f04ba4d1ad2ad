using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using MySqlConnector;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using Xunit;
using Xunit.Abstractions;

// Windows Forms under Mono is set up once per process and is not safe to use from two test threads at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]
[assembly: Xunit.TestCollectionOrderer("Tests.OrdreDesCollections", "Tests")]

namespace Tests
{
    // The test that creates every form leaves behind the threads and timers those forms start, and
    // ConfigurationHelper reads System.Web's hosting environment, which under Mono replaces the
    // process's configuration with the web one (so Tests.dll.config, the licensing API's address,
    // is no longer read): those two run after the others, ConfigurationHelper last. The company history
    // export (ConceptionTests) reads every row of the company, so it runs before the others add theirs.
    public class OrdreDesCollections : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections) =>
            collections.OrderBy(c => c.DisplayName.Contains(nameof(ConfigurationHelperTests)) ? 2 : c.DisplayName.Contains(nameof(RessourcesTests)) ? 1 :
                                     c.DisplayName.Contains(nameof(ConceptionTests)) ? -1 : 0);
    }

    // What the tests share: the test company database (created by scripts/test.sh) and the
    // stand-ins that scripts/services.sh starts on 127.0.0.1.
    static class Commun
    {
        public static readonly string BaseDeDonnees = Environment.GetEnvironmentVariable("RENSATIX_BD_TESTS") ?? "rensatix_tests";
        public const string Usager = "testeur", MotDePasse = "motdepasse1";
        public static readonly string Connexion = "Server=127.0.0.1;Port=3306;Database=" + BaseDeDonnees + ";Uid=" + Usager + ";Pwd=" + MotDePasse +
                                         ";SslMode=Required;AllowUserVariables=true;ConvertZeroDatetime=true";
        public const string AdresseShopify = "http://127.0.0.1:5082";

        // The program writes its files as BaseDirectory + "params\\...": its own base directory ends with a separator,
        // the test runner's domain gives it without one.
        static Commun()
        {
            var domaine = (AppDomainSetup)typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(AppDomain.CurrentDomain);
            if (!domaine.ApplicationBase.EndsWith("/")) domaine.ApplicationBase += "/";
            // Each menu a test opens keeps its notification loop on a pool thread for the rest of the process (the program
            // has one menu): the pool starts with room for them, or the database's TLS handshakes wait for a free thread.
            System.Threading.ThreadPool.SetMinThreads(200, 200);
        }

        // What a successful login sets (frmAuthentification), for the test user of the test company.
        public static void Connecter()
        {
            Util.IPMobile = "127.0.0.1";
            Util.MysqlUser = Usager;
            Util.MysqlAuthentication = MotDePasse;
            Util.DatabaseLoggedOn = BaseDeDonnees;
            Util.IdClientRensatix = 1;
            Auth.IdSuccursale = 1;
            Auth.langue = 0;
            Auth.UsagerComptoir = null;
            Auth.Usager = new RENSATIX.Entites.GetDatabase().GetUsager.GetUsagerParCourrielPourAuthentification("testeur@exemple.test", null, null);
            // The program's session cache (Singleton) is built after the login, from what it set: a copy made
            // earlier in this process (e.g. by a form created without login) is dropped.
            typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton")
                .GetField("instance", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, null);
        }

        public static object Scalaire(string sql, params (string, object)[] valeurs)
        {
            using (var cnn = new MySqlConnection(Connexion))
            using (var cmd = new MySqlCommand(sql, cnn))
            {
                foreach (var (nom, valeur) in valeurs)
                    cmd.Parameters.AddWithValue(nom, valeur);
                cnn.Open();
                return cmd.ExecuteScalar();
            }
        }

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

        // A field of a form or control, private or not, as the tests read the controls of a screen.
        public static object Champ(object o, string nom) => o.GetType().GetField(nom, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);

        public static T Champ<T>(object o, string nom) => (T)Champ(o, nom);

        // A method of a form, private or not, called as its event or the code beside it calls it.
        public static object Appeler(object o, string methode, params object[] args) =>
            o.GetType().GetMethod(methode, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);

        // The left button pressed and released at a point of a control, as Mono's X11 driver hands them to it.
        public static void Appuyer(System.Windows.Forms.Control c, System.Drawing.Point point)
        {
            foreach (int message in new[] { 0x0201, 0x0202 })
                Appeler(c, "WndProc", System.Windows.Forms.Message.Create(c.Handle, message, (IntPtr)(message == 0x0201 ? 1 : 0), (IntPtr)(point.Y << 16 | point.X)));
        }

        // The text a report prints, read back from the PDF it exports (the cells, joined by "|").
        public static string TexteDuPdf(DevExpress.XtraReports.UI.XtraReport rapport)
        {
            var pdf = new MemoryStream();
            rapport.ExportToPdf(pdf);
            pdf.Position = 0;
            var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            return string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
        }

        public static IEnumerable<string> Textes(CObject o) =>
            o is CString s ? new[] { s.Value } : o is CSequence q ? q.SelectMany(Textes) : o is COperator op ? op.Operands.SelectMany(Textes) : Enumerable.Empty<string>();

        public static int Executer(string exe, string arguments)
        {
            var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + arguments) { UseShellExecute = false });
            p.WaitForExit(120000);
            return p.ExitCode;
        }
    }
}
