// Statut d'un appel de service tel qu'il est enregistré dans appelservice.statut (0 ouvert, 1 en attente, 2 fermé), lu par frmAppelService.
namespace RENSATIX.Entites
{
    public partial class AppelService
    {
        public enum Status { ouvert = 0, enAttente = 1, ferme = 2 }
    }
}
