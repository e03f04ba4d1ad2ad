/*
 * Holds an online Shopify order as it is shown and processed locally: customer and shipping
 * details, the total, the Shopify order objects and the merchant it belongs to. DeterminerIdTaxe
 * matches the order's tax rates to a local tax group. ProcessusToString turns the Processus state
 * into an English or French label depending on the current language.
 */
using ShopifySync.Poco;
using static ShopifySync.Synchronisation;
using RENSATIX.BO;
using System;
using System.Linq;

namespace RENSATIX.Entites
{
    public class CommandeEnLigne
    {
        public string Numero { get; set; }
        public DateTime Date { get; set; }
        public DateTime? DateLivraison { get; set; }
        public string MethodeExpedition { get; set; }
        public string Client { get; set; }
        public string Adresse { get; set; }
        public string ShippingAdresse { get; set; } // Adresse d'expédition (shippingAddress Shopify)
        public string Courriel { get; set; }
        public string Telephone { get; set; }
        
        public decimal Total { get; set; }

        // Propriétés pour le statut Shopify
        public string FulfillementStatus { get; set; }
        public string StrStatus { get; set; }
        
        /// <summary>
        /// Local processing state of the order; ProcessusToString gives its display label.
        /// </summary>
        public Processus Status { get; set; }
        
        public int IdTransaction { get; set; }
        public bool ThreadCompleted { get; set; }
        public bool Selectionner { get; set; }

        public Order ShopifyOrder { get; set; }
        public Boutique BoutiqueDeLaCommandeEnLigne { get; set; }

        public ShopifySync.Poco.GraphQL.Order ShopifyGraphQLOrder { get; set; }

        public int IdMarchand { get; set; }
        public int IdSuccursaleMarchand { get; set; }
        public string Marchand { get; set; }
        public string VilleMarchand { get; set; }

        public bool AucuneNotificationEnvoyee { get; set; }

        public CommandeEnLigne() { }

        /// <summary>
        /// Analyse les lignes de taxe de la commande Shopify pour déterminer l'ID du groupe de taxe correspondant.
        /// </summary>
        public int DeterminerIdTaxe(string database = null, string address = null)
        {
            var gb = new GetDatabase();
            // ShopifyOrder must be set; its tax line rates are summed and scaled by 100, so rates
            // 0.05 and 0.09975 give 14.975.
            decimal totalTaxTauxReel = ShopifyOrder.tax_lines.ToList().Sum(t => Methodes.champDecimal(t.rate));
            totalTaxTauxReel *= 100;

            // Groups are tried in order, and the first whose total rate exactly equals the Shopify
            // total wins; 0 means no group matched.
            foreach (var groupe in gb.GetTaxe.GetLstGroupeTaxe(true, database, address))
            {
                // On mobile with an explicit database, the group's taxes are loaded from that
                // database before they are summed.
                if (database != null && Util.EstMobile)
                    groupe.GetLstTaxeMobile(database, address);

                // Somme des taux des taxes dans le groupe local (ex: 0.05 + 0.09975 = 0.14975)
                decimal tauxCumuleLocal = Math.Round(groupe.LstTaxes.Sum(t => t.Taux), 5, MidpointRounding.AwayFromZero) * 100;
                // Equality is exact, and only the local sum is rounded to five decimals before
                // scaling: 0.05 + 0.09975 gives 14.975, which equals the Shopify total in the
                // example above.
                if (tauxCumuleLocal == totalTaxTauxReel)
                    return groupe.IdGroupe;
            }
            return 0;
        }

        public static string ProcessusToString(Processus proc)
        {
            // Values outside the six listed cases yield an empty string.
            switch (proc)
            {
                case Processus.unfulfilled:
                    return Langue.IsAnglais() ? "Unfulfilled" : "En attente";
                case Processus.processing:
                    return Langue.IsAnglais() ? "Purchase agreement started" : "Bon de vente démarré";
                case Processus.scheduled:
                    return Langue.IsAnglais() ? "Scheduled" : "Inscrit à l'horaire";
                case Processus.partiallyFulfilled:
                    return Langue.IsAnglais() ? "Partially Fulfilled" : "Partiellement complété";
                case Processus.fulfilled:
                    return Langue.IsAnglais() ? "Fulfilled" : "Complété";
                case Processus.canceled:
                    return Langue.IsAnglais() ? "Canceled" : "Annulé";
                default:
                    return string.Empty;
            }
        }

        public enum Processus : int
        {
            unfulfilled = 0,
            processing = 1,
            scheduled = 2,
            partiallyFulfilled = 3,
            fulfilled = 4,
            canceled = 5,
        }
    }
}
