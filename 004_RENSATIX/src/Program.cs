using System;
using System.Globalization;
using System.Windows.Forms;

namespace RENSATIX
{
    static class Program
    {
        /// <summary>
        /// Point d'entrée principal de l'application : l'authentification, puis le menu du comptoir
        /// ou le menu principal. « Changer d'utilisateur » redémarre le programme, qui revient ici.
        /// Avec /nouvellecompagnie, l'assistant de création d'une compagnie s'ouvre après l'authentification.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // frmAuthentification.Traduction lit DefaultThreadCurrentCulture.Name avant tout formulaire.
            // Mono donne à fr-CA le signe de pourcentage arabe (U+066A), que les champs de taux ne retirent pas.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.NumberFormat.PercentSymbol = "%";
            CultureInfo.DefaultThreadCurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.CurrentUICulture;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            frmAuthentification authentification = new frmAuthentification();
            Application.Run(authentification);
            if (authentification.ApplicationExit || (Auth.Usager == null && Auth.UsagerComptoir == null))
                return;
            // La connexion a choisi la langue de l'usager (Langue.changerLangue) : sous Mono, ce fil garde la culture
            // d'interface qu'il a déjà lue au lieu de suivre la nouvelle culture par défaut, comme le fait .NET.
            System.Threading.Thread.CurrentThread.CurrentUICulture = CultureInfo.DefaultThreadCurrentUICulture;

            if (args.Length > 0 && args[0] == "/nouvellecompagnie")
                Application.Run(new menuNouvelleCompagnie());
            else if (Auth.UsagerComptoir != null)
                Application.Run(new menucomptoir());
            else
                Application.Run(new menu());
        }
    }
}
