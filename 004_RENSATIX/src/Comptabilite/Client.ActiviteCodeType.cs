namespace RENSATIX.Comptabilite
{
    public partial class Client
    {
        public partial class Activite
        {
            // Code de l'activité cherchée pour le rendez-vous d'un appel de service (frmAppelService).
            public enum CodeType
            {
                systeme
            }
        }
    }
}
