// Ordre des lignes d'un règlement de dépôt / d'échantillon selon le compte (MethodesComptabilite.Depots.cs) ; la ligne 1 d'un règlement d'échantillon est celle du mode de paiement (GetDatabase.EchantillonsImagesEtProvisionTransport.cs, Paiement.Client : « ordre = 1 »).
namespace RENSATIX.Entites
{
    public partial class Transaction
    {
        public partial class ReglementDepot
        {
            public partial class Detail
            {
                public enum TypeCompte { RecevoirDepotClient, Contrepartie }
            }
        }
    }

    public partial class Echantillons
    {
        public partial class Reglement
        {
            public partial class Detail
            {
                public enum TypeCompte { RecevoirDepotClient, ComptantOuRecuAdepot }
            }
        }
    }
}
