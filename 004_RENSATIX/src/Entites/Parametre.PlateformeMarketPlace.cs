// Type nommé par ComboData.lstPlateformeMarketPlace (Comptabilite/frmClient.Courriels.cs) et défini nulle part ; aucun membre n'est utilisé.
namespace RENSATIX.Entites
{
    public partial class Parametre
    {
        public class PlateformeMarketPlace { }
    }
}
