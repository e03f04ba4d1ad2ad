/*
 * Declares the SortieDImpression enum, nested in ImpRapport, with five members numbered 0 to 4 in
 * declaration order.
 */
using DevExpress.XtraPrinting;
using System.Drawing.Printing;

namespace RENSATIX
{
    partial class ImpRapport
    {
        public enum SortieDImpression
        {
            Ecran,
            Imprimante,
            PDF,
            Tableur,
            /// <summary>
            /// Implicitly 4.
            /// </summary>
            courriel,
        }
    }
}
