/*
 * Nests two enumerations in the partial form class, one for currency selection and one for
 * Provenance.
 */
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;


namespace RENSATIX
{
    public partial class frmBonDeCommande : QRibbonForm
    {
		
        public enum DeviseSelectionner
        {
            /// <summary>
            /// Implicit numbering makes deviseEtrangere 0, so it is the default value of
            /// DeviseSelectionner.
            /// </summary>
            deviseEtrangere, deviseDefault
        }

        public enum Provenance
        {
            /// <summary>
            /// Starting at 1 leaves default(Provenance), which is 0, matching no named member.
            /// </summary>
            interne = 1,
            externe = 2,
            historique = 3,
            rapport = 4
        }
    }
}
