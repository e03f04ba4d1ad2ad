using System;
using System.Text.RegularExpressions;

namespace RENSATIX
{
    /// <summary>
    /// The numeric checks use the current culture, so decimal separators follow the user's regional
    /// settings.
    /// </summary>
    static class Validation
    {

        // Methode verifiant si une chaine de caractere est un entier positif.
        public static bool IsEntierPositif(string chaine)
        {
            try
            {
                // Convert.ToInt32 returns 0 for a null string, so null counts as a positive
                // integer; zero is also accepted.
                int result = Convert.ToInt32(chaine);
                if (result >= 0) // Si le numero est plus grand ou egale à zero, c'est un entier positif.
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

        }
        // Methode verifiant si une chaine de caractere est un entier.
        public static bool IsEntier(string chaine)
        {
            try
            {
                // Null also passes here, because it converts to 0.
                int result = Convert.ToInt32(chaine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        // Methode verifiant si une chaine de caractere est un decimal.
        public static bool IsDecimal(string chaine)
        {
            try
            {
                // Uses float while IsDecimalPositif uses double, so a value such as 1e300 passes
                // the positive check but fails this one.
                float result = Convert.ToSingle(chaine);
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        //Methode verifiant si une chaine de caractere est un decimal positif.

        public static bool IsDecimalPositif(string chaine)
        {
            try
            {
                double result = Convert.ToDouble(chaine);
                if (result >= 0)
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }

        }
        // Methode utilisant la classe RegEx pour verifier si chaine est un courriel.
        public static bool IsCourriel(string chaine)
        {
            Regex regex = new Regex(@"^[A-Za-z0-9](([_\.\-]?[a-zA-Z0-9]+)*)@([A-Za-z0-9]+)(([\.\-]?[a-zA-Z0-9]+)*)\.([A-Za-z]{2,})$", RegexOptions.IgnoreCase);
            return regex.IsMatch(chaine);
        }

        //Methode utilisant la classe RegEx pour verifier si chaine est un code postal.
        public static bool IsCodePostal(string chaine)
        {
            // Canadian postal code form A9A 9A9, with any number of spaces in the middle; the
            // first letter is limited to the listed letters and case is ignored.
            Regex regex = new Regex(@"^[ABCEGHJKLMNPRSTVXY]{1}\d{1}[A-Z]{1} *\d{1}[A-Z]{1}\d{1}$", RegexOptions.IgnoreCase);
            return regex.IsMatch(chaine);
        }

        /// <summary>
        /// Textbox, verify if txt is different.
        /// </summary>
        /// <param name="nouveau"></param>
        /// <param name="ancien"></param>
        /// <returns></returns>
        public static bool IsDifferent(string nouveau, string ancien)
        {
            return ancien != nouveau;
        }

        /// <summary>
        /// Vérifie si le chiffre est pareil.
        /// </summary>
        /// <param name="nouveau">Le nouveau chiffre</param>
        /// <param name="ancien">L'ancien chiffre</param>
        /// <returns></returns>
        public static bool IsDifferent(int nouveau, int ancien)
        {
            return ancien != nouveau;
        }

        public static bool IsDifferent(float nouveau, float ancien)
        {
            // Exact float comparison, so values that differ only by rounding are reported as
            // different.
            return ancien != nouveau;
        }

        public static bool IsDifferent(bool nouveau, bool ancien)
        {
            return ancien != nouveau;
        }

    }
}
