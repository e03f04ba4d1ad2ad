using RENSATIX.Properties;
using System.Linq.Expressions;
using DevExpress.XtraReports.UI;

namespace RENSATIX
{
    /// <summary>
    /// Printable document codes are assigned by hand and have gaps: 3, 12 and 13 are skipped.
    /// Because the numbers are not contiguous, a code cannot be derived from a member's position
    /// and must not be renumbered. There is no zero member, so default(ObjetImprime) is an unnamed
    /// value. When adding a document, give it an unused explicit code rather than filling the gaps
    /// from its place in the list.
    /// </summary>
    public enum ObjetImprime
    {
        /// <summary>
        /// Échantillon
        /// </summary>
        Echantillon = 1,
        /// <summary>
        /// Rabais Client
        /// </summary>
        RabaisClient = 2,
        /// <summary>
        /// Appel de Service
        /// </summary>
        AppelService = 4,
        /// <summary>
        /// Réparation R&D
        /// </summary>
        Reparation = 5,
        /// <summary>
        /// Réquisition
        /// </summary>
        Requisition = 6,
        /// <summary>
        /// Horaire
        /// </summary>
        Horaire = 7,
        /// <summary>
        /// Profitabilité
        /// </summary>
        Profitabilite = 8,
        /// <summary>
        /// Encaissement
        /// </summary>
        Encaissement = 9,
        /// <summary>
        /// Localisation
        /// </summary>
        Localisation = 10,
        /// <summary>
        /// RMA (Retour matériel autorisé)
        /// </summary>
        rma = 11,
        /// <summary>
        /// Étiquette de retour
        /// </summary>
        etiRetour = 14,
    }
}
