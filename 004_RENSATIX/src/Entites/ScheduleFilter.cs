// Filtre du type d'horaire (tableau de bord mobile), écrit d'après GetDatabase.Livraison.GetLstLivraisonNonSortiMobile ; -1 = aucun filtre.
namespace RENSATIX.Entites
{
    public class ScheduleFilter
    {
        public enum Types { Installations, LivraisonsAmenagement, LivraisonsExternes }
    }
}
