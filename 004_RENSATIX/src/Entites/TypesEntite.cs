using RENSATIX;

namespace RENSATIX.Entites
{
    /// <summary>
    /// Types d'entités identifiable dans dans le code des formulaires
    /// </summary>
    public enum TypesEntite
    {
        /// <summary>
        /// Codes are explicit and not declared in order: Aucun is 0, and 9 is skipped.
        /// </summary>
        AppelService = 1,
        Batiment = 2,
        FournisseurService = 3,
        Piece = 4,
        Statut = 5,
        FrequenceEF = 6,
        Aucun = 0,
        StatutInstallation = 7,
        StatutTransfert = 8,
        /// <summary>
        /// Keep the existing numbers when adding members, since each code is assigned by hand.
        /// </summary>
        delaiDeLivraison = 10,
        banniere = 11
    }


}
