/*
 * Reads and updates online orders in a Shopify store for the accounting program, combining the
 * store's REST and GraphQL APIs with the local MySQL transactions table. Each API method builds a
 * Synchronisation from the local connection string, reads its online parameters, builds an HTTP
 * client for the given Boutique, and then blocks on .Result for every call. GetCommandeEnLigne
 * merges one Shopify order with local data: branch records (succursales) when the singleton's
 * GetSiegeSolvariaActif flag is set, and otherwise the transaction linked to the order id.
 * FulfillShippedOrderScript walks pending orders, works out the latest delivery status of each
 * linked transaction, and creates a Shopify fulfillment for the matching ones. OrderOnItsWay and
 * OrderFulfilled push fulfillment events and create fulfillments for open work.
 */
using MySqlConnector;
using Newtonsoft.Json.Linq;
using ShopifySync;
using ShopifySync.Poco;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Client.Regroupement;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Net.Http;
using System.Threading;
using static ShopifySync.Synchronisation;
using HttpExt = System.Net.Http.HttpClientExtensions;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class ShopifyAPI
        {
            /// <summary>
            /// Builds the display record for one Shopify order, or returns null when the response
            /// has no order. Local data is loaded first and the connection is closed before any
            /// HTTP call. Exceptions from the database, from the HTTP call, or from missing
            /// customer, default_address or billing_address fields reach the caller. Only the
            /// parsing of the shipping code is guarded.
            /// </summary>
            public CommandeEnLigne GetCommandeEnLigne(long shopify_id, Parametre param, Boutique boutiqueDeLaCommande)
            {
                // Récupère le dictionnaire associé au numéro de transaction enregistré dans l'entrée comptable
                Dictionary<long, int> lstTransacParOrderID = new Dictionary<long, int>();
                // Filled only in the GetSiegeSolvariaActif mode, and searched later to resolve the
                // merchant and branch from the shipping code.
                List<Comptabilite.Client.Regroupement.Succursale> lstSuccursales = new List<Comptabilite.Client.Regroupement.Succursale>();
                List<CommandeECommerce> lstShopifyOrderID = new List<CommandeECommerce>();
                if (Singleton.GetInstance.GetSiegeSolvariaActif) lstShopifyOrderID = new ShopifyAPI().GetLstCommandeECommerce();
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    mySqlCommand.Connection.Open();
                    if (Singleton.GetInstance.GetSiegeSolvariaActif)
                    {
                        // Columns are read by position, so the code depends on the table's column
                        // order. Columns 0 and 1 go to the constructor and are later matched as
                        // IdClient and IdSuccursale. Columns 9 and 10 are small integers turned
                        // into booleans. Only latitude and longitude may be NULL; a NULL in any
                        // other column makes its typed getter throw.
                        mySqlCommand.CommandText = "select * from client_s_regroupement_succursale;";
                        MySqlDataReader Mysql = mySqlCommand.ExecuteReader();
                        while (Mysql.Read())
                        {
                            Comptabilite.Client.Regroupement.Succursale succursale = new Comptabilite.Client.Regroupement.Succursale(Mysql.GetInt32(0), Mysql.GetInt32(1));
                            succursale.Nom = Mysql.GetString(2);
                            succursale.Adresse = Mysql.GetString(3);
                            succursale.Ville = Mysql.GetString(4);
                            succursale.Pays = Mysql.GetString(5);
                            succursale.Province = Mysql.GetString(6);
                            succursale.CodePostal = Mysql.GetString(7);
                            succursale.Telephone = Mysql.GetString(8);
                            succursale.DesactiverCueillette = Convert.ToBoolean(Mysql.GetInt16(9));
                            succursale.DesactiverLivraison = Convert.ToBoolean(Mysql.GetInt16(10));
                            if (!Mysql.IsDBNull(11)) succursale.Latitude = Mysql.GetDecimal(11);
                            if (!Mysql.IsDBNull(12)) succursale.Longitude = Mysql.GetDecimal(12);
                            succursale.Version = Mysql.GetInt32(13);
                            lstSuccursales.Add(succursale);
                        }
                    }
                    else
                    {
                        // Cancelled transactions are excluded, so an order whose only transaction
                        // was cancelled gets no IdTransaction.
                        mySqlCommand.Parameters.Add("@annule", MySqlDbType.Int16).Value = Transaction.TypeDeTransaction.annule;
                        mySqlCommand.CommandText = $"select idcommande_en_ligne, idtransactions from transactions where idcommande_en_ligne > 0 and type_transaction != @annule;";
                        MySqlDataReader Mysql = mySqlCommand.ExecuteReader();
                        while (Mysql.Read()) lstTransacParOrderID.Add(Mysql.GetInt64(0), Mysql.GetInt32(1));
                    }

                    mySqlCommand.Connection.Close();
                    // Clearing the parameters leaves the command without @annule for any later use
                    // of this Connexion.
                    mySqlCommand.Parameters.Clear();
                }

                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
                using (var client = synchronisation.BuildHttpClient(parametreEnLigne, boutiqueDeLaCommande))
                {
                    // The status code is not tested here; a response whose body carries no order
                    // object ends in the null return at the end of the method.
                    var responseOrder = client.GetAsync("orders/" + shopify_id.ToString() + ".json").Result;
                    var resultOrders = responseOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                    if (resultOrders != null && resultOrders.order != null)
                    {
                        CommandeEnLigne commandeEnLigne = new CommandeEnLigne();
                        commandeEnLigne.Numero = resultOrders.order.order_number.ToString();
                        commandeEnLigne.Date = resultOrders.order.created_at;

                        // Pour récupérer si la commande est en cueillette ou livraison
                        if (param.EnLigne == Parametre.VentesEnLigne.parLeRegroupement || Singleton.GetInstance.GetSiegeSolvariaActif)
                        {
                            try
                            {
                                // ______ Si la commande a été cueillie en magasin, alors le premier tag est PXXXX-XXXX | Si livré, alors le premier tag est DXXXX-E
                                string methode = resultOrders.order.shipping_lines[0].code.Substring(0, 1);
                                if (methode.Equals("D")) commandeEnLigne.MethodeExpedition = !Langue.IsAnglais() ? "Livraison" : "Delivery";
                                else if (methode.Equals("P")) commandeEnLigne.MethodeExpedition = !Langue.IsAnglais() ? "Cueillette en magasin" : "Pickup in Store";
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            if (resultOrders.order.shipping_address != null) commandeEnLigne.MethodeExpedition = !Langue.IsAnglais() ? "Livraison" : "Delivery";
                            else commandeEnLigne.MethodeExpedition = !Langue.IsAnglais() ? "Cueillette en magasin" : "Pickup in Store";
                        }

                        // These fields are read outside any try, so a missing customer, default
                        // address or billing address throws to the caller.
                        commandeEnLigne.Client = resultOrders.order.customer.first_name + " " + resultOrders.order.customer.last_name;
                        commandeEnLigne.Adresse = resultOrders.order.customer.default_address.address1 + " " + resultOrders.order.customer.default_address.city;
                        commandeEnLigne.Courriel = resultOrders.order.email;
                        commandeEnLigne.Telephone = resultOrders.order.billing_address.phone != null ? resultOrders.order.billing_address.phone.ToString() : string.Empty;
                        commandeEnLigne.Total = Methodes.champDecimal(resultOrders.order.total_price);
                        // A missing fulfillment status is stored as the literal text "null". This
                        // is the same string that the switch in FulfillShippedOrderScript maps to
                        // unfulfilled.
                        commandeEnLigne.FulfillementStatus = resultOrders.order.fulfillment_status == null ? "null" : resultOrders.order.fulfillment_status.ToString();
                        commandeEnLigne.ShopifyOrder = resultOrders.order;

                        // The parts are joined as address1, address2, city, province code and zip,
                        // so an empty address2 leaves a double space between address1 and the
                        // city.
                        if (resultOrders.order.shipping_address != null)
                            commandeEnLigne.ShippingAdresse = resultOrders.order.shipping_address.address1 + " " + resultOrders.order.shipping_address.address2 + " " +
                                                              resultOrders.order.shipping_address.city + ", " + resultOrders.order.shipping_address.province_code + " " + resultOrders.order.shipping_address.zip;

                        // Identifie le marchand
                        if (Singleton.GetInstance.GetSiegeSolvariaActif)
                        {
                            try
                            {
                                // Example: code "P12-3" gives Substring(1) "12-3", so idmarchand
                                // is "12" and idSuccursale is "3", matched against IdClient 12 and
                                // IdSuccursale 3. A code without a dash or with non-numeric parts
                                // throws inside the try. That leaves the merchant fields unset,
                                // and so does a code with no matching branch.
                                string idmarchand = resultOrders.order.shipping_lines[0].code.Substring(1).Split('-')[0];
                                string idSuccursale = resultOrders.order.shipping_lines[0].code.Substring(1).Split('-')[1];
                                Comptabilite.Client.Regroupement.Succursale succ = lstSuccursales.Find(m => m.IdClient == Convert.ToInt32(idmarchand) && m.IdSuccursale == Convert.ToInt32(idSuccursale));
                                if (succ != null)
                                {
                                    commandeEnLigne.IdMarchand = succ.IdClient;
                                    commandeEnLigne.IdSuccursaleMarchand = succ.IdSuccursale;
                                    commandeEnLigne.Marchand = succ.Nom;
                                    commandeEnLigne.VilleMarchand = succ.Ville;
                                }
                            }
                            catch (Exception) { }
                        }
                        else
                        {
                            // Outside that mode, the order is linked through its Shopify id to a
                            // non-cancelled local transaction. A linked order with no fulfillment
                            // status is reported as "processing" instead of "null", which the
                            // switch in FulfillShippedOrderScript maps to the processing state.
                            if (lstTransacParOrderID.ContainsKey(resultOrders.order.id))
                            {
                                commandeEnLigne.IdTransaction = lstTransacParOrderID[resultOrders.order.id];
                                if (commandeEnLigne.FulfillementStatus == "null") commandeEnLigne.FulfillementStatus = "processing";
                            }
                        }

                        return commandeEnLigne;
                    }

                    return null;
                }
            }

            /// <summary>
            /// Returns the id of the first transaction whose idcommande_en_ligne equals the Shopify
            /// order id, or 0 when none matches. Unlike GetCommandeEnLigne, this lookup does not
            /// filter out cancelled transactions.
            /// </summary>
            public int GetIdtransactionParShopifyID(long shopify_id)
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    mySqlCommand.Parameters.Add("@shopify_id", MySqlDbType.UInt64).Value = shopify_id;
                    mySqlCommand.CommandText = $"select idtransactions from transactions where idcommande_en_ligne = @shopify_id;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader Mysql = mySqlCommand.ExecuteReader();
                    int idtransaction = 0;
                    if (Mysql.Read()) idtransaction = Mysql.GetInt32(0);

                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                    return idtransaction;
                }
            }

            /// <summary>
            /// Fetches the raw REST order. Returns null when the body deserializes to null, and
            /// otherwise the order field, which may itself be null. OrderOnItsWay and
            /// OrderFulfilled reload the order after creating a fulfillment, through a singleton
            /// GetShopifyAPI.GetOrder with this same signature.
            /// </summary>
            public Order GetOrder(long shopify_id, Boutique boutiqueDeLaCommande)
            {
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
                using (var client = synchronisation.BuildHttpClient(parametreEnLigne, boutiqueDeLaCommande))
                {
                    var responseOrder = client.GetAsync("orders/" + shopify_id.ToString() + ".json").Result;
                    var resultOrders = responseOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                    if (resultOrders != null) return resultOrders.order;
                    return null;
                }
            }

            /// <summary>
            /// Fetches one order through the GraphQL endpoint, while the other methods use REST.
            /// The caller chooses the database, address and client id used to build the
            /// Synchronisation.
            /// </summary>
            public ShopifySync.Poco.GraphQL.Order GetShopifyGraphQLOrder(long IDShopifyOrder, Boutique boutiqueDeLaCommande, int idclientrensatix, string database = null, string address = null)
            {
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(database, true, address), idclientrensatix);
                var parametreEnLigne = synchronisation.GetParametreEnLigne();
                var client = synchronisation.BuildHttpClientGraphQL(parametreEnLigne, boutiqueDeLaCommande);
                string orderIdQuery = "{ order(id:\"gid://shopify/Order/" + IDShopifyOrder.ToString() + "\") { id legacyResourceId name createdAt note totalPriceSet { presentmentMoney { amount } } netPaymentSet { presentmentMoney { amount } } transactions { id amountSet { presentmentMoney { amount } } createdAt kind\tstatus } fulfillmentOrders(first:1) { nodes { assignedLocation { name location { id legacyResourceId address { city } } } } }  risk { assessments { facts { description sentiment } riskLevel } }  } }";
                var response = synchronisation.GraphClientSendAsync(client, orderIdQuery);
                var rs = response.Content.ReadAsStringAsync().Result;
                // The body is read as a typed root object; a result without data makes the
                // dereference on the return line throw.
                Synchronisation.RootObjectGraphQL result = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
                return result.data.order;
            }

            /// <summary>
            /// Gets one refund of an order, with in_shop_currency=true asking Shopify for amounts
            /// in the shop's currency. Returns null when the body or its refund object is missing.
            /// </summary>
            public Refund GetRefundInShopMoney(long shopifyorder_id, long shopifyrefund_id, Boutique boutiqueDeLaCommande)
            {
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);
                ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
                using (var client = synchronisation.BuildHttpClient(parametreEnLigne, boutiqueDeLaCommande))
                {
                    var responseRefund = client.GetAsync("orders/" + shopifyorder_id.ToString() + "/refunds/" + shopifyrefund_id.ToString() + ".json?in_shop_currency=true").Result;
                    var resultRefunds = responseRefund.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                    if (resultRefunds != null && resultRefunds.refund != null) return resultRefunds.refund;
                    return null;
                }
            }

            /// <summary>
            /// Asks Shopify's calculate endpoint to propose a refund for the order, sending only
            /// the currency, and returns the proposed refund or null. The refund itself is posted
            /// by Refund.
            /// </summary>
            public Refund CalculateRefund(long order_id, string currency_customer, Boutique boutiqueDeLaCommande)
            {
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);
                // An empty or whitespace currency defaults to CAD.
                if (string.IsNullOrWhiteSpace(currency_customer)) currency_customer = "CAD";
                ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
                var accountData = new
                {
                    refund = new
                    {
                        currency = currency_customer
                    }
                };

                using (var client = synchronisation.BuildHttpClient(parametreEnLigne, boutiqueDeLaCommande))
                {
                    var responseRefund = HttpExt.PostAsJsonAsync(client, "orders/" + order_id.ToString() + "/refunds/calculate.json", accountData).Result;
                    var resultRefunds = responseRefund.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                    if (resultRefunds != null && resultRefunds.refund != null) return resultRefunds.refund;
                    return null;
                }
            }

            /// <summary>
            /// Posts a refund with a single transaction on the given parent transaction and
            /// gateway. Reports only whether Shopify answered with a success status; the response
            /// body is not read.
            /// </summary>
            public bool Refund(decimal shipping_amount, decimal transaction_amount, bool notify, long order_id, string currency_customer, Refund.Transaction transaction, Boutique boutiqueDeLaCommande)
            {
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), null, null, null, Util.IdClientRensatix);
                // An empty or whitespace currency defaults to CAD, as in CalculateRefund.
                if (string.IsNullOrWhiteSpace(currency_customer)) currency_customer = "CAD";
                ShopifySync.Poco.Parametre parametreEnLigne = synchronisation.GetParametreEnLigne();
                // The transaction amount is the sum of the shipping and item amounts, while
                // shipping is also sent on its own. Example: shipping 5.00 and transaction 20.50
                // give "25.50". decimal.ToString uses the current culture, so a comma-decimal
                // culture yields "25,50", and the Replace turns it into the dot form the JSON
                // carries.
                var accountData = new
                {
                    refund = new
                    {
                        currency = currency_customer,
                        notify = notify,
                        shipping = new { amount = shipping_amount.ToString().Replace(",", ".") },
                        transactions = new[] {
                        new {
                            parent_id = transaction.parent_id,
                            amount = (shipping_amount + transaction_amount).ToString().Replace(",", "."),
                            kind = "refund",
                            gateway = transaction.gateway
                        }}
                    }

                };
                using (var client = synchronisation.BuildHttpClient(parametreEnLigne, boutiqueDeLaCommande))
                {
                    var responseRefund = HttpExt.PostAsJsonAsync(client, "orders/" + order_id.ToString() + "/refunds.json", accountData).Result;
                    return responseRefund.IsSuccessStatusCode;
                }
            }

            /// <summary>
            /// Batch that creates Shopify fulfillments for pending orders whose latest local
            /// delivery status has Numero 9 or 4.
            /// </summary>
            public void FulfillShippedOrderScript()
            {
                // The connection is opened by hand because its command is shared by the Parametre,
                // the transaction lookup and the status lookup for every order. It stays open
                // until after the loop, where it is closed and disposed.
                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();

                // Crée la clé d'accès à Shopify
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
                var paramEnLigne = synchronisation.GetParametreEnLigne();

                // GetLstPendingOrder supplies the orders, each carrying its FulfillementStatus
                // text, ShopifyOrder and BoutiqueDeLaCommandeEnLigne.
                var lstCommandeEnLigne = GetLstPendingOrder(new Parametre(connexion.MySqlCommande, null, null, true), paramEnLigne, true);
                foreach (CommandeEnLigne CEL in lstCommandeEnLigne)
                {
                    // Maps Shopify's fulfillment status text to the local process. "null" and
                    // "processing" are the strings produced by GetCommandeEnLigne, and any other
                    // text leaves Status as it was.
                    switch (CEL.FulfillementStatus)
                    {
                        case "fulfilled":
                            CEL.Status = CommandeEnLigne.Processus.fulfilled;
                            break;

                        case "partial":
                            CEL.Status = CommandeEnLigne.Processus.partiallyFulfilled;
                            break;

                        case "null":
                            CEL.Status = CommandeEnLigne.Processus.unfulfilled;
                            break;

                        case "processing":
                            CEL.Status = CommandeEnLigne.Processus.processing;
                            break;

                        case "restocked":
                            CEL.Status = CommandeEnLigne.Processus.canceled;
                            break;
                    }

                    // Orders already fulfilled, or restocked and so treated as canceled, get no
                    // new fulfillment.
                    if (CEL.Status == CommandeEnLigne.Processus.fulfilled || CEL.Status == CommandeEnLigne.Processus.canceled) continue;

                    // Passes the already opened command, so the lookup runs on the connection
                    // opened at the start of the method.
                    int idTransac = Singleton.GetInstance.GetDatabase2.GetShopifyAPI.GetIdtransactionParShopifyID(connexion.MySqlCommande, CEL.ShopifyOrder.id);
                    // Orders with no local transaction are skipped, since the delivery status is
                    // read per transaction.
                    if (idTransac <= 0) continue;

                    // Identifie le statut actuel de la livraison/cueillette
                    Entites.TypeEntite lastStatut = null;
                    // Picks one status from the transaction's list. The first entry is taken. A
                    // later entry replaces it when it is dated today or later and is either
                    // earlier than the current pick or the current pick has Numero 5 or 6. It also
                    // replaces it when the current pick has Numero 5 or 6 and the entry is not
                    // older. Example: with a current Numero 5 dated yesterday, an entry dated
                    // today wins. With a current Numero 3 dated yesterday, an entry dated tomorrow
                    // fails both tests and the pick stays.
                    DateTime lastStatutDate = DateTime.Now;
                    List<KeyValuePair<int, DateTime>> lstStatutStr = Singleton.GetInstance.GetDatabase2.GetLivraison.GetLstIdStatutParTransaction(connexion.MySqlCommande, idTransac);
                    foreach (KeyValuePair<int, DateTime> keyValuePair in lstStatutStr)
                    {
                        // An id with no match in LstStatutInstallation gives null, and a null pick
                        // is replaced by the next entry.
                        Entites.TypeEntite statut = Singleton.GetInstance.LstStatutInstallation.Find(s => s.Id == keyValuePair.Key);
                        if (lastStatut == null)
                        {
                            lastStatut = statut;
                            lastStatutDate = keyValuePair.Value;
                        }
                        else if ((keyValuePair.Value.Date < lastStatutDate.Date || lastStatut.Numero == 5 || lastStatut.Numero == 6) && keyValuePair.Value.Date >= DateTime.Now.Date)
                        {
                            lastStatut = statut;
                            lastStatutDate = keyValuePair.Value;
                        }
                        else if ((lastStatut.Numero == 5 || lastStatut.Numero == 6) && keyValuePair.Value.Date >= lastStatutDate.Date)
                        {
                            lastStatut = statut;
                            lastStatutDate = keyValuePair.Value;
                        }
                    }

                    if (lastStatut == null) continue;
                    int statutIndex = lastStatut.Numero;
                    // Only statuses numbered 9 or 4 lead to a fulfillment.
                    if (statutIndex != 9 && statutIndex != 4) continue;

                    //RETRIEVE NEW FULFILLMENT ORDER ID
                    var client = synchronisation.BuildHttpClient(paramEnLigne, CEL.BoutiqueDeLaCommandeEnLigne);

                    // The order's fulfillment orders are read anew. Only the first one is used,
                    // and it must have a positive assigned location.
                    var responseFulfillOrder = client.GetAsync("orders/" + CEL.ShopifyOrder.id.ToString() + "/fulfillment_orders.json").Result;
                    if (!responseFulfillOrder.IsSuccessStatusCode) continue;
                    var resultOrders = responseFulfillOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                    if (resultOrders == null || resultOrders.fulfillment_orders == null || resultOrders.fulfillment_orders.Length == 0 || resultOrders.fulfillment_orders[0].assigned_location_id <= 0) continue;

                    Fulfillment_Orders fOrd = resultOrders.fulfillment_orders[0];
                    // Fulfills every line item of that fulfillment order, with the quantity listed
                    // on it, at its assigned location, without notifying the customer.
                    var fulfillData = new
                    {
                        fulfillment = new
                        {
                            location_id = fOrd.assigned_location_id,
                            notify_customer = false,
                            line_items_by_fulfillment_order = new[] {
                                new {
                                    fulfillment_order_id = fOrd.id,
                                    fulfillment_order_line_items = fOrd.line_items.Select(i=> new{ id = i.id, quantity = i.quantity }).AsEnumerable()
                                }
                            }
                        }
                    };

                    // The response is not examined, and the half-second pause after each posted
                    // fulfillment spaces the requests sent to the store.
                    responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "fulfillments.json", fulfillData).Result;
                    Thread.Sleep(500);
                }

                connexion.MySqlCommande.Connection.Close();
                connexion.Dispose();
            }

            /// <summary>
            /// Returns true for any input without contacting Shopify.
            /// </summary>
            public bool OrderScheduled(long shopify_id, Entites.Succursale succ, Boutique boutiqueDeLaCommande)
            {
                return true;
            }

            /// <summary>
            /// Marks an order out for delivery in two passes and returns whether the last HTTP call
            /// succeeded. First, every existing fulfillment whose status is not cancelled, error or
            /// failure gets an out_for_delivery event. Then each fulfillment order still open gets
            /// a new fulfillment, and that newest fulfillment gets the same event. If nothing is
            /// posted, the result is that of the second read of fulfillment orders.
            /// </summary>
            public bool OrderOnItsWay(Order order, Entites.Succursale succ, Boutique boutiqueDeLaCommande)
            {
                //RETRIEVE NEW FULFILLMENT ORDER ID
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
                var paramEnLigne = synchronisation.GetParametreEnLigne();
                var client = synchronisation.BuildHttpClient(paramEnLigne, boutiqueDeLaCommande);

                var responseFulfillOrder = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!responseFulfillOrder.IsSuccessStatusCode) return false;
                var resultOrders = responseFulfillOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                // Returns false with nothing posted when the fulfillment orders can't be read, are
                // empty, or the first one has no assigned location.
                if (resultOrders == null || resultOrders.fulfillment_orders == null || resultOrders.fulfillment_orders.Length == 0 || resultOrders.fulfillment_orders[0].assigned_location_id <= 0) return false;

                if (order.fulfillments != null)
                {
                    for (int j = 0; j < order.fulfillments.Length; j++)
                    {
                        // order.fulfillments holds raw JSON objects, so status and id are read
                        // with JObject.Value. These statuses come from the order as passed in, not
                        // from a reload.
                        if (((JObject)order.fulfillments[j]).Value<string>("status") != "cancelled" && ((JObject)order.fulfillments[j]).Value<string>("status") != "error" && ((JObject)order.fulfillments[j]).Value<string>("status") != "failure")
                        {
                            JObject jFulfillmentsOrders = (JObject)order.fulfillments[j];
                            var fulfillmentEvent = new
                            {
                                status = "out_for_delivery"
                            };

                            responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "orders/" + order.id.ToString() + "/fulfillments/" + jFulfillmentsOrders.Value<string>("id") + "/events.json", fulfillmentEvent).Result;
                        }
                    }
                }

                // Read again so the loop sees the fulfillment orders as they stand after the
                // events above.
                responseFulfillOrder = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!responseFulfillOrder.IsSuccessStatusCode) return false;
                resultOrders = responseFulfillOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                foreach (Fulfillment_Orders OF in resultOrders.fulfillment_orders)
                {
                    // Only open fulfillment orders get a new fulfillment here, whereas
                    // OrderFulfilled also accepts in_progress and scheduled.
                    if (OF.status == "open")
                    {
                        var fulfillData = new
                        {
                            fulfillment = new
                            {
                                location_id = OF.assigned_location_id,
                                status = "out_for_delivery",
                                tracking_info = "open",
                                notify_customer = false,
                                line_items_by_fulfillment_order = new[] {
                                new {
                                    fulfillment_order_id = OF.id,
                                    fulfillment_order_line_items = OF.line_items.Select(i=> new {id = i.id, quantity = i.quantity }).AsEnumerable()
                                }
                                }
                            }
                        };

                        responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "fulfillments.json", fulfillData).Result;
                        if (responseFulfillOrder.IsSuccessStatusCode)
                        {
                            // The order is reloaded to get the new fulfillment's id, which is
                            // taken as the last entry of its fulfillments array. A failed reload
                            // or an empty array throws.
                            order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(order.id, boutiqueDeLaCommande);
                            string ffId = ((JObject)order.fulfillments[order.fulfillments.Length - 1]).Value<string>("id");

                            var fulfillmentEvent = new
                            {
                                status = "out_for_delivery"
                            };

                            responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "orders/" + order.id.ToString() + "/fulfillments/" + ffId.ToString() + "/events.json", fulfillmentEvent).Result;
                        }
                    }
                }

                return responseFulfillOrder.IsSuccessStatusCode;
            }

            /// <summary>
            /// Runs the same two passes as OrderOnItsWay, but with the delivered event. Delivered
            /// is recorded on existing fulfillments and on the new ones created for the remaining
            /// line items.
            /// </summary>
            public bool OrderFulfilled(Order order, Entites.Succursale succ, Boutique boutiqueDeLaCommande)
            {
                //RETRIEVE NEW FULFILLMENT ORDER ID
                Synchronisation synchronisation = new Synchronisation(Util.GetConnectionString(null, true, null), Util.IdClientRensatix);
                var paramEnLigne = synchronisation.GetParametreEnLigne();
                var client = synchronisation.BuildHttpClient(paramEnLigne, boutiqueDeLaCommande);

                var responseFulfillOrder = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!responseFulfillOrder.IsSuccessStatusCode) return false;
                var resultOrders = responseFulfillOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                if (resultOrders == null || resultOrders.fulfillment_orders == null || resultOrders.fulfillment_orders.Length == 0 || resultOrders.fulfillment_orders[0].assigned_location_id <= 0) return false;

                if (order.fulfillments != null)
                {
                    for (int j = 0; j < order.fulfillments.Length; j++)
                    {
                        if (((JObject)order.fulfillments[j]).Value<string>("status") != "cancelled" && ((JObject)order.fulfillments[j]).Value<string>("status") != "error" && ((JObject)order.fulfillments[j]).Value<string>("status") != "failure")
                        {
                            JObject jFulfillmentsOrders = (JObject)order.fulfillments[j];
                            var fulfillmentEvent = new
                            {
                                status = "delivered"
                            };

                            responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "orders/" + order.id.ToString() + "/fulfillments/" + jFulfillmentsOrders.Value<string>("id") + "/events.json", fulfillmentEvent).Result;
                        }
                    }
                }

                responseFulfillOrder = client.GetAsync("orders/" + order.id.ToString() + "/fulfillment_orders.json").Result;
                if (!responseFulfillOrder.IsSuccessStatusCode) return false;
                resultOrders = responseFulfillOrder.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                foreach (Fulfillment_Orders OF in resultOrders.fulfillment_orders)
                {
                    // Besides open ones, fulfillment orders that are in_progress or scheduled are
                    // also fulfilled here, so every remaining line item ends up in a fulfillment.
                    if (OF.status == "open" || OF.status == "in_progress" || OF.status == "scheduled")
                    {
                        var fulfillData = new
                        {
                            fulfillment = new
                            {
                                location_id = OF.assigned_location_id,
                                notify_customer = false,
                                line_items_by_fulfillment_order = new[] {
                                new {
                                    fulfillment_order_id = OF.id,
                                    fulfillment_order_line_items = OF.line_items.Select(i=> new{ id = i.id, quantity = i.quantity }).AsEnumerable()
                                }}
                            }
                        };

                        responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "fulfillments.json", fulfillData).Result;
                        if (responseFulfillOrder.IsSuccessStatusCode)
                        {
                            // As in OrderOnItsWay, the newest fulfillment is taken to be the last
                            // entry of the reloaded order's fulfillments.
                            order = Singleton.GetInstance.GetDatabase.GetShopifyAPI.GetOrder(order.id, boutiqueDeLaCommande);
                            string ffId = ((JObject)order.fulfillments[order.fulfillments.Length - 1]).Value<string>("id");

                            var fulfillmentEvent = new
                            {
                                status = "delivered"
                            };

                            responseFulfillOrder = HttpClientExtensions.PostAsJsonAsync(client, "orders/" + order.id.ToString() + "/fulfillments/" + ffId.ToString() + "/events.json", fulfillmentEvent).Result;
                        }
                    }
                }

                return responseFulfillOrder.IsSuccessStatusCode;
            }

            /// <summary>
            /// Returns true for any input without contacting Shopify.
            /// </summary>
            public bool OrderScheduledNotifShopify(long shopify_id, Entites.Succursale succ, Boutique boutiqueDeLaCommande, bool estCueillette, Parametre.ParametreEnLigne paramEnLigne)
            {
                return true;
            }
        }
    }
}
