/*
 * Looks up the Explorer-style description of a file extension in HKEY_CLASSES_ROOT by following
 * the extension key's default value to a ProgID and reading that key's default value. When either
 * step gives nothing, it builds a localized fallback from the upper-cased extension without its
 * dot, so null yields an empty name.
 */
using Microsoft.Win32;

namespace RENSATIX
{
    public static partial class Methodes
    {
        // Description du type de fichier d'une extension (".pdf"), comme l'Explorateur : lue dans HKCR, sinon « Fichier PDF ».
        public static string GetFileTypeDescription(string extension)
        {
            using (RegistryKey cle = Registry.ClassesRoot.OpenSubKey(extension))
            {
                string progId = cle?.GetValue(null) as string;
                if (!string.IsNullOrEmpty(progId))
                    using (RegistryKey type = Registry.ClassesRoot.OpenSubKey(progId))
                        if (type?.GetValue(null) is string description && description.Length > 0)
                            return description;
            }
            string ext = (extension ?? string.Empty).TrimStart('.').ToUpperInvariant();
            return Langue.IsAnglais() ? ext + " File" : "Fichier " + ext;
        }
    }
}
