/*
 * Declares the StatutAppelService enum, nested in ImpRapport, with implicit values 0 to 3.
 */
using DevExpress.Utils;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using DevExpress.XtraReports.UI;
using DevExpress.XtraRichEdit.Export.Rtf;
using System.Data;

namespace RENSATIX
{
    partial class ImpRapport
    {
        public enum StatutAppelService
        {
            Ouvert,
            EnAttente,
            Ferme,
            /// <summary>
            /// Being last, Tous takes 3, after Ouvert 0, EnAttente 1 and Ferme 2.
            /// </summary>
            Tous
        }
    }
}
