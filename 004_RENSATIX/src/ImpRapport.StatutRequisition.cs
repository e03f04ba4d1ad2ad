/*
 * Declares the StatutRequisition enum, nested in ImpRapport, with explicit values.
 */
namespace RENSATIX
{
    partial class ImpRapport
    {
        public enum StatutRequisition
        {
            Ouvert = 0,
            Ferme = 2,
            /// <summary>
            /// Declared third but valued 1, between Ouvert and Ferme.
            /// </summary>
            EnTransit = 1,
            Tous = 3
        }
    }
}
