/*
 * Picks Canadian English or Canadian French from a numeric language flag, sets it as the
 * process-wide default culture, and fetches localized strings for that culture from embedded
 * resources. Call changerLangue before GetChaine, because Culture stays null until then.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace RENSATIX
{
    public static partial class Langue
    {
        public static CultureInfo Culture;

        /// <summary>
        /// Reads the embedded resource set with this base name from the assembly that contains
        /// Langue.
        /// </summary>
        public static ResourceManager Chaines = new ResourceManager("RENSATIX.Langues.lang", Assembly.GetAssembly(typeof(RENSATIX.Langue)));

        /// <summary>
        /// Change la langue de l'application en anglais ou en français selon la langue de l'utilisateur.
        /// </summary>
        public static void changerLangue()
        {
            if (IsAnglais())
            {
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("en-CA");
                CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("en-CA");
                Culture = CultureInfo.GetCultureInfo("en-CA");
            }
            else
            {
                CultureInfo.DefaultThreadCurrentCulture = CultureInfo.GetCultureInfo("fr-CA");
                CultureInfo.DefaultThreadCurrentUICulture = CultureInfo.GetCultureInfo("fr-CA");
                Culture = CultureInfo.GetCultureInfo("fr-CA");
            }
        }

        public static bool IsAnglais()
        {
            // Only the value 1 selects English; every other value, including 0, falls through to
            // French.
            if (Auth.langue == 1)
                return true;
            else
                return false;
        }

        public static string GetChaine(string cle)
        {
            if (cle != null)
            {
                // With a null Culture, the lookup uses the current UI culture; an unknown key
                // returns null.
                return Chaines.GetString(cle, RENSATIX.Langue.Culture);
            }
            else return "";
        }


    }
}
