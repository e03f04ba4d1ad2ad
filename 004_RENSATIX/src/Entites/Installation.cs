// Numéros des statuts d'installation (typeentite, type 7) lus par les rapports et la liste des produits à commander.
namespace RENSATIX.Entites
{
    public static class Installation
    {
        // Mêmes numéros que TypeEntite.Numerotation.
        public enum StatutEnum { enAttente = 1, expediee = 4, annulee = 5, partiellementEXP = 7, partiellementPP = 8, completee = 9 }
        // Statuts propres aux installations, numérotés après ceux des livraisons.
        public enum Statut { enAttenteInstallation = 11, enAttenteApprobation, enAttenteApprobationParati }
    }
}
