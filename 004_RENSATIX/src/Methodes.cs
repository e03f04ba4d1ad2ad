/*
 * Collects static helpers, most of them extension methods, for the WinForms app. They convert
 * weights between units, check decimal scale and range, and format numbers, percentages, phone
 * numbers and postal codes for display. They also parse TextBox and object text with fr-CA first
 * and en as a fallback, read nullable MySqlDataReader columns, compute a sale price and translate
 * day names. Most methods stand alone, with a few links: formatCodePostal uses estNumerique,
 * infini parses with champDouble, and CalculDetail and EstEnMultiPointDeVente read shared settings
 * and branches from Singleton.GetInstance. AddOrUpdateAppSettings writes to the executable's
 * configuration file.
 */
using MySqlConnector;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace RENSATIX
{
    public static partial class Methodes
    {
        public const string ActivationKeyGenerator = "_FEODMPA";

        /// <summary>
        /// Managed copy of the Win32 SHFILEINFO structure: sequential layout with CharSet.Auto
        /// makes the two string fields marshal as fixed inline character buffers of the platform's
        /// native width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        public struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            /// <summary>
            /// ByValTStr with SizeConst embeds a buffer of exactly 260 characters in the struct
            /// instead of a pointer, so the struct's marshalled size is fixed.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Win32 flag values passed to SHGetFileInfo: SHGFI_USEFILEATTRIBUTES makes the shell use
        /// the given attributes (here FILE_ATTRIBUTE_NORMAL) without touching a real file, and
        /// SHGFI_TYPENAME asks it to fill szTypeName.
        /// </summary>
        const uint FILE_ATTRIBUTE_NORMAL = 0x80;
        const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        const uint SHGFI_TYPENAME = 0x000000400;

        /// <summary>
        /// Platform invoke of shell32's SHGetFileInfo; cbFileInfo must be the marshalled size of
        /// SHFILEINFO so the shell knows how large the output buffer is.
        /// </summary>
        [DllImport("shell32", EntryPoint = "SHGetFileInfo")]
        static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
                                                   out SHFILEINFO psfi, uint cbFileInfo,
                                                   uint flags);


        /// <summary>
        /// Permet de convertir un nombre décimal représentant un poids à un nombre décimal représentant des livres
        /// </summary>
        public static decimal PoidToPound(decimal poid, Produit.MesurePoid mesure)
        {
            // Each known unit is converted and rounded to two decimals with midpoint away from
            // zero; for example 1000 g gives 1000 / 453.6 = 2.2046, which rounds to 2.20. An enum
            // value not listed falls out of the switch and yields 0.
            switch (mesure)
            {
                case Produit.MesurePoid.g:
                    return Math.Round((poid / 453.6M), 2, MidpointRounding.AwayFromZero);

                case Produit.MesurePoid.kg:
                    return Math.Round((poid * 2.205M), 2, MidpointRounding.AwayFromZero);

                case Produit.MesurePoid.lb:
                    // Pounds are returned untouched, so they keep whatever scale the caller passed
                    // and are not rounded to two decimals like the other units.
                    return poid;

                case Produit.MesurePoid.oz:
                    return Math.Round((poid / 16M), 2, MidpointRounding.AwayFromZero);
                default:
                    break;
            }
            return 0;
        }

        /// <summary>
        /// Permet de convertir un nombre décimal représentant un poids à un nombre décimal représentant des kilogrammes
        /// </summary>
        public static decimal PoidToKilogram(decimal poid, Produit.MesurePoid mesure)
        {
            // Same pattern as PoidToPound: 10 lb gives 10 / 2.205 = 4.5351, which rounds to 4.54,
            // and 16 oz gives 16 / 35.274 = 0.4536, which rounds to 0.45. Because each conversion
            // rounds, a round trip is not exact: 1 kg becomes 2.21 lb, which comes back as 1.00 kg
            // only after rounding.
            switch (mesure)
            {
                case Produit.MesurePoid.g:
                    return Math.Round((poid / 1000M), 2, MidpointRounding.AwayFromZero);

                case Produit.MesurePoid.kg:
                    return poid;

                case Produit.MesurePoid.lb:
                    return Math.Round((poid / 2.205M), 2, MidpointRounding.AwayFromZero);

                case Produit.MesurePoid.oz:
                    return Math.Round((poid / 35.274M), 2, MidpointRounding.AwayFromZero);

                default:
                    break;
            }
            return 0;
        }

        public static bool ValideDecimal104(decimal nombre)
        {
            // decimal.GetBits returns four ints; the last holds the scale (digits after the point)
            // in bits 16 to 23 and the sign in bit 31.
            int[] bits = decimal.GetBits(nombre);
            // With little-endian byte order, byte 2 of that int is bits 16 to 23, i.e. the scale.
            byte b = BitConverter.GetBytes(bits[3])[2];

            // The scale counts stored trailing zeros, so 1.50000m has scale 5 and is rejected even
            // though its value would fit.
            if (b > 4) { return false; }

            decimal VM10_4 = 999999.9999m;
            decimal VM10_4_NEG = -999999.9999m;
            // Accepts at most 6 integer digits and 4 fraction digits; 1234567m fails here even
            // with scale 0.
            if (nombre < VM10_4_NEG || nombre > VM10_4) { return false; }

            return true;
        }

        /// <summary>
        /// Same check as ValideDecimal104 with scale at most 2 and at most 8 integer digits:
        /// 12.345m fails on scale 3, while 12.30m passes.
        /// </summary>
        public static bool ValideDecimal102(decimal nombre)
        {
            int[] bits = decimal.GetBits(nombre);
            byte b = BitConverter.GetBytes(bits[3])[2];

            if (b > 2) { return false; }

            decimal VM10_2 = 99999999.99m;
            decimal VM10_2_NEG = -99999999.99m;
            if (nombre < VM10_2_NEG || nombre > VM10_2) { return false; }

            return true;
        }

        /// <summary>
        /// Permet de donner le culture info avec le symbole monétaire que tu choisis
        /// </summary>
        public static CultureInfo GetCultureWithCurrencySymbol(string currencySymbol)
        {
            // The current culture can be read-only, so it is cloned before being changed; the
            // caller gets a private copy and CurrentCulture itself is left as it was.
            var culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            // The NumberFormatInfo is cloned too, so the symbol change lands on an object owned
            // only by this copy.
            culture.NumberFormat = (NumberFormatInfo)culture.NumberFormat.Clone();
            culture.NumberFormat.CurrencySymbol = currencySymbol;
            return culture;
        }

        /// <summary>
        /// Permet de mettre la première lettre en majuscule et le reste en minuscule
        /// </summary>
        public static string ToLowerFirstLetterCapitalize(this string stringToLower)
        {

            // Null becomes an empty string, while an empty string is returned as is.
            if (stringToLower == null)
                return string.Empty;

            if (stringToLower.Length < 1)
                return stringToLower;

            // When the text starts with a digit, the whole string is lowered and only the first
            // letter found is raised: "3RD AVENUE" becomes "3rd avenue" with its 'r' raised,
            // giving "3Rd avenue". Otherwise the first character is raised and the rest lowered:
            // "hELLO world" gives "Hello world". Both branches use the current culture's casing
            // rules.
            if (Char.IsDigit(stringToLower[0]))
            {
                char[] chars = stringToLower.ToLower().ToCharArray();
                for (int i = 0; i < chars.Length; ++i)
                {
                    if (Char.IsLetter(chars[i]))
                    {
                        chars[i] = Char.ToUpper(chars[i]);
                        break;
                    }
                }
                return new String(chars);
            }
            else
            {
                var result = stringToLower.Substring(0, 1).ToUpper();
                if (stringToLower.Length > 1)
                    result += stringToLower.Substring(1, stringToLower.Length - 1).ToLower();
                return result;
            }

        }

        /// <summary>
        /// Permet de convertir un pourcentage 0.34 -> 34 % en string
        /// </summary>
        public static string PourcentageToString(this decimal prc_decimale)
        {
            // The value is scaled by 100 only to test for a whole percentage; the "P" formats
            // scale by 100 themselves, so the original fraction is formatted. For example 0.34
            // gives 34 with no remainder and uses "P0"; 0.345 gives 34.5 and uses "P2", shown as
            // 34.50 with a percent sign in the culture's layout.
            var prc = prc_decimale * 100M;
            var reste = prc - Math.Truncate(prc);
            if (reste == 0)
                return prc_decimale.ToString("P0");
            else
                return prc_decimale.ToString("P2");
        }
        /// <summary>
        /// Permet à tous les produits d'avoir la même précisions dans l'affichage des prix 
        /// </summary>
        public static string DecimalToString(this decimal valeur)
        {
            // Only the fractional part is examined, as text such as "0.2345" or "0,2345" depending
            // on culture; index 0 is the leading zero and index 1 the separator. A minus sign is
            // removed so negatives give the same positions. A zero fraction prints as "0" (length
            // 1) and falls through to N2.
            var reste = valeur - Math.Truncate(valeur);
            var resteS = reste.ToString().Replace("-", "");

            // Capping the index at 5 means only the third and fourth fraction digits (indices 4
            // and 5) are inspected, however long the fraction is.
            var longueurMax = resteS.Length - 1;
            if (longueurMax > 5)
                longueurMax = 5;

            // Pour s'assurer qu'il y a assez de zéro à la fin
            if (resteS.Length >= 6 && (resteS[longueurMax] != '0' || resteS[longueurMax - 1] != '0'))
            {
                // Four decimals are shown when the third or fourth fraction digit is non-zero:
                // 1.2345 gives "0.2345" and shows 1.2345, and 1.2350 shows 1.2350. By contrast
                // 1.2500 shows 1.25, and 1.00001 ("0.00001", whose indices 4 and 5 are both '0')
                // shows 1.00.
                return valeur.ToString("N4");
            }
            else if (resteS.Length == 5 && resteS[longueurMax] != '0')
            {
                // A fraction with exactly three digits, such as "0.125", uses four decimals
                // (0.1250) only when that third digit is non-zero; "0.120" prints 0.12.
                return valeur.ToString("N4");
            }
            else
            {
                return valeur.ToString("N2");
            }
        }


        /// <summary>
        /// Permet de limiter un string en fonction d'une longueur maximum
        /// </summary>
        public static string TruncateString(string str, int maxLength)
        {
            // Null or empty input is returned unchanged, null included; maxLength must not be
            // negative, or Math.Min passes a negative length and Substring throws.
            if (string.IsNullOrEmpty(str)) return str;
            return str.Substring(0, Math.Min(str.Length, maxLength));
        }
        #region Validation Textbox / Converter TextBox


        public static bool IsEmpty(this TextBox txtBox)
        {
            // Only null or zero-length text counts as empty; spaces alone make the box non-empty.
            return String.IsNullOrEmpty(txtBox.Text);
        }

        public static bool IsEntierPositif(this TextBox txtBox)
        {
            // Any text Convert.ToInt32 rejects (empty, decimal, out of Int32 range) makes this
            // false; zero counts as positive.
            try
            {
                int p = Convert.ToInt32(txtBox.Text);
                if (p >= 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            { return false; }

        }

        public static bool IsEntier(this TextBox txtBox)
        {
            try
            {
                int p = Convert.ToInt32(txtBox.Text);
                return true;
            }
            catch (Exception)
            { return false; }

        }
        /// <summary>
        /// Permet de savoir si le string peut devenir un entier si non return false
        /// </summary>
        public static bool estNumerique(string ceTexte)
        {
            // Null or whitespace-only text is rejected before the loop.
            if (ceTexte is null || string.IsNullOrWhiteSpace(ceTexte)) return false;
            else
            {
                bool ceNombre = true;
                for (int i = 0; i < ceTexte.Length; i++)
                {
                    // char.IsNumber also accepts non-ASCII numeric characters; those then make
                    // Convert.ToInt32 throw FormatException, so in the end only digit strings
                    // within Int32 range are accepted. Signs and inner spaces fail here,
                    // "9999999999" fails on overflow, and "007" passes.
                    if (!char.IsNumber(ceTexte[i]))
                    {
                        ceNombre = false;
                        break;
                    }
                }
                if (ceNombre)
                {
                    try
                    {
                        int nombre = Convert.ToInt32(ceTexte);
                    }
                    catch (OverflowException)
                    {
                        ceNombre = false;
                    }
                    catch (FormatException)
                    {
                        ceNombre = false;
                    }
                }
                return ceNombre;
            }
        }
        public static bool IsDecimal(this TextBox txtBox)
        {
            try
            {
                // The current culture's separators decide what parses, and the value is parsed as
                // a float only to test convertibility.
                float d = Convert.ToSingle(txtBox.Text);
                return true;
            }
            catch (Exception)
            { return false; }

        }
        /// <summary>
        /// Permet de retirer le symbole monétaire d'un textbox
        /// </summary>
        public static void ConvertirChampMonetaire(this TextBox txt)
        {
            // Only the current thread culture's currency symbol is removed; spaces around it and
            // group separators stay, so "12,50 $" becomes "12,50 " with a trailing space.
            txt.Text = txt.Text.Replace(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, "");
        }


        public static bool IsDecimalPositif(this TextBox txtBox)
        {
            try
            {
                // Zero is accepted as positive, like in IsEntierPositif.
                float d = Convert.ToSingle(txtBox.Text);
                if (d >= 0)
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            { return false; }

        }


        /// <summary>
        /// Cette méthode permet de formatter le numéro de téléphone
        /// </summary>
        public static string formatTelephone(this TextBox ceTelephone, ref bool reussi)
        {
            string telephone = "";
            string tstPhone = ceTelephone.Text;
            // An empty box is returned at once, without resetting the colour or touching reussi.
            if (ceTelephone.Text == "")
            {
                return ceTelephone.Text;
            }
            else
            {
                // The background is reset first so an earlier error highlight is cleared when the
                // new text formats correctly.
                ceTelephone.ResetBackColor();
                try
                {
                    // Only spaces and dashes are removed here, so parentheses stay: "(514)
                    // 555-1234" strips to 12 characters and takes the error path. Characters are
                    // not checked to be digits.
                    tstPhone = tstPhone.Replace(" ", "");
                    tstPhone = tstPhone.Replace("-", "");
                    int comptageChiffre = tstPhone.Length;
                    switch (comptageChiffre)
                    {
                        // Seven characters give "555-1234", ten give "514 555-1234", and eleven
                        // give "1 514 555-1234"; any other length is an error.
                        case 7:
                            telephone = tstPhone.Substring(0, 3) + "-" + tstPhone.Substring(3);
                            return telephone;
                        case 10:
                            telephone = tstPhone.Substring(0, 3) + " " + tstPhone.Substring(3, 3) + "-" + tstPhone.Substring(6);
                            return telephone;
                        case 11:
                            telephone = tstPhone.Substring(0, 1) + " " + tstPhone.Substring(1, 3) + " " + tstPhone.Substring(4, 3) + "-" + tstPhone.Substring(7);
                            return telephone;
                        default:
                            // The light red background marks the field as invalid. reussi is only
                            // ever set to false, never to true, so the caller must start it at
                            // true and can share one flag across several fields.
                            ceTelephone.BackColor = Color.FromArgb(255, 192, 192);
                            telephone = ceTelephone.Text;
                            reussi = false;
                            return telephone;
                    }
                }
                catch (Exception ex)
                {
                    // Same error handling as the default case: highlight the box, clear reussi and
                    // leave the text as typed.
                    ceTelephone.BackColor = Color.FromArgb(255, 192, 192);
                    reussi = false;
                    return ceTelephone.Text;
                }
            }
        }


        /// <summary>
        /// Cette méthode permet de formatter le numéro de téléphone
        /// </summary>
        public static string formatTelephone(this string ceTelephone, ref bool reussi)
        {
            string telephone = "";
            // Null or empty input returns an empty string and leaves reussi as it was.
            if (ceTelephone == "" || ceTelephone == null)
            {
                return telephone;
            }
            else
            {
                try
                {
                    // Unlike the TextBox overload, parentheses are stripped too, so "(514)
                    // 555-1234" formats to "514 555-1234".
                    ceTelephone = ceTelephone.Replace("(", "");
                    ceTelephone = ceTelephone.Replace(")", "");
                    ceTelephone = ceTelephone.Replace("-", "");
                    ceTelephone = ceTelephone.Replace(" ", "");
                    int comptageChiffre = ceTelephone.Length;
                    switch (comptageChiffre)
                    {
                        case 7:
                            telephone = ceTelephone.Substring(0, 3) + "-" + ceTelephone.Substring(3);
                            return telephone;
                        case 10:
                            telephone = ceTelephone.Substring(0, 3) + " " + ceTelephone.Substring(3, 3) + "-" + ceTelephone.Substring(6);
                            return telephone;
                        case 11:
                            telephone = ceTelephone.Substring(0, 1) + " " + ceTelephone.Substring(1, 3) + " " + ceTelephone.Substring(4, 3) + "-" + ceTelephone.Substring(7);
                            return telephone;
                        default:
                            // On an unsupported length, the stripped string is returned, not the
                            // original text, and reussi is cleared.
                            telephone = ceTelephone;
                            reussi = false;
                            return telephone;
                    }
                }
                catch (Exception ex)
                {
                    reussi = false;
                    return ceTelephone;
                }
            }
        }

        /// <summary>
        /// Same formatting as the string overload with reussi, but with no way to report failure:
        /// unsupported lengths return the stripped text as is.
        /// </summary>
        public static string formatTelephone(this string ceTelephone)
        {
            string telephone = "";
            if (ceTelephone == "" || ceTelephone == null)
            {
                return telephone;
            }
            else
            {
                try
                {
                    ceTelephone = ceTelephone.Replace("(", "");
                    ceTelephone = ceTelephone.Replace(")", "");
                    ceTelephone = ceTelephone.Replace("-", "");
                    ceTelephone = ceTelephone.Replace(" ", "");
                    int comptageChiffre = ceTelephone.Length;
                    switch (comptageChiffre)
                    {
                        case 7:
                            telephone = ceTelephone.Substring(0, 3) + "-" + ceTelephone.Substring(3);
                            return telephone;
                        case 10:
                            telephone = ceTelephone.Substring(0, 3) + " " + ceTelephone.Substring(3, 3) + "-" + ceTelephone.Substring(6);
                            return telephone;
                        case 11:
                            telephone = ceTelephone.Substring(0, 1) + " " + ceTelephone.Substring(1, 3) + " " + ceTelephone.Substring(4, 3) + "-" + ceTelephone.Substring(7);
                            return telephone;
                        default:
                            telephone = ceTelephone;
                            return telephone;
                    }
                }
                catch (Exception ex)
                {
                    return ceTelephone;
                }
            }
        }

        /// <summary>
        /// Cette méthode permet de formatter lecode postal au format approprier
        /// </summary>
        public static string formatCodePostal(this string codePostal, Parametre.Pays pays)
        {
            // Returns an empty string for null or empty input, for any other country than canada
            // or etatsUnis, and for any value that fails its country's pattern, so "" means
            // "invalid" to the caller.
            if (codePostal == "" || codePostal == null)
            {
                return "";
            }
            else
            {
                // Only spaces are removed, so "H2X-1Y4" keeps its dash, has seven characters and
                // is rejected.
                var trim = codePostal.Replace(" ", "");
                if (trim.Length == 6 && pays == Parametre.Pays.canada)
                {
                    // Canadian codes must alternate letter and digit over six characters; "h2x1y4"
                    // becomes "H2X 1Y4" with a space inserted after the third character.
                    // char.IsLetter also accepts accented letters.
                    if (!char.IsLetter(trim[0])) return "";
                    if (!char.IsDigit(trim[1])) return "";
                    if (!char.IsLetter(trim[2])) return "";
                    if (!char.IsDigit(trim[3])) return "";
                    if (!char.IsLetter(trim[4])) return "";
                    if (!char.IsDigit(trim[5])) return "";
                    return trim.Insert(3, " ").ToUpper();
                }
                else if (trim.Length == 5 && estNumerique(trim) && pays == Parametre.Pays.etatsUnis)
                    return trim;
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Cette méthode permet de verifier si le format du courriel est valide
        /// </summary>
        public static bool FormatCourriel(string courriel)
        {
            return Regex.IsMatch(courriel,
                @"\A(?:[a-z0-9!#$%&'*+/=?^_`{|}~-]+(?:\.[a-z0-9!#$%&'*+/=?^_`{|}~-]+)*@(?:[a-z0-9](?:[a-z0-9-]*[a-z0-9])?\.)+[a-z0-9](?:[a-z0-9-]*[a-z0-9])?)\Z",
                RegexOptions.IgnoreCase);
        }

        public static double champDouble(this object champ)
        {
            // Null, and any object whose text is blank, give 0.
            if (champ != null)
            {
                string valeur = champ.ToString();
                double retour = 0;
                if (string.IsNullOrWhiteSpace(valeur))
                {
                    return retour;
                }
                else
                {
                    // Currency and percent signs are dropped without scaling, so "34%" yields 34,
                    // not 0.34.
                    valeur = valeur.Replace("$", "");
                    valeur = valeur.Replace("%", "");

                    // Accounting-style parentheses mark a negative value: "(12,50 $)" strips to
                    // "12,50 ", parses to 12.5 and is negated to -12.5.
                    bool signeNegatif = (valeur.IndexOf("(") >= 0 && valeur.IndexOf("(") >= 0);
                    valeur = valeur.Replace("(", "");
                    valeur = valeur.Replace(")", "");
                    try
                    {
                        // fr-CA is tried first and en only if it throws; if both fail the
                        // exception is swallowed and the result stays 0, so unparseable text
                        // cannot be told apart from zero.
                        retour = Convert.ToDouble(valeur, CultureInfo.GetCultureInfo("fr-CA").NumberFormat);
                    }
                    catch
                    {
                        try
                        {
                            retour = Convert.ToDouble(valeur, CultureInfo.GetCultureInfo("en").NumberFormat);
                        }
                        catch
                        {
                        }
                    }
                    if (signeNegatif)
                        retour = retour * -1d;

                    return retour;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same parsing rules as champDouble; it is not an extension method, and the value is
        /// parsed as double and then narrowed to float, losing precision past about seven
        /// significant digits.
        /// </summary>
        public static float champFloat(object champ)
        {
            if (champ != null)
            {
                string valeur = champ.ToString();
                float retour = 0;
                if (string.IsNullOrWhiteSpace(valeur))
                {
                    return retour;
                }
                else
                {
                    valeur = valeur.Replace("$", "");
                    valeur = valeur.Replace("%", "");

                    bool signeNegatif = (valeur.IndexOf("(") >= 0 && valeur.IndexOf("(") >= 0);
                    valeur = valeur.Replace("(", "");
                    valeur = valeur.Replace(")", "");

                    try
                    {
                        retour = (float)Convert.ToDouble(valeur, CultureInfo.GetCultureInfo("fr-CA").NumberFormat);
                    }
                    catch
                    {
                        try
                        {
                            retour = (float)Convert.ToDouble(valeur, CultureInfo.GetCultureInfo("en").NumberFormat);
                        }
                        catch
                        {
                        }
                    }
                    if (signeNegatif)
                        retour = retour * -1f;

                    return retour;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Same parsing rules as champDouble, but the result is a decimal.
        /// </summary>
        public static decimal champDecimal(this object champ)
        {
            if (champ != null)
            {
                string valeur = champ.ToString();
                decimal retour = decimal.Zero;
                if (string.IsNullOrWhiteSpace(valeur))
                {
                    return retour;
                }
                else
                {
                    valeur = valeur.Replace("$", "");
                    valeur = valeur.Replace("%", "");
                    bool signeNegatif = (valeur.IndexOf("(") >= 0 && valeur.IndexOf("(") >= 0);
                    valeur = valeur.Replace("(", "");
                    valeur = valeur.Replace(")", "");

                    try
                    {
                        retour = Convert.ToDecimal(valeur, CultureInfo.GetCultureInfo("fr-CA").NumberFormat);
                    }
                    catch
                    {
                        try
                        {
                            retour = Convert.ToDecimal(valeur, CultureInfo.GetCultureInfo("en").NumberFormat);
                        }
                        catch
                        {
                        }
                    }
                    if (signeNegatif)
                        retour = retour * -1M;

                    return retour;
                }
            }
            else
            {
                return decimal.Zero;
            }
        }

        /// <summary>
        /// Méthode permet d'ajouter un pourcentage à un montant
        /// </summary>
        public static double pourcentageAjoute(double ceMontant, double cePourcent)
        {
            // cePourcent is a fraction: 100 with 0.15 gives 100 + 15 = 115.00, rounded to two
            // decimals with midpoint away from zero.
            double pourcentageRetire = ceMontant + (ceMontant * cePourcent);
            return Math.Round(pourcentageRetire, 2, MidpointRounding.AwayFromZero);
        }

        #endregion


        /// <summary>
        /// Permet de sélectioner un index si non sélectionne le premier
        /// </summary>
        public static void SafeSelectedIndex(this ComboBox cbo, int index)
        {
            // An index outside 0 to Count - 1 selects the first item instead; an empty ComboBox is
            // left untouched.
            if (index >= 0 && index <= cbo.Items.Count - 1)
            {
                cbo.SelectedIndex = index;
            }
            else if (cbo.Items.Count > 0)
            {
                cbo.SelectedIndex = 0;
            }
        }


        /// <summary>
        /// Retourne le début de la semaine
        /// </summary>
        public static DateTime StartOfWeek(this DateTime dt)
        {
            // DayOfWeek numbers Sunday as 0, so subtracting the day number moves back to Sunday: a
            // Wednesday (3) moves back 3 days. The time of day is kept.
            DayOfWeek firstDay = DayOfWeek.Sunday;
            return dt.AddDays(-(dt.DayOfWeek - firstDay));
        }

        /// <summary>
        /// Méthode d'extension qui permet de gérer le retour des nulls du serveur
        /// </summary>
        public static DateTime? SafeGetDateTime(this MySqlDataReader reader, int index)
        {
            // A NULL column gives a null DateTime? instead of letting GetDateTime throw.
            if (reader.IsDBNull(index))
                return null;
            else
                return reader.GetDateTime(index);
        }

        /// <summary>
        /// Méthode d'extension qui permet de gérer le retour des nulls du serveur
        /// </summary>
        public static double SafeGetDouble(this MySqlDataReader reader, int index)
        {
            // A NULL column gives 0, so it cannot be told apart from a stored zero.
            if (reader.IsDBNull(index))
                return 0;
            else
                return reader.GetDouble(index);
        }

        /// <summary>
        /// Méthode pour calculer le prix de vente
        /// </summary>
        public static decimal CalculDetail(decimal coutProduit, decimal margeProfit, decimal coutTransport, Parametre param = null)
        {
            // Without an explicit Parametre, the shared application settings are used.
            if (param == null) param = Singleton.GetInstance.Parametre;
            decimal prixVente = 0;
            // A zero margin is replaced by the default profit, so a zero-margin price cannot be
            // computed through this method.
            if (margeProfit == decimal.Zero) margeProfit = Convert.ToDecimal(param.DefautProfit);
            // Price is total cost times (1 + margin): cost 10 and transport 2 at margin 0.5 gives
            // 12 × 1.5 = 18.
            prixVente = (coutProduit + coutTransport) * (margeProfit + 1);
            // With rounding to .99 on, a whole price gains 0.99 (18 becomes 18.99), and a
            // fractional one goes up to the next whole number less one cent (18.20 becomes 19 then
            // 18.99). A price such as 18.995 drops slightly to 18.99.
            if (param.Arrondir99)
            {
                if (prixVente % 1 == 0)
                    prixVente += 0.99M;
                else
                {
                    prixVente = Math.Ceiling(prixVente);
                    prixVente -= 0.01M;
                }
            }
            return prixVente;
        }

        /// <summary>
        /// Permet de traduire le jour de la semaine.
        /// </summary>
        public static string JourDeLaSemaine(System.DayOfWeek ceJour)
        {
            // Langue.IsAnglais picks English names, otherwise French; all seven days are handled
            // in each branch, so the final ToString is reached only for a value outside the enum.
            if (Langue.IsAnglais())
            {
                if (ceJour == DayOfWeek.Monday)
                {
                    return "Monday";
                }
                if (ceJour == DayOfWeek.Tuesday)
                {
                    return "Tuesday";
                }
                if (ceJour == DayOfWeek.Wednesday)
                {
                    return "Wednesday";
                }
                if (ceJour == DayOfWeek.Thursday)
                {
                    return "Thursday";
                }
                if (ceJour == DayOfWeek.Friday)
                {
                    return "Friday";
                }
                if (ceJour == DayOfWeek.Saturday)
                {
                    return "Saturday";
                }
                if (ceJour == DayOfWeek.Sunday)
                {
                    return "Sunday";
                }
            }
            else
            {
                if (ceJour == DayOfWeek.Monday)
                {
                    return "Lundi";
                }
                if (ceJour == DayOfWeek.Tuesday)
                {
                    return "Mardi";
                }
                if (ceJour == DayOfWeek.Wednesday)
                {
                    return "Mercredi";
                }
                if (ceJour == DayOfWeek.Thursday)
                {
                    return "Jeudi";
                }
                if (ceJour == DayOfWeek.Friday)
                {
                    return "Vendredi";
                }
                if (ceJour == DayOfWeek.Saturday)
                {
                    return "Samedi";
                }
                if (ceJour == DayOfWeek.Sunday)
                {
                    return "Dimanche";
                }
            }

            return ceJour.ToString();
        }

        /// <summary>
        /// Permet de vérifier si le résultat est infini
        /// </summary>
        public static string infini(string nombre)
        {
            // The text is parsed with champDouble up to three times. Positive infinity and NaN
            // both show as 100.00%, and negative infinity as -100.00%, with the number formatted
            // by the current culture. Any other text, parseable or not, is returned unchanged.
            if (Double.IsPositiveInfinity(champDouble(nombre)))
            {
                return 100.ToString("N2") + "%";
            }
            else if (Double.IsNegativeInfinity(champDouble(nombre)))
            {
                return (-100).ToString("N2") + "%";
            }
            else if (Double.IsNaN(champDouble(nombre)))
            {
                return 100.ToString("N2") + "%";
            }
            else return nombre;
        }

        public static DateTime dernierJourDuMois(DateTime cetteDate)
        {
            // DaysInMonth accounts for leap years, so a February in a leap year gives day 29; the
            // result has its time at midnight.
            int nbDays = DateTime.DaysInMonth(cetteDate.Year, cetteDate.Month);
            DateTime dernierJour = new DateTime(cetteDate.Year, cetteDate.Month, nbDays);

            return dernierJour;
        }

        /// <summary>
        /// VrfValeur pour les Boxs numeriques
        /// </summary>
        public static bool videOuZero(string ceTexte)
        {
            // Only the exact strings "" and "0" match; "0.00", " " and null return false.
            if (ceTexte == "" || ceTexte == "0") return true; else return false;
        }

        /// <summary>
        /// Méthode permet d'avoir le bon arrondi et non l'arrondi bancaire
        /// </summary>
        public static decimal arrondi(decimal valeur, int nombre)
        {
            // Midpoint values round away from zero: 2.345 to 2 places gives 2.35, where
            // Math.Round's default even rounding would give 2.34.
            return Math.Round(valeur, nombre, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Permet de savoir si la date est valide
        /// </summary>
        public static Boolean DateValide(int year, int month, int day)
        {
            try
            {
                // Validity comes from the DateTime constructor throwing for out-of-range parts,
                // such as a month of 13, February 30, or a year outside 1 to 9999.
                DateTime newDate = new DateTime(year, month, day);
                return true;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Permet de retirer les caractères d'accentuation
        /// </summary>
        public static string RemoveDiacritics(string input)
        {
            // Decomposing to FormD splits an accented letter into its base letter plus a combining
            // mark. Dropping the non-spacing marks and recomposing to FormC turns "Éléphant" into
            // "Elephant". Letters with no decomposition, such as 'ø' or 'œ', stay as they are, and
            // a null input throws.
            var normalizedString = input.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();


            foreach (var c in normalizedString)
            {
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(c);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }

        /// <summary>
        /// Permet d'ajouter ou de modifier un paramètre dans la configuration de l'application
        /// </summary>
        public static void AddOrUpdateAppSettings(string key, string value)
        {
            try
            {
                // Opens the configuration file of the running executable, not a per-user file.
                var configFile = System.Configuration.ConfigurationManager.OpenExeConfiguration(System.Configuration.ConfigurationUserLevel.None);
                var settings = configFile.AppSettings.Settings;
                if (settings[key] == null)
                {
                    settings.Add(key, value);
                }
                else
                {
                    settings[key].Value = value;
                }
                // Saving with Modified writes only changed settings. RefreshSection then drops the
                // cached appSettings section, so later ConfigurationManager.AppSettings reads see
                // the new value.
                configFile.Save(System.Configuration.ConfigurationSaveMode.Modified);
                System.Configuration.ConfigurationManager.RefreshSection(configFile.AppSettings.SectionInformation.Name);
            }
            catch (System.Configuration.ConfigurationErrorsException)
            {
                MessageBox.Show("Error writing app settings");
            }
        }

        /// <summary>
        /// Vérification si l'application s'exécute dans un environnement multi point de vente
        /// </summary>
        public static bool EstEnMultiPointDeVente()
        {
            // Only active branches that are not warehouses count; the app is treated as multi
            // point of sale when more than one such branch exists, so zero or one gives false.
            int qteSuccursalesActivesSansEntrepots = Singleton.GetInstance.LstSuccursales.Count(s => s.statut && !s.EstEntrepot);

            int qteActivations = qteSuccursalesActivesSansEntrepots;

            if (qteActivations > 1)
                return true;

            return false;
        }

        //Variables Thread synchro Shopify
        private static Thread thread_synchro_shopify = null;
        private static object token_synchro_shopify = new object();
        private static List<Task> tasks_synchro_shopify = null;
    }
}
