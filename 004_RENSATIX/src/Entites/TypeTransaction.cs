using RENSATIX;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Énumération des type de transactions
    /// </summary>
    public enum TypeTransaction
    {
        /// <summary>
        /// Codes are explicit; 4 is skipped, so FactureAnnule is 5, and Aucun is 0.
        /// </summary>
        Soumission = 1,
        BonDeVente = 2,
        Facture = 3,
        FactureAnnule = 5,
        Aucun = 0
    }


}
