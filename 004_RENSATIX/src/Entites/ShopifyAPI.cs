/*
 * Pushes the progress of local deliveries and pickups to a Shopify store and lets the customer
 * know about it. The Update* methods are the entry points. Each one loads the online order through
 * GetOrder, finds the transaction's branch and reads the online settings. If
 * EnvoyerCourrielParBoutiqueEnLigne is set, it calls a *NotifShopify method, which creates
 * fulfillments and fulfillment events through the store's REST API so that the store does the
 * notifying. Otherwise it calls OrderScheduled, OrderOnItsWay or OrderFulfilled and then sends
 * this program's own HTML e-mail, in French or English or the solvaria variant. Every REST call
 * blocks on .Result, and each method builds its own HttpClient through a new Synchronisation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using ShopifySync;
using ShopifySync.Poco;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
            #region Fulfillment

            /// <summary>
            /// Marks an order as out for delivery in the store and returns whether the last HTTP
            /// request it made succeeded. It can make four kinds of requests: reading the
            /// fulfillment orders, adding an event to existing fulfillments, creating a fulfillment
            /// per open fulfillment order, and adding an event to each new fulfillment. The false
            /// returns only cover a failed first read, an empty reply or an unassigned location.
            /// </summary>
            public bool OrderOnItsWayNotifShopify(Order order, Entites.Succursale succ, ShopifySync.Synchronisation.Boutique boutiqueDeLaCommande, Parametre.ParametreEnLigne paramEnLigne)
            {
                // A fresh Synchronisation is built for this call using the program's connection
                // string and client id. The store settings it reads then feed the HttpClient
                // below.
                ShopifySync.Synchronisation synchro = new ShopifySync.Synchronisation(RENSATIX.Util.GetConnectionString(), RENSATIX.Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametre = synchro.GetParametreEnLigne();
                // The client is built for the store the order came from, so the relative paths
                // that follow ("orders/...", "fulfillments.json") are resolved against that
                // store's API.
                HttpClient client = synchro.BuildHttpClient(parametre, boutiqueDeLaCommande);
                // This is the Shopify fulfillment-orders endpoint for the order. Its reply is only
                // used here as a gate before anything is posted.
                HttpResponseMessage response = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!response.IsSuccessStatusCode)
                    return false;

                ShopifySync.Synchronisation.Rootobject result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                // A null body, a missing array and an empty array all end the method with false,
                // before any event or fulfillment is posted.
                if (result == null || result.fulfillment_orders == null || result.fulfillment_orders.Length == 0)
                    return false;

                // Only the first fulfillment order's location is checked. A value of zero or less
                // means no location is assigned, and the method stops without changing the order.
                if (result.fulfillment_orders[0].assigned_location_id <= 0)
                    return false;

                // Fulfillments that already exist on the order get an out_for_delivery event. This
                // happens only when the "local delivery shipped" e-mail setting is on, so with
                // that setting off the store gets no event for them.
                if(order.fulfillments != null && order.fulfillments.Length > 0 && paramEnLigne.CourrielLivraisonLocaleExpediee)
                {
                    for (int i = 0; i < order.fulfillments.Length; i++)
                    {
                        // A fulfillment whose status is cancelled, error or failure is skipped.
                        // Every other status, including a missing one, gets the event.
                        if (((JObject)order.fulfillments[i]).Value<string>("status") == "cancelled" || ((JObject)order.fulfillments[i]).Value<string>("status") == "error" || ((JObject)order.fulfillments[i]).Value<string>("status") == "failure")
                            continue;

                        JObject fulfillment = (JObject)order.fulfillments[i];
                        var anObjFalse = new
                        {
                            status = "out_for_delivery"
                        };

                        // Each event post overwrites response without being checked, so a failed
                        // event does not stop the loop, and it only affects the result if no later
                        // request runs.
                        response = client.PostAsJsonAsync("orders/" + order.id.ToString() + "/fulfillments/" + fulfillment.Value<string>("id") + "/events.json", anObjFalse).Result;
                    }
                }

                // The fulfillment orders are read a second time, after the events were posted, so
                // the loop below sees their current statuses and not the ones from the first read.
                response = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!response.IsSuccessStatusCode)
                    return false;

                result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                // Only fulfillment orders that are still open get a new fulfillment here. Closed,
                // in-progress or scheduled ones are left alone, so calling this twice on an
                // already fulfilled order posts nothing new.
                foreach (ShopifySync.Poco.Fulfillment_Orders fo in result.fulfillment_orders)
                {
                    if(fo.status == "open")
                    {
                        // The body follows the fulfillments.json shape that groups line items by
                        // fulfillment order. It uses the order's assigned location, asks the store
                        // to notify the customer and sends every line with its full quantity.
                        var anObj = new
                        {
                            fulfillment = new
                            {
                                location_id = fo.assigned_location_id,
                                status = "out_for_delivery",
                                shipment_status = "open",
                                notify_customer = true,
                                line_items_by_fulfillment_order = new[]
                                {
                                    new
                                    {
                                        // Each new fulfillment covers exactly one fulfillment
                                        // order. An order with two open fulfillment orders
                                        // therefore gets two separate POSTs.
                                        fulfillment_order_id = fo.id,
                                        fulfillment_order_line_items = fo.line_items.Select(i => new
                                        {
                                            id = i.id,
                                            quantity = i.quantity
                                        })
                                    }
                                },
                            },
                        };

                        // When there are no open fulfillment orders, this never runs, and the
                        // method returns the status of the second read above.
                        response = client.PostAsJsonAsync("fulfillments.json", anObj).Result;
                        // The order is reloaded only after a successful creation, because the new
                        // fulfillment's id is not taken from this response.
                        if(response.IsSuccessStatusCode && paramEnLigne.CourrielLivraisonLocaleExpediee)
                        {
                            // The parameter order is replaced by the reloaded order, so any later
                            // loop pass and the event URL use the fresh copy.
                            order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(order.id, boutiqueDeLaCommande);
                            // The last entry of the reloaded fulfillments array is taken to be the
                            // one just created, and its id receives the out_for_delivery event.
                            string id = ((JObject)order.fulfillments[order.fulfillments.Length - 1]).Value<string>("id");

                            var anObjFalse = new
                            {
                                status = "out_for_delivery"
                            };

                            response = client.PostAsJsonAsync("orders/" + order.id.ToString() + "/fulfillments/" + id + "/events.json", anObjFalse).Result;
                        }
                    }
                }

                // Only the most recent request decides the result. For example, a successful
                // fulfillment POST followed by a failed event POST returns false.
                return response.IsSuccessStatusCode;
            }

            /// <summary>
            /// Marks an order as delivered or picked up in the store and returns whether the last
            /// HTTP request succeeded. It follows the same steps as OrderOnItsWayNotifShopify, but
            /// the event status depends on estCueillette and the e-mail switch depends on two
            /// settings.
            /// </summary>
            public bool OrderFulfilledNotifShopify(Order order, Entites.Succursale succ, ShopifySync.Synchronisation.Boutique boutiqueDeLaCommande, bool estCueillette, Parametre.ParametreEnLigne paramEnLigne)
            {
                // The event status is "delivered" for a delivery and "picked_up" for a pickup. The
                // same value is used both for events on existing fulfillments and for the event on
                // the new fulfillment.
                string livraisonStatus = "delivered";
                if(estCueillette)
                {
                    livraisonStatus = "picked_up";
                }

                // envoyerCourriel turns false when the setting for this kind of hand-off is off.
                // For a pickup that is CourrielCeuilletteRamasse, and for a delivery it is
                // CourrielLivraisonLocaleLivree. When false, no event is posted, but fulfillments
                // are still created.
                bool envoyerCourriel = true;
                if(estCueillette && !paramEnLigne.CourrielCeuilletteRamasse)
                {
                    envoyerCourriel = false;
                }
                else if (!estCueillette && !paramEnLigne.CourrielLivraisonLocaleLivree)
                {
                    envoyerCourriel = false;
                }

                ShopifySync.Synchronisation synchro = new ShopifySync.Synchronisation(RENSATIX.Util.GetConnectionString(), RENSATIX.Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametre = synchro.GetParametreEnLigne();
                HttpClient client = synchro.BuildHttpClient(parametre, boutiqueDeLaCommande);
                HttpResponseMessage response = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!response.IsSuccessStatusCode)
                    return false;

                ShopifySync.Synchronisation.Rootobject result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                if (result == null || result.fulfillment_orders == null || result.fulfillment_orders.Length == 0)
                    return false;

                if (result.fulfillment_orders[0].assigned_location_id <= 0)
                    return false;

                // Existing fulfillments that are not cancelled, error or failure receive the
                // delivered or picked_up event, and only when envoyerCourriel is true.
                if (order.fulfillments != null && order.fulfillments.Length > 0 && envoyerCourriel)
                {
                    for (int i = 0; i < order.fulfillments.Length; i++)
                    {
                        if (((JObject)order.fulfillments[i]).Value<string>("status") == "cancelled" || ((JObject)order.fulfillments[i]).Value<string>("status") == "error" || ((JObject)order.fulfillments[i]).Value<string>("status") == "failure")
                            continue;

                        JObject fulfillment = (JObject)order.fulfillments[i];
                        var anObjFalse = new
                        {
                            status = livraisonStatus
                        };

                        response = client.PostAsJsonAsync("orders/" + order.id.ToString() + "/fulfillments/" + fulfillment.Value<string>("id") + "/events.json", anObjFalse).Result;
                    }
                }

                // The second read gives the fulfillment orders as they are after the events, so
                // the states checked below are current.
                response = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!response.IsSuccessStatusCode)
                    return false;

                result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                foreach (ShopifySync.Poco.Fulfillment_Orders fo in result.fulfillment_orders)
                {
                    // Unlike the out-for-delivery path, fulfillment orders that are in progress or
                    // scheduled are also closed here. Only other statuses are skipped.
                    if (fo.status == "open" || fo.status == "in_progress" || fo.status == "scheduled")
                    {
                        // No status or shipment_status is sent in this body. The hand-off status
                        // is carried only by the event posted afterwards.
                        var anObj = new
                        {
                            fulfillment = new
                            {
                                location_id = fo.assigned_location_id,
                                notify_customer = true,
                                line_items_by_fulfillment_order = new[]
                                {
                                    new
                                    {
                                        fulfillment_order_id = fo.id,
                                        fulfillment_order_line_items = fo.line_items.Select(i => new
                                        {
                                            id = i.id,
                                            quantity = i.quantity
                                        })
                                    }
                                },
                            },
                        };

                        // Every line is sent with its full quantity on the fulfillment order, so
                        // the whole fulfillment order is fulfilled in one request.
                        response = client.PostAsJsonAsync("fulfillments.json", anObj).Result;
                        if (response.IsSuccessStatusCode && envoyerCourriel)
                        {
                            // The order is reloaded so that the newest fulfillment's id can be
                            // read. Its last array entry is taken to be the fulfillment that was
                            // just created.
                            order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(order.id, boutiqueDeLaCommande);
                            string id = ((JObject)order.fulfillments[order.fulfillments.Length - 1]).Value<string>("id");
                            var anObjFalse = new
                            {
                                status = livraisonStatus
                            };

                            response = client.PostAsJsonAsync("orders/" + order.id.ToString() + "/fulfillments/" + id + "/events.json", anObjFalse).Result;
                        }
                    }
                }

                // The result reflects only the final request, as in OrderOnItsWayNotifShopify.
                return response.IsSuccessStatusCode;
            }

            /// <summary>
            /// Handles a scheduled delivery or pickup. When the store sends its own notices, only
            /// that path runs and then the method returns. Otherwise the order is marked scheduled
            /// and the email is sent by this program, in the client's language. The solvaria
            /// grouping always uses its own templates and ignores the per-email settings.
            /// </summary>
            public void UpdateScheduledShopifyStatus(Livraisons liv, Transaction transac)
            {
                // The entirely-delivered flag is read before the Shopify order is fetched, and it
                // only selects the full or partial wording of the delivery e-mail.
                bool entirelyDelivered = Singleton.GetInstance.GetDatabase.GetFacturation.IsEntirelyDelivered(transac.IdTransaction);
                // The order is fetched from the store the transaction was placed in. A null result
                // makes the whole method do nothing.
                ShopifySync.Poco.Order order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transac.IdCommandeEnLigne.Value, transac.BoutiqueDeLaCommandeEnLigne);
                if (order != null)
                {
                    // The branch is matched by its number. If no branch matches, succ is null and
                    // is passed on as null.
                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);

                    // Only cueilletteUlterieur counts as a pickup. Every other delivery type is
                    // treated as a delivery by the store call.
                    bool estCueillette = false;
                    if(liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                    {
                        estCueillette = true;
                    }

                    // A new settings object is created on each call, and every switch read below
                    // comes from it.
                    Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne();
                    if (paramEnLigne.EnvoyerCourrielParBoutiqueEnLigne)
                    {
                        // The store path passes only the order id. This program's e-mail is sent
                        // only when the store call returned true and the order has an address.
                        if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderScheduledNotifShopify(order.id, succ, transac.BoutiqueDeLaCommandeEnLigne, estCueillette, paramEnLigne))
                        {
                            // An order without an e-mail address stops here, after the store has
                            // already been updated.
                            if (string.IsNullOrWhiteSpace(order.email))
                                return;

                            // The client record is loaded only to pick the language. French gets
                            // the Fr template, and every other language gets the An template.
                            RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);

                            // Both plain delivery and delivery before installation use the
                            // "delivery scheduled" template. Delivery types other than these and
                            // the pickup type get no e-mail.
                            if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                            {
                                if(paramEnLigne.CourrielLivraisonLocalePlanifiee)
                                {
                                    if (client.LangueDuClient == Parametre.Langue.francais)
                                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeFr(liv, transac, order, succ, entirelyDelivered);
                                    else
                                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeAn(liv, transac, order, succ, entirelyDelivered);
                                }
                            }
                            else if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                            {
                                // A later pickup sends the "pickup ready" e-mail only when
                                // CourrielCueillettePrete is on. No entirely-delivered flag is
                                // passed to that template.
                                if (paramEnLigne.CourrielCueillettePrete)
                                {
                                    if (client.LangueDuClient == Parametre.Langue.francais)
                                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCueillettePreteFr(liv, transac, order, succ);
                                    else
                                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCueillettePreteAn(liv, transac, order, succ);
                                }
                            }
                        }

                        // This return keeps the store path from also running OrderScheduled below,
                        // whether or not the store call succeeded.
                        return;
                    }

                    // Without store notifications the order is marked scheduled here, and an
                    // e-mail follows only if that succeeded.
                    if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderScheduled(order.id, succ, transac.BoutiqueDeLaCommandeEnLigne))
                    {
                        if (string.IsNullOrWhiteSpace(order.email))
                            return;

                        RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);

                        // Inside each branch the solvaria grouping is checked first. Its templates
                        // are used whatever CourrielLivraisonLocalePlanifiee or
                        // CourrielCueillettePrete say. Other groupings send only when the matching
                        // setting is on.
                        if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            Parametre.Configuration config = new Parametre.Configuration();
                            if (client.LangueDuClient == Parametre.Langue.francais)
                            {
                                // The grouping is read from the Singleton, not from the
                                // transaction's client, so it applies to every order handled by
                                // this program.
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierFr(liv, transac, order, entirelyDelivered);
                                else if(paramEnLigne.CourrielLivraisonLocalePlanifiee)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeFr(liv, transac, order, succ, entirelyDelivered);
                            }
                            else
                            {
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonPlanifierAn(liv, transac, order, entirelyDelivered);
                                else if (paramEnLigne.CourrielLivraisonLocalePlanifiee)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonPlanifieeAn(liv, transac, order, succ, entirelyDelivered);
                            }
                        }
                        else if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                        {
                            Parametre.Configuration config = new Parametre.Configuration();
                            if (client.LangueDuClient == Parametre.Langue.francais)
                            {
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCueillettePreteFr(liv, transac, order);
                                else if (paramEnLigne.CourrielCueillettePrete)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCueillettePreteFr(liv, transac, order, succ);
                            }
                            else
                            {
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCueillettePreteAn(liv, transac, order);
                                else if(paramEnLigne.CourrielCueillettePrete)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCueillettePreteAn(liv, transac, order, succ);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Marks an order as on its way. With store notifications it delegates to
            /// OrderOnItsWayNotifShopify and returns. Otherwise it calls OrderOnItsWay and, for
            /// deliveries only, sends the "on the way" e-mail.
            /// </summary>
            public void UpdateOnItsWayShopifyStatus(Livraisons liv, Transaction transac)
            {
                ShopifySync.Poco.Order order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transac.IdCommandeEnLigne.Value, transac.BoutiqueDeLaCommandeEnLigne);
                if (order != null)
                {
                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);

                    Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne();
                    // The store path ignores the result of OrderOnItsWayNotifShopify, and it does
                    // not check for an e-mail address.
                    if (paramEnLigne.EnvoyerCourrielParBoutiqueEnLigne)
                    {
                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderOnItsWayNotifShopify(order, succ, transac.BoutiqueDeLaCommandeEnLigne, paramEnLigne);
                        return;
                    }

                    // The e-mail address is checked only after OrderOnItsWay succeeds, so the
                    // store is updated even for orders without an address.
                    if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderOnItsWay(order, succ, transac.BoutiqueDeLaCommandeEnLigne))
                    {
                        if (string.IsNullOrWhiteSpace(order.email))
                            return;

                        RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);

                        // Only delivery types get an "on the way" e-mail. A later pickup is still
                        // sent to OrderOnItsWay above, but no message follows.
                        if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraison || liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                        {
                            Parametre.Configuration config = new Parametre.Configuration();
                            if (client.LangueDuClient == Parametre.Langue.francais)
                            {
                                // Solvaria always gets its own template. Other groupings need
                                // CourrielLivraisonLocaleExpediee, the same setting that controls
                                // the store events in OrderOnItsWayNotifShopify.
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonEnRouteFr(liv, transac, order);
                                else if (paramEnLigne.CourrielLivraisonLocaleExpediee)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonEnRouteFr(liv, transac, order, succ);
                            }
                            else
                            {
                                if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielLivraisonEnRouteAn(liv, transac, order);
                                else if (paramEnLigne.CourrielLivraisonLocaleExpediee)
                                    Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielLivraisonEnRouteAn(liv, transac, order, succ);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Marks an order as fulfilled and may send the "complete" e-mail. Unlike the other two
            /// Update methods, it checks for an e-mail address first.
            /// </summary>
            public void UpdateFulfilledStatus(Livraisons liv, Transaction transac)
            {
                ShopifySync.Poco.Order order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(transac.IdCommandeEnLigne.Value, transac.BoutiqueDeLaCommandeEnLigne);
                if (order != null)
                {
                    // This early return means an order without an e-mail address is neither marked
                    // fulfilled in the store nor e-mailed.
                    if (string.IsNullOrWhiteSpace(order.email))
                        return;

                    Entites.Succursale succ = Singleton.GetInstance.LstSuccursales.Find(s => s.numero == transac.IdSuccursale);

                    // estCueillette chooses both the store status (picked_up or delivered) and
                    // which setting controls the e-mail below.
                    bool estCueillette = false;
                    if (liv.TypeDeLivraison == Livraisons.TypeLivraison.cueilletteUlterieur)
                    {
                        estCueillette = true;
                    }

                    Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne();
                    // With store notifications, OrderFulfilledNotifShopify handles both the
                    // fulfillment and the notice, and its result is ignored.
                    if (paramEnLigne.EnvoyerCourrielParBoutiqueEnLigne)
                    {
                        Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderFulfilledNotifShopify(order, succ, transac.BoutiqueDeLaCommandeEnLigne, estCueillette, paramEnLigne);
                        return;
                    }

                    // The local path sends an e-mail only after OrderFulfilled reports success.
                    if (Singleton.GetInstance.GetDatabase.GetShopifyAPI.OrderFulfilled(order, succ, transac.BoutiqueDeLaCommandeEnLigne))
                    {
                        if (string.IsNullOrWhiteSpace(order.email))
                            return;

                        RENSATIX.Comptabilite.Client client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParId(transac.IdClient);

                        Parametre.Configuration config = new Parametre.Configuration();
                        // The same "complete" template is used for both pickups and deliveries.
                        // Only the setting that allows it differs: CourrielCeuilletteRamasse for a
                        // pickup, CourrielLivraisonLocaleLivree for a delivery.
                        if (client.LangueDuClient == Parametre.Langue.francais)
                        {
                            // Solvaria skips the setting check and always sends its own "complete"
                            // e-mail.
                            if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCompleteFr(liv, transac, order);
							else if ((estCueillette && paramEnLigne.CourrielCeuilletteRamasse) || (!estCueillette && paramEnLigne.CourrielLivraisonLocaleLivree))
                                Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCompleteFr(liv, transac, order, succ);
                        }
                        else
                        {
                            if (Singleton.GetInstance.RegroupementDuClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria)
                                Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetSolvaria.EnvoyerCourrielCompleteAn(liv, transac, order);
							else if((estCueillette && paramEnLigne.CourrielCeuilletteRamasse) || (!estCueillette && paramEnLigne.CourrielLivraisonLocaleLivree))
                                Singleton.GetInstance.GetDatabase.GetShopifyAPI.EnvoyerCourrielCompleteAn(liv, transac, order, succ);
                        }
                    }
                }
            }

            /// <summary>
            /// Asks the store to cancel the order through the orders/{id}/cancel.json endpoint. It
            /// returns true on a success status and false otherwise, and leaves the local records
            /// unchanged.
            /// </summary>
            public bool CancelOrder(Order order, ShopifySync.Synchronisation.Boutique boutiqueDeLaCommande)
            {
                ShopifySync.Synchronisation synchro = new ShopifySync.Synchronisation(RENSATIX.Util.GetConnectionString(), RENSATIX.Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametre = synchro.GetParametreEnLigne();
                HttpClient client = synchro.BuildHttpClient(parametre, boutiqueDeLaCommande);

                // The body only repeats the order id inside an "order" object. No reason, refund
                // or restock option is sent.
                var anObj = new
                {
                    order = new
                    {
                        id = order.id,
                    }
                };

                // The call blocks until the reply arrives. An HTTP error status gives false, but a
                // network failure raises an exception from .Result instead.
                HttpResponseMessage response = client.PostAsJsonAsync("orders/" + order.id.ToString() + "/cancel.json", anObj).Result;
                if (!response.IsSuccessStatusCode)
                {
                    return false;
                }

                return true;
            }
            #endregion

            #region Emails

            /// <summary>
            /// Builds and sends the French "delivery scheduled" HTML e-mail. Item photos and the
            /// logo are embedded as cid: linked resources in one HTML alternate view. The wording
            /// changes when the delivery is only partial.
            /// </summary>
            public void EnvoyerCourrielLivraisonPlanifieeFr(Livraisons liv, Transaction transac, Order order, Entites.Succursale succ, bool entirelyDelivered)
            {
                // The delivery's own date is the default. For delivery before installation it can
                // be replaced by the installation occurrence's date.
                var dateDeLivraison = liv.Date;
                // The override needs three things: the type livraisonAvantInstallation, a positive
                // occurrence id and an occurrence that is found. Otherwise liv.Date is kept.
                if (liv.TypeDeLivraison == Livraisons.TypeLivraison.livraisonAvantInstallation)
                {
                    if (liv.IdOccurenceLivraison > 0)
                    {
                        InstallationOccurence occurence = Singleton.GetInstance.GetDatabase.GetOccurence.GetOccurenceParId(liv.IdOccurenceLivraison);
                        if (occurence != null)
                            dateDeLivraison = occurence.Date;
                    }
                }

                Parametre.InfoCompagnie compagnie = new Parametre.InfoCompagnie();
                Parametre.CourrielDefaut courriel = new Parametre.CourrielDefaut();
                Parametre.ParametreEnLigne paramEnLigne = new Parametre.ParametreEnLigne();
                // The contact address has a set priority. The grouping's address comes first, then
                // the logged-in user's address, and the default company address is the last
                // fallback.
                string courrielCompagnie = courriel.Courriel;
                if (!string.IsNullOrWhiteSpace(paramEnLigne.CourrielRegroupement))
                    courrielCompagnie = paramEnLigne.CourrielRegroupement;
                else if (!string.IsNullOrWhiteSpace(Auth.Usager.Courriel))
                    courrielCompagnie = Auth.Usager.Courriel;

                // The page is assembled by string concatenation. This head holds the styles for
                // the button link, the plain link and the 50x50 item thumbnails.
                string html = "<!DOCTYPE html> <html> <head> <style> " +
                    "	.buttonlink " +
                    "	{ " +
                    "	background-color:#585858; color:#fff !important; text-decoration:none; border-radius:5px; font-weight:500; font-size: 16px;    padding: 20px 25px; " +
                    "	} " +
                    ".simplelink {" +
                    "	display:inline; text-decoration:none;font-weight:500;color: darkslateblue;" +
                    "	font-weight: 600;" +
                    "	} " +
                    "	.img-small " +
                    "	{ " +
                    "		width:50px; " +
                    "		height:50px; " +
                    "		border-radius:10px; " +
                    "	} " +
                    "</style> </head> " +
                    "<body style=\"font - family:Segoe UI; color:#585858;\">" +
                    "<div style=\"display:flex;\">" +
                    "<div style=\"margin:auto;\">";

                html += "  	<p style=\"font-size:xx-large;\">";
                html += compagnie.Nom;
                html += "</p> ";
                // For example, with entirelyDelivered false the line reads "Votre livraison
                // partielle est planifiée pour le", followed by the long date.
                html += "	<p style=\"font-size:x-large;\">Votre livraison " + (entirelyDelivered ? string.Empty : "partielle ") + "est planifiée pour le <b>";
                html += dateDeLivraison.ToLongDateString();
                html += "</b></p>  " +
                "	<div style=\"display:block;margin-bottom:50px;\"> " +
                "		<a href=\"";
                html += order.order_status_url; ;
                html += "\" target=\"_blank\" class=\"buttonlink\">Afficher la commande</a> " +
                "		<p style=\"display:inline;margin-left:10px;\">ou</p><a class=\"simplelink\" style=\"margin-left:10px;\" href=\"";
                html += paramEnLigne.Url;
                html += "\" target=\"_blank\">Visitez notre boutique</a> " +
                "	</div>";

                html += "<p style=\"margin-block-start:0;font-size:x-large;\">Articles compris dans la livraison</p>";

                // This list collects every image resource, meaning item photos and the logo, so
                // they can be attached to the alternate view in one step.
                List<System.Net.Mail.LinkedResource> lstImages = new List<System.Net.Mail.LinkedResource>();
                foreach (LivraisonsLocalisation.EnvoieCourriel lLocalisation in Singleton.GetInstance.GetDatabase.GetLivraison.GetDetailLivraisonPourEnvoieCourriel(liv.IdLivraison))
                {
                    // Items with a MIME type are shown with a thumbnail, and items without one are
                    // shown as text only.
                    if (!string.IsNullOrWhiteSpace(lLocalisation.MimeType))
                    {
                        // The file extension is the part after the slash in the MIME type. For
                        // example, "image/png" gives "png".
                        string ext = lLocalisation.MimeType.Split('/')[1];
                        // Each image is written to a new file in the temp folder with a random
                        // GUID name, because LinkedResource is created here from a file path.
                        string path = Path.GetTempPath() + Guid.NewGuid().ToString() + "." + ext;
                        File.WriteAllBytes(path, lLocalisation.Image);
                        // A new GUID becomes the ContentId, and the img tag's cid: reference must
                        // match it so that the mail client finds the embedded picture.
                        var lk = new System.Net.Mail.LinkedResource(path)
                        {
                            ContentType = new System.Net.Mime.ContentType(lLocalisation.MimeType),
                            ContentId = Guid.NewGuid().ToString()
                        };

                        // The row shows the French description, the delivered quantity and the
                        // unit, for example "Chaise x 4 un" when the unit is "un".
                        html += "<div style=\"display:flex;padding-bottom:20px;\"><img class=\"img-small\" src=\"cid:" + lk.ContentId + "\" /><p style=\"margin-left:15px;\">" + lLocalisation.DescriptionFR + " x " + Methodes.DecimalToString(lLocalisation.QuantiteLivree) + " " + lLocalisation.UM + "</p></div>";

                        lstImages.Add(lk);
                    }
                    else
                    {
                        // This is the same row without the image, used when no MIME type is stored
                        // for the item.
                        html += "<div style=\"display:flex;padding-bottom:20px;\"><p style=\"margin-left:15px;\">" + lLocalisation.DescriptionFR + " x " + Methodes.DecimalToString(lLocalisation.QuantiteLivree) + " " + lLocalisation.UM + "</p></div>";

                    }
                }

                // The province is looked up from the passed branch and is used only for the
                // address line in the footer.
                RENSATIX.Comptabilite.Province province = Singleton.GetInstance.GetDatabase.GetProvince.GetProvinceParId(succ.IdProvince);

                // The logo comes from the active branch, not from succ. Compressed bytes in
                // LogoCompagnie take priority over the LogoPrincipal file path.
                System.Net.Mail.LinkedResource logo = null;
                // The stored bytes are decompressed into a memory stream and labelled image/jpeg,
                // whatever their actual format.
                if (Singleton.GetInstance.SuccursaleActive.LogoCompagnie != null)
                {
                    MemoryStream logoImageValue = new MemoryStream(RENSATIX.Methodes.DeCompressByteArray(Singleton.GetInstance.SuccursaleActive.LogoCompagnie));
                    logo = new System.Net.Mail.LinkedResource(logoImageValue)
                    {
                        ContentType = new System.Net.Mime.ContentType("image/jpeg"),
                        ContentId = Guid.NewGuid().ToString()
                    };
                }
                else if (!string.IsNullOrWhiteSpace(Singleton.GetInstance.SuccursaleActive.LogoPrincipal))
                {
                    // In this branch LogoPrincipal is used as a file path, since
                    // LinkedResource(string) opens a file by name.
                    logo = new System.Net.Mail.LinkedResource(Singleton.GetInstance.SuccursaleActive.LogoPrincipal)
                    {
                        ContentType = new System.Net.Mime.ContentType("image/jpeg"),
                        ContentId = Guid.NewGuid().ToString()
                    };
                }

                // The logo is added to the same resource list so it travels with the item images
                // in one alternate view. A branch without a logo sends the e-mail without one.
                if (logo != null)
                    lstImages.Add(logo);

                // The footer lists the local reference, invoice, delivery number and Shopify order
                // number, then the contact address, the logo if there is one and the company's
                // address block.
                html += "<div style=\"display:flex;width:100%;border-top:1px solid gray;margin-top:25px;padding:5px;\">" +
                    "<table style=\"width:50%;\">" +
                    "<tr>" +
                        "<th colspan=\"2\" style=\"text-align:left;\">Références " + compagnie.Nom.ToLower() + "</th>" +
                    "</tr>" +
                    "<tr>" +
                        "<td>Référence</td>" +
                        "<td>" + transac.Reference.ToString() + "</td>" +
                    "</tr>" +
                    "<tr>" +
                        "<td>Facture</td>" +
                        "<td>" + transac.StrFacture + "</td>" +
                    "</tr>" +
                    "<tr>" +
                        "<td>Livraison / Cueillette</td>" +
                        "<td>" + liv.Numero + "</td>" +
                    "</tr>" +
                    "<tr>" +
                        "<td>Commande Shopify</td>" +
                        "<td>" + order.order_number.ToString() + "</td>" +
                    "</tr>" +
                    "</table>" +
                    "</div>" +
                    "<div style=\"display:block;width:100%;border-top:1px solid gray;\"><p style=\"display:inline;font-size:small;\">Si vous avez des questions, veuillez répondre à cet e-mail ou nous contacter à</p><a class=\"simplelink\" style=\"margin-left:5px;font-size:small;\" href=\"mailto:" + courrielCompagnie + "\" target=\"_blank\">" + courrielCompagnie + "</a></div>" +
                    " <div style=\"display:flex;margin-top:10px;\">" + (logo != null ? "<img src=\"cid:" + logo.ContentId + "\"/>" : "") + "<p style=\"margin-left:20px;font-size:x-small;\">" + compagnie.Nom + "<br />" + compagnie.Adresse + "<br />" + compagnie.Ville + " (" + province.NomAn + ") " + compagnie.CodePostal + "<br />" + compagnie.GetTelephonePrincipal() + "<br />" + compagnie.SiteWeb + "</p></div>" +
                    "</div>" +
                    "</div>" +
                    " </body> " +
                    "</html>";

                // A null encoding is passed with the text/html media type. The linked resources
                // must belong to this view so that the cid: links in the html resolve.
                System.Net.Mail.AlternateView alt_view = System.Net.Mail.AlternateView.CreateAlternateViewFromString(html, null, "text/html");
                // Each collected item image and the logo are attached to the view in the order
                // they were added.
                lstImages.ForEach(r => alt_view.LinkedResources.Add(r));

                // The subject matches the body: full or partial delivery, depending on
                // entirelyDelivered.
                string sujet = entirelyDelivered ? "Livraison planifiée !" : "Livraison partielle planifiée !";
                // Sends to the order's e-mail address. The html and the alternate view holding the
                // embedded images are both passed to the shared online-sales mail method.
                RENSATIX.Methodes.EnvoyerCourrielAutomatiqueVenteEnLigne(order.email, sujet, html, false, false, false, null, null, true, alt_view);
            }
            #endregion
        }
    }
}
