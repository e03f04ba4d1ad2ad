/*
 * Builds the list of Shopify online orders to display by merging store data with local database
 * records. GetLstPendingOrder first reads local data: branch details in Solvaria head-office mode,
 * or a map from order id to transaction id otherwise. It then calls GetLstGraphQLOrder when a
 * location filter or a merchant city is needed, pulls REST orders from the first store, filters
 * them by sales mode and maps each one into a CommandeEnLigne. If a second store URL is set, it
 * repeats the same steps for that store, reusing the local data from the first pass.
 * GetLstGraphQLOrder pages through GraphQL results and pauses when the query-cost budget runs low.
 * Every HTTP call blocks on .Result.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using static RENSATIX.Comptabilite.Client.Regroupement;
using System.Threading;
using static RENSATIX.Entites.GetDatabase;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
            /// <summary>
            /// Returns the first store's orders followed by the second store's orders.
            /// exclureComplete switches the REST query to unfulfilled orders only. Filtering
            /// depends on param_surf.EnLigne for the first store and on
            /// param_shop.TypeSyncBoutique2 for the second.
            /// </summary>
            public List<CommandeEnLigne> GetLstPendingOrder(Parametre param_surf, ShopifySync.Poco.Parametre param_shop, bool exclureComplete)
            {
                // Maps a store order id to the local transaction id that carries it. It is filled
                // only when GetSiegeSolvariaActif is false; otherwise it stays empty and no
                // IdTransaction is set.
                Dictionary<long, int> lstCommandeEnLigne = new Dictionary<long, int>();
                // Full branch records, each with a name, city and Shopify name. The list is filled
                // only in Solvaria mode and is used to attach merchant details to each order in
                // both store passes.
                List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> lstSuccursaleRegroupement = new List<RENSATIX.Comptabilite.Client.Regroupement.Succursale>();
                List<CommandeECommerce> lstCommandeEcommerce = new List<CommandeECommerce>();
                // Local e-commerce records are loaded only in Solvaria head-office mode, where they
                // drive the processing status further down. In any other mode the list stays
                // empty.
                if (Singleton.GetInstance.GetSiegeSolvariaActif) 
                    lstCommandeEcommerce = new GetDatabase.ShopifyAPI().GetLstCommandeECommerce();

                // A single command object carries both possible queries. Clearing its parameters
                // after the read leaves it empty for any later use of the connection.
                using (Connexion oCnn = new Connexion(true))
                {
                    MySqlConnector.MySqlCommand oCmd = oCnn.MySqlCommande;
                    oCmd.Connection.Open();

                    if (Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        // Columns are read by position. s.* fills positions 0 to 15, so
                        // r.nom_sur_shopify lands at position 16. The table's column order
                        // therefore has to match the indexes below, and positions 14 and 15 are
                        // not read.
                        oCmd.CommandText = "select s.*, r.nom_sur_shopify from client_s_regroupement_succursale as s join client_s_regroupement as r on r.idclient = s.idclient;";
                        MySqlConnector.MySqlDataReader oMySqlDataReader = oCmd.ExecuteReader();
                        while (oMySqlDataReader.Read())
                        {
                            var succursale = new RENSATIX.Comptabilite.Client.Regroupement.Succursale(oMySqlDataReader.GetInt32(0), oMySqlDataReader.GetInt32(1));
                            succursale.Nom = oMySqlDataReader.GetString(2);
                            succursale.Adresse = oMySqlDataReader.GetString(3);
                            succursale.Ville = oMySqlDataReader.GetString(4);
                            succursale.Pays = oMySqlDataReader.GetString(5);
                            succursale.Province = oMySqlDataReader.GetString(6);
                            succursale.CodePostal = oMySqlDataReader.GetString(7);
                            succursale.Telephone = oMySqlDataReader.GetString(8);
                            // These flags are stored as small integers. Any nonzero value becomes
                            // true.
                            succursale.DesactiverCueillette = Convert.ToBoolean(oMySqlDataReader.GetInt16(9));
                            succursale.DesactiverLivraison = Convert.ToBoolean(oMySqlDataReader.GetInt16(10));
                            // Latitude and longitude are nullable. When the column is NULL, the
                            // property keeps its default.
                            if (!oMySqlDataReader.IsDBNull(11))
                                succursale.Latitude = oMySqlDataReader.GetDecimal(11);
                            if (!oMySqlDataReader.IsDBNull(12)) 
                                succursale.Longitude = oMySqlDataReader.GetDecimal(12);
                            succursale.Version = oMySqlDataReader.GetInt32(13);
                            succursale.NomSurShopify = oMySqlDataReader.GetString(16);
                            lstSuccursaleRegroupement.Add(succursale);
                        }
                    }
                    else
                    {
                        // Cancelled transactions are left out, so an order counts as linked only
                        // to a live transaction.
                        oCmd.Parameters.Add("@annule", MySqlConnector.MySqlDbType.Int16).Value = Transaction.TypeDeTransaction.annule;
                        oCmd.CommandText = "select idcommande_en_ligne, idtransactions from transactions where idcommande_en_ligne > 0 and type_transaction != @annule;";
                        MySqlConnector.MySqlDataReader oMySqlDataReader = oCmd.ExecuteReader();
                        while (oMySqlDataReader.Read())
                        {
                            long idcommande_en_ligne = oMySqlDataReader.GetInt64(0);
                            int idtransaction = oMySqlDataReader.GetInt32(1);
                            // Dictionary.Add throws if two non-cancelled transactions carry the
                            // same online order id. Nothing catches that here, so the whole call
                            // would fail.
                            lstCommandeEnLigne.Add(oMySqlDataReader.GetInt64(0), oMySqlDataReader.GetInt32(1));
                        }
                    }
                    oCmd.Connection.Close();
                    oCmd.Parameters.Clear();
                }

                // This synchronisation object is used only to build the REST HTTP clients for the
                // first store and, later, the second store.
                var shopifySync = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);

                List<CommandeEnLigne> lstCommandeEnLigne1 = new List<CommandeEnLigne>();
                List<ShopifySync.Poco.GraphQL.Order> lstGraphOrder = null;
                // GraphQL orders are fetched only when a later step needs them: location filtering
                // in principal-branch mode, or the merchant city in centralised mode. In other
                // modes lstGraphOrder stays null, and the branches that call Find on it are not
                // reached.
                if (param_surf.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale || Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef)
                {
                    lstGraphOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstGraphQLOrder(param_shop, ShopifySync.Synchronisation.Boutique.NousVeronsCommerce);
                }

                // The client is disposed at the end of this block. The second store builds its own
                // client.
                using (System.Net.Http.HttpClient client = shopifySync.BuildHttpClient(param_shop, ShopifySync.Synchronisation.Boutique.NousVeronsCommerce))
                {
                    System.Net.Http.HttpResponseMessage responseMessage;
                    // This is one request with no paging, so at most 250 orders come back from
                    // this store.
                    if(exclureComplete)
                        responseMessage = client.GetAsync("orders.json?fulfillment_status=unfulfilled&limit=250").Result; //https://shopify.dev/api/admin-rest/2021-01/resources/order
                    else
                        responseMessage = client.GetAsync("orders.json?status=any&limit=250").Result; //https://shopify.dev/api/admin-rest/2021-01/resources/order

                    // The response is deserialized synchronously. A null body or a null orders
                    // array adds nothing from this store, and processing moves on to the second
                    // store.
                    ShopifySync.Synchronisation.Rootobject rootobj = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                    if(rootobj != null && rootobj.orders != null)
                    {
                        // By default every returned order is kept. The two mode branches below
                        // replace this list with a filtered one.
                        List<ShopifySync.Poco.Order> shopifyOrders = rootobj.orders.ToList<ShopifySync.Poco.Order>();
                        if(param_surf.EnLigne == Parametre.VentesEnLigne.parLeRegroupement)
                        {
                            // Only (idsuccursale, idclient) pairs are needed here: the filter
                            // checks whether the merchant id in an order belongs to the group.
                            List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> lstSuccursale = new List<RENSATIX.Comptabilite.Client.Regroupement.Succursale>();
                            using (Connexion oCnn = new Connexion(true))
                            {
                                MySqlConnector.MySqlCommand oCmd = oCnn.MySqlCommande;
                                oCmd.CommandText = "select idsuccursale, idclient from client_s_regroupement_succursale;";
                                oCmd.Connection.Open();
                                MySqlConnector.MySqlDataReader oMySqlDataReader = oCmd.ExecuteReader();
                                while (oMySqlDataReader.Read())
                                    lstSuccursale.Add(new RENSATIX.Comptabilite.Client.Regroupement.Succursale(oMySqlDataReader.GetInt32(0), oMySqlDataReader.GetInt32(1)));
                                oCmd.Connection.Close();
                                oCmd.Parameters.Clear();
                            }

                            // The list is rebuilt so that it keeps only orders whose merchant id
                            // matches a group client.
                            shopifyOrders = new List<ShopifySync.Poco.Order>();
                            foreach (var item in rootobj.orders)
                            {
                                // An exception stops only the current order's filter step, so that
                                // order is dropped and the loop continues. Causes include null
                                // note_attributes, a value without '_', or a non-numeric part.
                                try
                                {
                                    int idmarchand = 0;
                                    // The value is expected in the form "branch_merchant:rest".
                                    // For example, "12_34:x" splits on ':' to "12_34", then on '_'
                                    // to index 1, which is 34, the merchant id.
                                    var noteAttSelectedLocation = item.note_attributes.ToList().Find(n => n.name == "selected_location");
                                    // Without the attribute, idmarchand stays 0, so the order is
                                    // kept only if some branch row has IdClient 0.
                                    if (noteAttSelectedLocation != null)
                                        idmarchand = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[1]);

                                    var succursale = lstSuccursale.Exists(s => s.IdClient == Convert.ToInt32(idmarchand));

                                    if (succursale)
                                        shopifyOrders.Add(item);
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                        }
                        else if (param_surf.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                        {
                            // Principal-branch mode keeps only orders whose first fulfillment
                            // order is assigned to a location whose id matches a known branch's
                            // IdShopifyLocation.
                            shopifyOrders = new List<ShopifySync.Poco.Order>();
                            foreach (ShopifySync.Poco.Order shopify_order in rootobj.orders)
                            {
                                // The REST id is matched against the GraphQL legacyResourceId.
                                // Orders without a GraphQL match, or without fulfillment orders,
                                // are dropped.
                                var graph_order = lstGraphOrder.Find(o => o.legacyResourceId == shopify_order.id);
                                if(graph_order != null && graph_order.fulfillmentOrders.nodes.Length > 0)
                                {
                                    if(Singleton.GetInstance.LstSuccursales.Exists(s => s.IdShopifyLocation == Convert.ToInt64(graph_order.fulfillmentOrders.nodes[0].assignedLocation.location.legacyResourceId)))
                                    {
                                        shopifyOrders.Add(shopify_order);
                                    }
                                }
                            }
                        }

                        // Each kept order becomes one display row. The steps below fill shipping
                        // method, customer, contact and address fields, totals and status, then
                        // the merchant and transaction links.
                        foreach (ShopifySync.Poco.Order shopify_order in shopifyOrders)
                        {
                            CommandeEnLigne commandeLigne = new CommandeEnLigne();
                            commandeLigne.Numero = shopify_order.order_number.ToString();
                            commandeLigne.Date = shopify_order.created_at;
                            // In group or Solvaria mode, the shipping method comes from the first
                            // letter of the first shipping line code. "D" means delivery and "P"
                            // means pickup. Any other letter, or a missing shipping line (caught
                            // below), leaves MethodeExpedition unset.
                            if(param_surf.EnLigne == Parametre.VentesEnLigne.parLeRegroupement || Singleton.GetInstance.GetSiegeSolvariaActif)
                            {
                                try
                                {
                                    var codelivraison = shopify_order.shipping_lines[0].code.Substring(0, 1);
                                    if (codelivraison.Equals("D"))
                                        commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Delivery" : "Livraison";
                                    else if (codelivraison.Equals("P"))
                                        commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                                }
                                catch (Exception ex)
                                {

                                }
                            }
                            else
                            {
                                // Outside group and Solvaria modes, having a shipping address is
                                // what counts as delivery.
                                if (shopify_order.shipping_address != null) commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Delivery" : "Livraison";
                                else commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                            }

                            // Customer name, default address and phone are filled only when the
                            // order has a customer object.
                            if (shopify_order.customer != null)
                            {
                                commandeLigne.Client = shopify_order.customer.first_name + " " + shopify_order.customer.last_name;
                                if (shopify_order.customer.default_address != null)
                                    commandeLigne.Adresse = shopify_order.customer.default_address.address1 + " " + shopify_order.customer.default_address.city;
                                // This customer phone is a fallback. The chain after it overwrites
                                // it when a shipping line, billing address or shipping address
                                // phone exists.
                                commandeLigne.Telephone = shopify_order.customer.phone != null ? shopify_order.customer.phone.ToString() : string.Empty;
                            }
                            commandeLigne.Courriel = shopify_order.email;
                            // A comma is turned into a dot before an invariant-culture parse. For
                            // example, "12,50" becomes "12.50", which parses to 12.50m.
                            commandeLigne.Total = Convert.ToDecimal(shopify_order.current_total_price.Replace(',', '.'), CultureInfo.InvariantCulture);
                            // A null Shopify status is stored as the literal string "null". The
                            // status checks below compare against that string.
                            commandeLigne.FulfillementStatus = shopify_order.fulfillment_status == null ? "null" : shopify_order.fulfillment_status.ToString();
                            commandeLigne.ShopifyOrder = shopify_order;
                            commandeLigne.BoutiqueDeLaCommandeEnLigne = ShopifySync.Synchronisation.Boutique.NousVeronsCommerce;
                            // Phone priority runs in this order: first shipping line, then billing
                            // address, then shipping address. The first non-null phone wins.
                            if (shopify_order.shipping_lines != null && shopify_order.shipping_lines.Length > 0 && shopify_order.shipping_lines[0].phone != null) commandeLigne.Telephone = shopify_order.shipping_lines[0].phone.ToString();
                            else if (shopify_order.billing_address != null && shopify_order.billing_address.phone != null) commandeLigne.Telephone = shopify_order.billing_address.phone;
                            else if (shopify_order.shipping_address != null && shopify_order.shipping_address.phone != null) commandeLigne.Telephone = shopify_order.shipping_address.phone;

                            // Produces "address1 address2 city, province zip". When a part is null
                            // it concatenates as empty, which leaves extra spaces.
                            if (shopify_order.shipping_address != null) commandeLigne.ShippingAdresse = shopify_order.shipping_address.address1 + " " + shopify_order.shipping_address.address2 + " " + shopify_order.shipping_address.city + ", " + shopify_order.shipping_address.province_code + " " + shopify_order.shipping_address.zip;

                            if (Singleton.GetInstance.GetSiegeSolvariaActif)
                            {
                                try
                                {
                                    int idmarchand = 0;
                                    int idSuccursale = 0;
                                    var noteAttSelectedLocation = shopify_order.note_attributes.ToList().Find(n => n.name == "selected_location");
                                    if (noteAttSelectedLocation != null)
                                    {
                                        // With a value such as "12_34:x", index 0 gives branch id
                                        // 12 and index 1 gives merchant id 34. Both stay 0 when
                                        // the attribute is missing.
                                        idSuccursale = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[0]);
                                        idmarchand = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[1]);
                                    }

                                    // Both the merchant id and the branch id must match a branch
                                    // row. If none matches, the merchant fields stay unset.
                                    var succursale = lstSuccursaleRegroupement.Find(m => m.IdClient == Convert.ToInt32(idmarchand) && m.IdSuccursale == Convert.ToInt32(idSuccursale));
                                    if(succursale != null)
                                    {
                                        commandeLigne.IdMarchand = succursale.IdClient;
                                        commandeLigne.IdSuccursaleMarchand = succursale.IdSuccursale;
                                        commandeLigne.Marchand = succursale.Nom;
                                        commandeLigne.VilleMarchand = succursale.Ville;
                                    }

                                    // Status precedence: fulfilled becomes Completed. Restocked or
                                    // cancelled becomes Canceled, and FulfillementStatus is forced
                                    // to "restocked". Anything else is resolved from the local
                                    // e-commerce record.
                                    if (commandeLigne.FulfillementStatus == "fulfilled") commandeLigne.StrStatus = Langue.IsAnglais() ? "Completed" : "Complété";
                                    else if (commandeLigne.FulfillementStatus == "restocked" || shopify_order.cancelled_at != null)
                                    {
                                        commandeLigne.FulfillementStatus = "restocked";
                                        commandeLigne.Status = CommandeEnLigne.Processus.canceled;
                                        commandeLigne.StrStatus = Langue.IsAnglais() ? "Canceled" : "Annulé";
                                    }
                                    else
                                    {
                                        var ecommerce = lstCommandeEcommerce.Find(c => c.ShopifyId == shopify_order.id);
                                        if (ecommerce != null)
                                        {
                                            commandeLigne.DateLivraison = ecommerce.DateLivraison;
                                            // A generated sales document on a still-unfulfilled
                                            // order moves the order to "processing". The label
                                            // depends on whether a delivery date is set.
                                            if (ecommerce.BonVenteGenere && commandeLigne.FulfillementStatus == "null")
                                            {
                                                // A date equal to 0001-01-01, the DateTime default,
                                                // counts as no scheduled date.
                                                if (commandeLigne.DateLivraison.HasValue && commandeLigne.DateLivraison.Value.Date != new DateTime(1, 1, 1).Date)
                                                    commandeLigne.StrStatus = Langue.IsAnglais() ? "Scheduled" : "Cédulé à l'horaire";
                                                else
                                                    commandeLigne.StrStatus = Langue.IsAnglais() ? "Purchase agreement started" : "Bon de vente démarré";

                                                commandeLigne.FulfillementStatus = "processing";
                                            }
                                            else
                                            {
                                                // With no sales document yet, or with the order
                                                // already partly handled, the label reflects the
                                                // record's merchant-notified flag.
                                                if (ecommerce.MarchandNotifie) commandeLigne.StrStatus = Langue.IsAnglais() ? "Merchant notified" : "Marchand notifié";
                                                else
                                                {
                                                    commandeLigne.StrStatus = Langue.IsAnglais() ? "No notification sent" : "Aucune notification envoyée";
                                                    commandeLigne.AucuneNotificationEnvoyee = true;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // No local e-commerce record exists yet for this
                                            // order, so no delivery date applies and the order is
                                            // flagged as not yet notified.
                                            commandeLigne.StrStatus = Langue.IsAnglais() ? "Notification sent to merchant shortly" : "Notification envoyée au marchand sous peu"; ;
                                            commandeLigne.DateLivraison = null;
                                            commandeLigne.AucuneNotificationEnvoyee = true;
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    // Any failure while computing merchant or status data marks
                                    // the row as Error. The order is still added to the result.
                                    commandeLigne.StrStatus = Langue.IsAnglais() ? "Error" : "Erreur";
                                }
                            }
                            else if(Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef)
                            {
                                // In centralised mode, the merchant city comes from the first
                                // fulfillment order's assigned location and is reformatted by
                                // ToLowerFirstLetterCapitalize.
                                var graph_order = lstGraphOrder.Find(o => o.legacyResourceId == shopify_order.id);
                                if(graph_order != null && graph_order.fulfillmentOrders.nodes.Length > 0)
                                {
                                    commandeLigne.VilleMarchand = Methodes.ToLowerFirstLetterCapitalize(graph_order.fulfillmentOrders.nodes[0].assignedLocation.location.address.city);
                                }
                            }

                            // In every non-Solvaria mode, an order that already has a live local
                            // transaction gets its IdTransaction. If it is still unfulfilled, it
                            // is shown as "processing".
                            if (!Singleton.GetInstance.GetSiegeSolvariaActif)
                            {
                                if (lstCommandeEnLigne.ContainsKey(shopify_order.id))
                                {
                                    commandeLigne.IdTransaction = lstCommandeEnLigne[shopify_order.id];
                                    if (commandeLigne.FulfillementStatus == "null") commandeLigne.FulfillementStatus = "processing";
                                }
                            }

                            // Every mapped order is added, whether or not merchant or status data
                            // could be resolved.
                            lstCommandeEnLigne1.Add(commandeLigne);
                        }
                    }
                }

                // The second store is processed only when its URL is non-blank. It reuses the
                // local data loaded at the start.
                if(!string.IsNullOrWhiteSpace(param_shop.UrlBoutique2))
                {
                    // The first store's mode and the centralised flag still count here, alongside
                    // the second store's own mode. This guarantees lstGraphOrder is set before any
                    // branch below reads it.
                    if(param_surf.EnLigne == Parametre.VentesEnLigne.parLaSuccursalePrincipale || Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef || param_shop.TypeSyncBoutique2 == ShopifySync.Poco.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                    {
                        // lstGraphOrder is overwritten with the second store's orders, because the
                        // first store's GraphQL data is no longer read after this point.
                        lstGraphOrder = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetLstGraphQLOrder(param_shop, ShopifySync.Synchronisation.Boutique.NousVendonsNousMemes);
                    }

                    using (System.Net.Http.HttpClient client = shopifySync.BuildHttpClient(param_shop, ShopifySync.Synchronisation.Boutique.NousVendonsNousMemes))
                    {
                        System.Net.Http.HttpResponseMessage responseMessage;
                        // Unfulfilled-only requests still ask for up to 250 orders. The all-status
                        // request for this store asks for up to 100.
                        if (exclureComplete)
                            responseMessage = client.GetAsync("orders.json?fulfillment_status=unfulfilled&limit=250").Result; //https://shopify.dev/api/admin-rest/2021-01/resources/order
                        else
                            responseMessage = client.GetAsync("orders.json?status=any&limit=100").Result; //https://shopify.dev/api/admin-rest/2021-01/resources/order

                        // The same null checks as the first store apply. An empty response adds no
                        // rows from this store.
                        ShopifySync.Synchronisation.Rootobject rootobj = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                        if (rootobj != null && rootobj.orders != null)
                        {
                            List<ShopifySync.Poco.Order> shopifyOrders = rootobj.orders.ToList<ShopifySync.Poco.Order>();
                            // From here on, filtering follows the second store's TypeSyncBoutique2
                            // rather than param_surf.EnLigne.
                            if (param_shop.TypeSyncBoutique2 == ShopifySync.Poco.Parametre.VentesEnLigne.parLeRegroupement)
                            {
                                List<RENSATIX.Comptabilite.Client.Regroupement.Succursale> lstSuccursale = new List<RENSATIX.Comptabilite.Client.Regroupement.Succursale>();
                                using (Connexion oCnn = new Connexion(true))
                                {
                                    MySqlConnector.MySqlCommand oCmd = oCnn.MySqlCommande;
                                    // The group branch pairs are reloaded here rather than shared
                                    // with the first pass, because the first pass built them only
                                    // inside its own group branch.
                                    oCmd.CommandText = "select idsuccursale, idclient from client_s_regroupement_succursale;";
                                    oCmd.Connection.Open();
                                    MySqlConnector.MySqlDataReader oMySqlDataReader = oCmd.ExecuteReader();
                                    while (oMySqlDataReader.Read())
                                        lstSuccursale.Add(new RENSATIX.Comptabilite.Client.Regroupement.Succursale(oMySqlDataReader.GetInt32(0), oMySqlDataReader.GetInt32(1)));
                                    oCmd.Connection.Close();
                                    oCmd.Parameters.Clear();
                                }

                                shopifyOrders = new List<ShopifySync.Poco.Order>();
                                foreach (var item in rootobj.orders)
                                {
                                    // As in the first store, a parse failure drops only the
                                    // current order.
                                    try
                                    {
                                        int idmarchand = 0;
                                        // The merchant id is taken from index 1 of the
                                        // "branch_merchant" part of the selected_location value.
                                        var noteAttSelectedLocation = item.note_attributes.ToList().Find(n => n.name == "selected_location");
                                        if(noteAttSelectedLocation != null)
                                            idmarchand = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[1]);

                                        var succursale = lstSuccursale.Exists(s => s.IdClient == Convert.ToInt32(idmarchand));

                                        if (succursale)
                                            shopifyOrders.Add(item);
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                            }
                            else if(param_shop.TypeSyncBoutique2 == ShopifySync.Poco.Parametre.VentesEnLigne.parLaSuccursalePrincipale)
                            {
                                // The same location filter as the first store, applied against the
                                // second store's GraphQL orders.
                                shopifyOrders = new List<ShopifySync.Poco.Order>();
                                foreach (ShopifySync.Poco.Order shopify_order in rootobj.orders)
                                {
                                    var graph_order = lstGraphOrder.Find(o => o.legacyResourceId == shopify_order.id);
                                    if (graph_order != null && graph_order.fulfillmentOrders.nodes.Length > 0)
                                    {
                                        if (Singleton.GetInstance.LstSuccursales.Exists(s => s.IdShopifyLocation == Convert.ToInt64(graph_order.fulfillmentOrders.nodes[0].assignedLocation.location.legacyResourceId)))
                                        {
                                            shopifyOrders.Add(shopify_order);
                                        }
                                    }
                                }
                            }
                            // Mapping mirrors the first store with these differences: the store
                            // tag is NousVendonsNousMemes, and no processing status is computed.
                            foreach (ShopifySync.Poco.Order shopify_order in shopifyOrders)
                            {
                                CommandeEnLigne commandeLigne = new CommandeEnLigne();
                                commandeLigne.Numero = shopify_order.order_number.ToString();
                                commandeLigne.Date = shopify_order.created_at;
                                // The shipping-code rule applies when the second store is in group
                                // mode or when Solvaria mode is active. Otherwise the presence of
                                // a shipping address decides.
                                if (param_shop.TypeSyncBoutique2 == ShopifySync.Poco.Parametre.VentesEnLigne.parLeRegroupement || Singleton.GetInstance.GetSiegeSolvariaActif)
                                {
                                    try
                                    {
                                        var codelivraison = shopify_order.shipping_lines[0].code.Substring(0, 1);
                                        if (codelivraison.Equals("D"))
                                            commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Delivery" : "Livraison";
                                        else if (codelivraison.Equals("P"))
                                            commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                                    }
                                    catch (Exception ex)
                                    {

                                    }
                                }
                                else
                                {
                                    if (shopify_order.shipping_address != null) commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Delivery" : "Livraison";
                                    else commandeLigne.MethodeExpedition = Langue.IsAnglais() ? "Pickup in Store" : "Cueillette en magasin";
                                }
                                if (shopify_order.customer != null)
                                {
                                    commandeLigne.Client = shopify_order.customer.first_name + " " + shopify_order.customer.last_name;
                                    if (shopify_order.customer.default_address != null)
                                    {
                                        commandeLigne.Adresse = shopify_order.customer.default_address.address1 + " " + shopify_order.customer.default_address.city;
                                    }
                                }
                                commandeLigne.Courriel = shopify_order.email;
                                // The customer phone, or an empty string, is set first. The
                                // priority chain below may then replace it.
                                commandeLigne.Telephone = shopify_order.customer != null && shopify_order.customer.phone != null ? shopify_order.customer.phone.ToString() : string.Empty;
                                commandeLigne.Total = Convert.ToDecimal(shopify_order.current_total_price.Replace(',', '.'), CultureInfo.InvariantCulture);
                                // The string "null" marks a missing fulfillment status, as in the
                                // first store, so the transaction check below can upgrade it to
                                // "processing".
                                commandeLigne.FulfillementStatus = shopify_order.fulfillment_status == null ? "null" : shopify_order.fulfillment_status.ToString();
                                commandeLigne.ShopifyOrder = shopify_order;
                                commandeLigne.BoutiqueDeLaCommandeEnLigne = ShopifySync.Synchronisation.Boutique.NousVendonsNousMemes;
                                if (shopify_order.shipping_lines != null && shopify_order.shipping_lines.Length > 0 && shopify_order.shipping_lines[0].phone != null) commandeLigne.Telephone = shopify_order.shipping_lines[0].phone.ToString();
                                else if (shopify_order.billing_address != null && shopify_order.billing_address.phone != null) commandeLigne.Telephone = shopify_order.billing_address.phone;
                                else if (shopify_order.shipping_address != null && shopify_order.shipping_address.phone != null) commandeLigne.Telephone = shopify_order.shipping_address.phone;

                                if (shopify_order.shipping_address != null) commandeLigne.ShippingAdresse = shopify_order.shipping_address.address1 + " " + shopify_order.shipping_address.address2 + " " + shopify_order.shipping_address.city + ", " + shopify_order.shipping_address.province_code + " " + shopify_order.shipping_address.zip;

                                // For the second store, Solvaria mode fills in only the merchant
                                // details. No processing status is computed here.
                                if (Singleton.GetInstance.GetSiegeSolvariaActif)
                                {
                                    // Any parse or lookup failure is swallowed and leaves the
                                    // merchant fields unset.
                                    try
                                    {
                                        int idmarchand = 0;
                                        int idSuccursale = 0;
                                        var noteAttSelectedLocation = shopify_order.note_attributes.ToList().Find(n => n.name == "selected_location");
                                        if(noteAttSelectedLocation != null)
                                        {
                                            // Index 0 of the "branch_merchant" part is the branch
                                            // id and index 1 is the merchant id. For example,
                                            // "5_7" gives branch 5 and merchant 7.
                                            idSuccursale = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[0]);
                                            idmarchand = Convert.ToInt32(noteAttSelectedLocation.value.Split(':')[0].Split('_')[1]);
                                        }

                                        var succursale = lstSuccursaleRegroupement.Find(m => m.IdClient == Convert.ToInt32(idmarchand) && m.IdSuccursale == Convert.ToInt32(idSuccursale));
                                        if(succursale != null)
                                        {
                                            commandeLigne.IdMarchand = succursale.IdClient;
                                            commandeLigne.IdSuccursaleMarchand = succursale.IdSuccursale;
                                            commandeLigne.Marchand = succursale.Nom;
                                            commandeLigne.VilleMarchand = succursale.Ville;
                                        }
                                    }
                                    catch (Exception ex)
                                    { }
                                }
                                else if (Singleton.GetInstance.GetSynchroShopifyCentraliserBureauChef)
                                {
                                    // lstGraphOrder holds the second store's GraphQL orders at
                                    // this point, because the centralised flag forced the fetch
                                    // above.
                                    var graph_order = lstGraphOrder.Find(o => o.legacyResourceId == shopify_order.id);
                                    if (graph_order != null && graph_order.fulfillmentOrders.nodes.Length > 0)
                                    {
                                        commandeLigne.VilleMarchand = Methodes.ToLowerFirstLetterCapitalize(graph_order.fulfillmentOrders.nodes[0].assignedLocation.location.address.city);
                                    }
                                }

                                // The transaction map loaded at the start covers orders from both
                                // stores, so ids from either store can link.
                                if(!Singleton.GetInstance.GetSiegeSolvariaActif)
                                {
                                    if (lstCommandeEnLigne.ContainsKey(shopify_order.id))
                                    {
                                        commandeLigne.IdTransaction = lstCommandeEnLigne[shopify_order.id];
                                        if (commandeLigne.FulfillementStatus == "null") commandeLigne.FulfillementStatus = "processing";
                                    }
                                }

                                lstCommandeEnLigne1.Add(commandeLigne);
                            }
                        }
                    }
                }

                // Returns an empty list when neither store returned usable orders.
                return lstCommandeEnLigne1;
            }

            /// <summary>
            /// Collects every order from the chosen store through paged GraphQL queries. Each node
            /// is converted to a GraphQL Order with its first fulfillment location and
            /// transactions.
            /// </summary>
            public List<ShopifySync.Poco.GraphQL.Order> GetLstGraphQLOrder(ShopifySync.Poco.Parametre param, ShopifySync.Synchronisation.Boutique boutique)
            {
                // This uses a shorter constructor than the REST path. It is needed only to build
                // the GraphQL client and send the queries.
                var shopifySync = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);

                System.Net.Http.HttpClient client = shopifySync.BuildHttpClientGraphQL(param, boutique);
                List<ShopifySync.Poco.GraphQL.Order> orders = new List<ShopifySync.Poco.GraphQL.Order>();

                // Requests 100 orders per page with ids, name, creation date, totals, transactions
                // and only the first fulfillment order's assigned location and city. pageInfo
                // drives the paging loop.
                string json = "{ orders(first: 100) {\tnodes {\tid legacyResourceId name createdAt totalPriceSet { presentmentMoney { amount } } netPaymentSet { presentmentMoney { amount } } transactions { id amountSet { presentmentMoney { amount } } createdAt kind status } fulfillmentOrders(first: 1) { nodes { assignedLocation { name location { id legacyResourceId address { city } } }\t} }\t} pageInfo { endCursor hasNextPage } } }";

                ShopifySync.Synchronisation.RootObjectGraphQL rootJson;
                do
                {
                    // The query is sent and awaited synchronously, one page per loop pass.
                    System.Net.Http.HttpResponseMessage responseMessageOrdre = shopifySync.GraphClientSendAsync(client, json);
                    string resultJson = responseMessageOrdre.Content.ReadAsStringAsync().Result;
                    // The response is deserialized without checking for errors. A null data or
                    // extensions section would throw on the next lines.
                    rootJson = responseMessageOrdre.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                    // Each page's nodes are converted and appended, so orders accumulate across
                    // all pages in order.
                    rootJson.data.orders.nodes.ToList<ShopifySync.Poco.GraphQL.Orders.Node>().ForEach(o => orders.Add(o.ToOrder()));

                    // The next query repeats the same fields after the current page's end cursor.
                    // It is built on every pass but used only if the loop continues.
                    json = "{ orders(first: 100, after:\"" + rootJson.data.orders.pageInfo.endCursor + "\") {\tnodes {\tid legacyResourceId name createdAt totalPriceSet { presentmentMoney { amount } } netPaymentSet { presentmentMoney { amount } } transactions { id amountSet { presentmentMoney { amount } } createdAt kind status } fulfillmentOrders(first: 1) { nodes { assignedLocation { name location { id legacyResourceId address { city } } }\t} }\t} pageInfo { endCursor hasNextPage } }\t}";

                    // A missing actual cost counts as 0, which makes the remaining budget look
                    // larger.
                    int actualCost = rootJson.extensions.cost.actualQueryCost ?? 0;
                    // This waits when the points left after this query cannot cover the next
                    // request. For example, available 100, actual 52 and requested 252: the
                    // remaining 48 is below 252, so the wait is (252 - 48) / 50, which integer
                    // division makes 4 seconds.
                    if (rootJson.extensions.cost.throttleStatus.currentlyAvailable - actualCost < rootJson.extensions.cost.requestedQueryCost)
                    {
                        int TimeToWaitInSecond = (rootJson.extensions.cost.requestedQueryCost - (rootJson.extensions.cost.throttleStatus.currentlyAvailable - actualCost)) / 50;
                        System.Threading.Thread.Sleep(TimeToWaitInSecond * 1000);
                    }

                } while (rootJson.data.orders.pageInfo.hasNextPage);

                // The list holds every page's orders in the order returned.
                return orders;
            }
        }
    }
}
