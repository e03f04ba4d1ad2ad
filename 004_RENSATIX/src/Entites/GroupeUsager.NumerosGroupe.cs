namespace RENSATIX.Entites
{
    public partial class GroupeUsager
    {
        // Numéros des groupes d'usagers (usager_groupe.idgroupe) tels que les menus les testent.
        public enum Groupe { administrateur = 1, achatDistributeur = 5, venteEnLigne = 9, venteDistributeur = 11 }
    }
}
