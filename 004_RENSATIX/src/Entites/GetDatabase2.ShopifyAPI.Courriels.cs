// Variantes « commande » des courriels Shopify appelées par GetDatabase2.HoraireAssignationsEtShopifyStatut : elles envoient le même courriel que leurs jumelles de GetDatabase.ShopifyAPI.
using MySqlConnector;
using ShopifySync.Poco;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class ShopifyAPI
        {
            /// <summary>
            /// The commande parameter is never used. The call goes to
            /// Singleton.GetInstance.GetDatabase.GetShopifyAPI with only liv, transac, order and
            /// succ, so nothing it does runs on the caller's command or inside the caller's
            /// transaction.
            /// </summary>
            public void EnvoyerCourrielCompleteFr(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ) => Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCompleteFr(liv, transac, order, succ);
            /// <summary>
            /// English counterpart of the line above, with the same handling: the four data
            /// arguments are passed on unchanged and commande is dropped.
            /// </summary>
            public void EnvoyerCourrielCompleteAn(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, Entites.Succursale succ) => Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCompleteAn(liv, transac, order, succ);

            public partial class Solvaria
            {
                /// <summary>
                /// Forwards to the singleton's GetSolvaria object. entirelyDelivered is passed
                /// through as given, and commande again goes unused.
                /// </summary>
                public void EnvoyerCourrielLivraisonPlanifierFr(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, bool entirelyDelivered) => Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierFr(liv, transac, order, entirelyDelivered);
                public void EnvoyerCourrielLivraisonPlanifierAn(MySqlCommand commande, Livraisons liv, Transaction transac, Order order, bool entirelyDelivered) => Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierAn(liv, transac, order, entirelyDelivered);
                /// <summary>
                /// Same pattern for the pickup-ready email, which takes no entirelyDelivered flag.
                /// </summary>
                public void EnvoyerCourrielCueillettePreteFr(MySqlCommand commande, Livraisons liv, Transaction transac, Order order) => Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCueillettePreteFr(liv, transac, order);
            }
        }
    }
}
