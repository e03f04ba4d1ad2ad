/*
 * Gives the warning dialog title in the current language.
 */
namespace RENSATIX
{
    public static partial class Langue
    {
        public static string MsgBoxTitreAttention => IsAnglais() ? "Warning" : "Attention";
    }
}
