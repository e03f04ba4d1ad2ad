/*
 * Chooses the run mode from the first argument: "0" runs an inventory sync without any window, "2"
 * opens the Regroupement sync form, and anything else, including no arguments, opens the main sync
 * form. In every mode an unhandled exception is appended to a log file in the temp folder, and the
 * process then exits.
 */
using ShopifySync.Poco;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ShopifySync
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // ThrowException lets exceptions on the UI thread propagate instead of going to
            // Application.ThreadException, so they also reach the handler below.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
            AppDomain.CurrentDomain.UnhandledException += (sender, ex) =>
            {
                // The true argument appends, so earlier crash entries are kept.
                using (StreamWriter sw = new StreamWriter(Path.GetTempPath() + "onlinestore.surf", true))
                {
                    sw.WriteLine(Environment.NewLine);
                    sw.WriteLine(DateTime.Now.ToString());
                    sw.WriteLine(ex.ExceptionObject);
                    sw.Flush();
                    sw.Close();
                }
                // In mode "0" no user is present, so the dialog is skipped and the process exits
                // at once.
                if (!(args.Length > 0 && args[0] == "0"))
                {
                    var frm = new frmMsgErreurNonGerer();
                    frm.ShowDialog();
                }
                // Exit code 1 ends the process (after the dialog closes, when one is shown),
                // letting an unattended caller see the failure.
                Environment.Exit(1);
            };


            // This mode reads args[1] through args[3], so it needs at least four arguments; fewer,
            // or a non-numeric value other than the literal "null", throws and ends in the crash
            // handler.
            if (args.Length > 0 && args[0] == "0")
            {
                int? nbJr = null;
                if (args[2] != "null")
                {
                    nbJr = Convert.ToInt32(args[2]);
                }
                int? iddepartement = null;
                if (args[3] != "null")
                {
                    iddepartement = Convert.ToInt32(args[3]);
                }
                var sync = new Synchronisation(args[1], null, null, null, 0);

                var param = sync.GetParametreEnLigne();
                int pDefautSeulementBoutiquePrincipal = 1;
                sync.StartInventaireRecent(param, Synchronisation.Boutique.boutiquePrincipal, pDefautSeulementBoutiquePrincipal, nbJr, iddepartement);
                // The second store is synced only when its URL is set.
                if (!string.IsNullOrWhiteSpace(param.UrlBoutique2))
                {
                    sync.StartInventaireRecent(param, Synchronisation.Boutique.deuxiemeBoutique, pDefautSeulementBoutiquePrincipal, nbJr, iddepartement);
                }

            }
            else if (args.Length > 0 && args[0] == "2")
            {
                // Inventaire Regroupement
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ShopifySync.Regroupement.frmSynchronisation(args));

            }
            else
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                frmSynchronisation mainForm = new frmSynchronisation(args);
                Application.Run(mainForm);
            }
        }
    }
}
