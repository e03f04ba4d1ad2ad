/*
 * Wraps a remote regroupement service reached over HTTP with JSON, with one static, blocking
 * method per operation on e-commerce orders, payments, merchant products and their stock,
 * characteristics, options, sub-options, combinations and images, plus approval notices. Most
 * methods get a fresh client from GetHttpClient, post an anonymous object whose property names
 * become the JSON keys, and wait on .Result. Most of them turn a non-success status into false, 0,
 * null or an empty list, while HttpClientGetAsync throws instead. UpdateBVGenere is the one method
 * that chains calls: it asks CommandeEcommerceExiste first, then either marks the transaction or
 * inserts the order.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;


namespace RENSATIX.Entites
{
    /// <summary>
    /// Stateless static gateway: no field is shared between calls, so any method can be called on
    /// its own and in any order. Because every call waits on .Result, a network or timeout failure
    /// surfaces as an AggregateException thrown to the caller rather than as a false or 0 return.
    /// </summary>
    public class RegroupementApi
    {
       
        /// <summary>
        /// Sends a GET through the caller's client and blocks until it completes. A non-success
        /// status throws an Exception carrying the ReasonPhrase. On success the thread sleeps 500
        /// ms before returning, so a caller looping over requests spaces them at least half a
        /// second apart.
        /// </summary>
        public static HttpResponseMessage HttpClientGetAsync(HttpClient http_client, string requestUri)
        {
            // Exécuter la requête
            Stopwatch sw = new Stopwatch();
            sw.Start();
            HttpResponseMessage response = http_client.GetAsync(requestUri).Result;
            sw.Stop();

            // Vérifier le résultat
            if (!response.IsSuccessStatusCode) throw new Exception(response.ReasonPhrase);

            // Attendre pour la prochaine requête
            System.Threading.Thread.Sleep(500);
            return response;
        }

        /// <summary>
        /// Unlike HttpClientGetAsync, this neither checks the status nor pauses. The response is
        /// returned as is, so the caller must test IsSuccessStatusCode itself.
        /// </summary>
        public static HttpResponseMessage HttpClientPostAsJsonAsync<T>(HttpClient http_client, string requestUri, T entity)
        {
            // Exécuter la requête
            HttpResponseMessage response = http_client.PostAsJsonAsync(requestUri, entity).Result;

            return response;
        }

        /// <summary>
        /// Builds a new, fully configured client on every call. The endpoint methods below rely on
        /// it for the base address and headers, which is why they can pass bare relative paths such
        /// as "/transaction/...".
        /// </summary>
        public static HttpClient GetHttpClient()
        {
            // Turning the proxy off makes requests go straight to the host and ignore any machine
            // proxy settings.
            HttpClientHandler httpClientHandler = new HttpClientHandler
            {
                Proxy = null,
                UseProxy = false
            };

            HttpClient  http_client = new HttpClient(httpClientHandler);
            // Relative paths passed to PostAsJsonAsync are resolved against this base address.
            http_client.BaseAddress = new Uri("https://shopify-sync.regroupement.example");
            // Asks the service for JSON, which the ReadAsAsync calls below then parse.
            http_client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            // This token header goes out with every request made through the returned client.
            http_client.DefaultRequestHeaders.Add("x-access-token", "YOUR_ACCESS_TOKEN");

            return http_client;
        }

        /// <summary>
        /// Marks a transaction as having its sale document generated for the order idshopify. If
        /// CommandeEcommerceExiste reports the order, a single update call is made. Otherwise the
        /// order is inserted together with the transaction id, and that insert is taken to mean the
        /// document is already generated. The result is the success flag of whichever call ran.
        /// </summary>
        public static bool UpdateBVGenere(long idshopify, int idTransaction)
        {
            // Option 1 : l'ordre est déjà créé sur le Regroupement, on envoi une requête pour indiquer que le BN/CIM est genere
            if (CommandeEcommerceExiste(idshopify))
            {
                HttpClient http_client = GetHttpClient();
                // Anonymous-object property names become the JSON keys: idshopify 123 and
                // idTransaction 45 are sent as {"idshopify":123,"idTransaction":45}.
                var regroupementAPIMethodBody = new { idshopify, idTransaction };

                // Only the status is checked here; the response body is never read.
                HttpResponseMessage response = http_client.PostAsJsonAsync("/transaction/bonventegenereV2", regroupementAPIMethodBody).Result;
                return response.IsSuccessStatusCode;
            }

            // Option 2 : l'ordre n'est pas encore inséré au regroupement
            // Il faut insérer l'ordre dans la bdd du Regroupement

            // Lorsqu'on cré le idshopify et la transaction immédiatement, on peut considérer la transaction comme généré
            Parametre.InfoCompagnie SurfacturInfo = new Parametre.InfoCompagnie(null, null, true);
            // The merchant id comes from the IdMarchandRegroupement of a Parametre.InfoCompagnie
            // built with (null, null, true). The result is whatever InsertCommandeEcommerce
            // returns.
            return InsertCommandeEcommerce(idshopify, SurfacturInfo.IdMarchandRegroupement, idTransaction);
        }

        /// <summary>
        /// Inserts the order together with its merchant and transaction. Returns true only on a
        /// success status, and a failed connection throws through .Result.
        /// </summary>
        public static bool InsertCommandeEcommerce(Int64 idshopify, int idmarchand, int idtransaction)
        {
            HttpClient http_client = GetHttpClient();
            // The keys are the lowercase parameter names idshopify, idmarchand and idtransaction,
            // so renaming a parameter changes the JSON the service receives.
            var regroupementAPIMethodBody = new { idshopify, idmarchand, idtransaction };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/transaction/insertbonventegenereV2", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Here idShopify is a string and idShopifyOrder a long. They are sent under those exact
        /// camel-case keys, which differ from the lowercase idshopify key used by the order
        /// methods.
        /// </summary>
        public static bool InsertPaiementEcommerce(string idShopify, long idShopifyOrder)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idShopify, idShopifyOrder };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/transaction/insertpaiementecomm", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns true only when the call succeeds and the body parses as an integer greater than
        /// 0. For example, a reply of 2 gives true, while 0, a negative number or a non-success
        /// status gives false.
        /// </summary>
        public static bool CommandeEcommerceExiste(Int64 idshopify)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idshopify };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/transaction/commandeshopifyexiste", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    // ReadAsAsync<int> throws if the body is not a JSON integer, so an unexpected
                    // body raises an exception rather than returning false.
                    int result = response.Content.ReadAsAsync<int>().Result;
                    if (result > 0) return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Schedules the delivery or pickup date for an order. Only the calendar day is sent; the
        /// time of day is dropped by the format below.
        /// </summary>
        public static bool UpdateDateLivCueillette(long idshopify, DateTime date)
        {
            HttpClient http_client = GetHttpClient();
            // Formatting as yyyy-MM-dd sends a zero-padded year-month-day string instead of the
            // serializer's default DateTime form.
            var regroupementAPIMethodBody = new { idshopify, date = date.ToString("yyyy-MM-dd") };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/transaction/livraisoncueilletteplanifie", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Posts the product and returns the integer the service sends back on success. Any
        /// non-success status gives 0, so a caller cannot tell a failure from a service reply of 0.
        /// </summary>
        public static int InsertProduitMarchand(RENSATIX.Solvaria_Regroupement.ProduitMarchand produit)
        {
            HttpClient http_client = GetHttpClient();
            // The product is nested under a "produit" key, so the body is {"produit":{...}} and
            // not the product's fields at the top level. The other methods wrap their single
            // entity in the same way.
            var regroupementAPIMethodBody = new { produit };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchand", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    int result = response.Content.ReadAsAsync<int>().Result;
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Returns false only when a response arrives with a non-success status. The success branch
        /// reads nothing from the body, and a null response falls through to true.
        /// </summary>
        public static bool UpdateProduitMarchand(RENSATIX.Solvaria_Regroupement.ProduitMarchand produit)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { produit };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchand", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {

                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The service answers with a list even for a single id. The first element is returned, and
        /// an empty list or a failed status gives null.
        /// </summary>
        public static RENSATIX.Solvaria_Regroupement.ProduitMarchand GetProduitMarchand(int produitid)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { produitid };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandparid", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    List<RENSATIX.Solvaria_Regroupement.ProduitMarchand> prod_results = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand>>().Result;
                    if (prod_results.Count > 0) return prod_results[0];
                }
            }

            return null;
        }
        
        /// <summary>
        /// Same contract as InsertProduitMarchand, with the stock nested under the key "stck". The
        /// integer from the body is returned on success, otherwise 0.
        /// </summary>
        public static int InsertProduitMarchandStock(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock stck)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { stck };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandstock", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    int result = response.Content.ReadAsAsync<int>().Result;
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Same contract as UpdateProduitMarchand: false only for a non-success status, true
        /// otherwise.
        /// </summary>
        public static bool UpdateProduitMarchandStock(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock stck)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { stck };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandstock", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {

                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Reads a list and keeps its first element. An empty list or a failed status gives null.
        /// </summary>
        public static RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock GetProduitMarchandStock(int stockid)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { stockid };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandstockparid", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock> stk_results = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock>>().Result;
                    if (stk_results.Count > 0) return stk_results[0];
                }
            }

            return null;
        }
        
        /// <summary>
        /// Insert, update and delete of characteristics all post the object under the key "carac"
        /// and report only whether the status was a success.
        /// </summary>
        public static bool InsertProduitMarchandCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique carac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { carac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandcaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool UpdateProduitMarchandCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique carac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { carac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique carac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { carac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Starts from an empty list and replaces it only on success, so a failed call and a
        /// product with no characteristics both return an empty, non-null list.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique> GetLstProduitMarchandCaracteristique(int idprod_marchand)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idprod_marchand };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcaracteristique", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique> lstcarac = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcarac = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique>>().Result;
                }
            }

            return lstcarac;
        }
        
        /// <summary>
        /// Nested under the key "opt". Returns the integer body on success and 0 otherwise.
        /// </summary>
        public static int InsertProduitMarchandOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option opt)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { opt };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandoption", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    int result = response.Content.ReadAsAsync<int>().Result;
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// The update and delete of options return the status success flag and do not read the
        /// body.
        /// </summary>
        public static bool UpdateProduitMarchandOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option opt)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { opt };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option opt)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { opt };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns the options of the product idprod_marchand. The list is empty, never null, when
        /// the call fails.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option> GetLstProduitMarchandOption(int idprod_marchand)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idprod_marchand };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandoption", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option> lstoption = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstoption = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option>>().Result;
                }
            }

            return lstoption;
        }
        
        /// <summary>
        /// Sub-options travel under the key "so". Returns the integer from the body on success, or
        /// 0 on failure.
        /// </summary>
        public static int InsertProduitMarchandSousOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption so)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { so };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandsousoption", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    int result = response.Content.ReadAsAsync<int>().Result;
                    return result;
                }
            }

            return 0;
        }

        public static bool UpdateProduitMarchandSousOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption so)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { so };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandsousoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandSousOption(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption so)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { so };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandsousoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Looks up sub-options by idmarchand_option. Failure and "none found" both give an empty
        /// list.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption> GetLstProduitMarchandSousOption(int idmarchand_option)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idmarchand_option };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandsousoption", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption> lstsousoption = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstsousoption = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption>>().Result;
                }
            }

            return lstsousoption;
        }

        /// <summary>
        /// Looks up by idsousoption_rensatix instead of by option, and may return several matching
        /// sub-options. The list is empty on failure.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption> GetLstProduitMarchandSousOptionParSousOptionRensatix(int idsousoption_rensatix)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idsousoption_rensatix };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandsousoptionparidrensatix", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption> lstsousoption = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstsousoption = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.SousOption>>().Result;
                }
            }

            return lstsousoption;
        }

        /// <summary>
        /// Combinations travel under the key "combi". Insert and update return only the status
        /// success flag.
        /// </summary>
        public static bool InsertProduitMarchandCombinaison(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combi)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combi };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandcombinaison", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool UpdateProduitMarchandCombinaison(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combi)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combi };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaison", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Sends order, idproduitmaitre and idso under those exact names.
        /// </summary>
        public static bool UpdateProduitMarchandCombinaisonAZero(int order, int idproduitmaitre, int idso)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { order, idproduitmaitre, idso };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisonazero", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }
        
        public static bool UpdateProduitMarchandCombinaisonSousOption(int order, int idproduitmaitre, int idso)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { order, idproduitmaitre, idso };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisonsousoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Sends the current sub-option triple idso1, idso2, idso3 alongside the replacement triple
        /// idnewso1, idnewso2, idnewso3 in one body.
        /// </summary>
        public static bool UpdateProduitMarchandCombinaisonPK(int idso1, int idso2, int idso3, int idnewso1, int idnewso2 , int idnewso3)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idso1, idso2, idso3, idnewso1, idnewso2, idnewso3 };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisonpk", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Sends order and idnewso together with the idso1 to idso3 triple, under those key names.
        /// </summary>
        public static bool UpdateProduitMarchandCombinaisonPKCombinaisonEtCaracteristique(int order, int idnewso, int idso1, int idso2, int idso3)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { order, idnewso, idso1, idso2, idso3 };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisonpk", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }
        
        public static bool DeleteProduitMarchandCombinaison(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combi)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combi };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcombinaison", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }
        
        /// <summary>
        /// Targets combinations by order and idso rather than by a full combination object.
        /// </summary>
        public static bool DeleteProduitMarchandCombinaisonParSousOption(int order, int idso)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { order, idso };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcombinaisonparsousoption", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// The C# parameter idproduitmaitre is sent under the JSON key idprod_marchand, because the
        /// anonymous-object member name sets the key.
        /// </summary>
        public static bool DeleteProduitMarchandCombinaisonAZero(int idproduitmaitre)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idprod_marchand = idproduitmaitre };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcombinaisonazero", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// A combination is identified by the three sub-option ids idso1, idso2 and idso3. The
        /// result is an empty list on failure.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetLstProduitMarchandCombinaison(int idso1, int idso2, int idso3)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idso1, idso2, idso3 };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcombinaison", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> lstcombi = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcombi = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>>().Result;
                }
            }

            return lstcombi;
        }
        
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetLstProduitMarchandCombinaisonParProduitMaitre(int idproduit_marchand)
        {
            HttpClient http_client = GetHttpClient();
            // The key is renamed to idprod_marchand here, the same key used by the option and
            // image lookups.
            var regroupementAPIMethodBody = new { idprod_marchand = idproduit_marchand };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcombinaisonparproduitmaitre", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> lstcombi = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcombi = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>>().Result;
                }
            }

            return lstcombi;
        }

        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> GetLstProduitMarchandCombinaisonParProduitMaitreEtSousOptionAZero(int idproduit_marchand, int order)
        {
            HttpClient http_client = GetHttpClient();
            // Unlike the method above, the key here is idproduit_marchand unchanged, plus order.
            var regroupementAPIMethodBody = new { idproduit_marchand, order };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcombinaisonparproduitmaitreetsousoptionazero", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison> lstcombi = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcombi = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison>>().Result;
                }
            }

            return lstcombi;
        }

        // gestion images

        public static int InsertProduitMarchandImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image img)
        {
            // Image handling: the insert returns the integer body on success, or 0 otherwise.
            HttpClient http_client = GetHttpClient();
            // The image bytes are also sent as a separate base64 string, imgbase64. Every 3 bytes
            // become 4 characters, so a 300 KB image adds about 400 KB of text.
            // Convert.ToBase64String throws ArgumentNullException when ByteImage is null.
            var regroupementAPIMethodBody = new { img, imgbase64 = System.Convert.ToBase64String(img.ByteImage) };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandimage", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    int result = response.Content.ReadAsAsync<int>().Result;
                    return result;
                }
            }

            return 0;
        }

        /// <summary>
        /// Unlike the insert, no separate imgbase64 field is added; only the img object is
        /// serialized.
        /// </summary>
        public static bool UpdateProduitMarchandImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image img)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { img };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandimage", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image img)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { img };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandimage", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Lists a product's images using the key idprod_marchand. The list is empty, never null,
        /// on failure.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image> GetLstProduitMarchandImage(int idproduit_marchand)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idprod_marchand = idproduit_marchand };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandimage", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image> lstimage = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstimage = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Image>>().Result;
                }
            }

            return lstimage;
        }

        /// <summary>
        /// Combination images travel under the key "combiimage". The insert, update and delete
        /// return only the status success flag.
        /// </summary>
        public static bool InsertProduitMarchandCombinaisonImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image combiimage)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combiimage };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandcombinaisonimage", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool UpdateProduitMarchandCombinaisonImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image combiimage)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combiimage };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisonimage", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandCombinaisonImage(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image combiimage)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combiimage };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcombinaisonimage", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Images are looked up by the same three sub-option ids that identify a combination.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image> GetLstProduitMarchandCombinaisonImage(int idso1, int idso2, int idso3)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idso1, idso2, idso3 };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcombinaisonimage", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image> lstcombiimage = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcombiimage = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Image>>().Result;
                }
            }

            return lstcombiimage;
        }

        /// <summary>
        /// Combination characteristics travel under the key "combicarac". The insert, update and
        /// delete return only the status success flag.
        /// </summary>
        public static bool InsertProduitMarchandCombinaisonCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique combicarac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combicarac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/insertproduitmarchandcombinaisoncaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool UpdateProduitMarchandCombinaisonCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique combicarac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combicarac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/updateproduitmarchandcombinaisoncaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        public static bool DeleteProduitMarchandCombinaisonCaracteristique(RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique combicarac)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { combicarac };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/deleteproduitmarchandcombinaisoncaracteristique", regroupementAPIMethodBody).Result;
            return response.IsSuccessStatusCode;
        }

        /// <summary>
        /// Returns the characteristics of the combination given by idso1 to idso3. The list is
        /// empty on failure.
        /// </summary>
        public static List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> GetLstProduitMarchandCombinaisonCaracteristique(int idso1, int idso2, int idso3)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idso1, idso2, idso3 };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchandcombinaisoncaracteristique", regroupementAPIMethodBody).Result;

            List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> lstcombitique = new List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcombitique = response.Content.ReadAsAsync<List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>>().Result;
                }
            }

            return lstcombitique;
        }
        
        /// <summary>
        /// Shape of the rows returned by the three-id GetProduitMarchand. Newtonsoft fills these
        /// properties by matching JSON keys to property names.
        /// </summary>
        public class InfoProduitMarchand
        {
            public int IdProduitMarchand { get; set; }
            public int IdProduitMarchandStock { get; set; }
            public bool Approuve { get; set; }
            public bool Rejette { get; set; }
            public string CommentaireRejet { get; set; }
        }

        /// <summary>
        /// This overload differs from GetProduitMarchand(int) only in its parameter count. It posts
        /// marchandid, produitid and stockid, keeps the first row of the reply, and returns null
        /// for an empty list or a failed status.
        /// </summary>
        public static InfoProduitMarchand GetProduitMarchand(int marchandid, int produitid, int stockid)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { marchandid, produitid, stockid };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getproduitmarchand", regroupementAPIMethodBody).Result;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    List<InfoProduitMarchand> prod_results = response.Content.ReadAsAsync<List<InfoProduitMarchand>>().Result;
                    if (prod_results.Count > 0) return prod_results[0];
                }
            }

            return null;
        }
        

        /// <summary>
        /// The body carries only id set to 0, so the list returned does not depend on any caller
        /// input. The result is empty on failure.
        /// </summary>
        public static List<Parametre.CaracteristiqueFiltre> GetLstParametreCaracteristique()
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { id = 0 };

            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/getparamscaracteristiques", regroupementAPIMethodBody).Result;

            List<Parametre.CaracteristiqueFiltre> lstcaracteristique = new List<Parametre.CaracteristiqueFiltre>();

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    lstcaracteristique = response.Content.ReadAsAsync<List<Parametre.CaracteristiqueFiltre>>().Result;
                }
            }

            return lstcaracteristique;
        }

        // interface deploiement

        public static bool NotifierSiegeSocial(int idMarchand, int idStck)
        {
            // Posts idMarchand and idStck. The result is false only for a non-success status; a
            // null response falls through to true.
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idMarchand, idStck };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/notifierSiegeSocial", regroupementAPIMethodBody).Result;
            if (response != null)
            {
                if (!response.IsSuccessStatusCode) return false;
                else return true;
            }

            return true;
        }

        /// <summary>
        /// Sends the rejection comment and the merchant's database name along with the merchant and
        /// stock ids. The status is mapped to a boolean the same way as in NotifierSiegeSocial.
        /// </summary>
        public static bool RejeterApprobation(int idMarchand, int idStck, string commentaire, string databaseMarchand)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idMarchand, idStck, commentaire, databaseMarchand };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/rejeterApprobation", regroupementAPIMethodBody).Result;
            if (response != null)
            {
                if (!response.IsSuccessStatusCode) return false;
                else return true;
            }

            return true;
        }

        /// <summary>
        /// Same as RejeterApprobation but with no comment. A success status gives true.
        /// </summary>
        public static bool ApprouverApprobation(int idMarchand, int idStck, string databaseMarchand)
        {
            HttpClient http_client = GetHttpClient();
            var regroupementAPIMethodBody = new { idMarchand, idStck, databaseMarchand };
            HttpResponseMessage response = http_client.PostAsJsonAsync("/produit-marchand/approuverApprobation", regroupementAPIMethodBody).Result;
            if (response != null)
            {
                if (!response.IsSuccessStatusCode) return false;
                else return true;
            }

            return true;
        }
        /// <summary>
        /// Shape read back by GetProduitSiegeSocialBySku. Its members use the
        /// Produit.ControleDeLaQuantite and Mesure.TypeUniteMesure types, so the JSON must carry
        /// values those types accept.
        /// </summary>
        public class ProduitSiegeSocial
        {
            public decimal ContenantTotal { get; set; }
            public Produit.ControleDeLaQuantite ControleQuantiteVendue { get; set; }
            public string CodeMesure { get; set; }
            public Mesure.TypeUniteMesure TypeUniteMesure { get; set; }
        }

        /// <summary>
        /// Unlike the other calls, this one uses the client built by
        /// CatalogueProduit.BuildHttpClientRensatix, not GetHttpClient. Returns null when the call
        /// fails.
        /// </summary>
        public static ProduitSiegeSocial GetProduitSiegeSocialBySku(string codeproduit)
        {
            // The arguments "solvaria" and null are passed through unchanged. None of
            // GetHttpClient's proxy or header settings apply to this client.
            HttpClient http_client = CatalalogueProduitFournisseur.CatalogueProduit.BuildHttpClientRensatix("solvaria", null);
            // The URL is built by joining the string form of BaseAddress with the method name. The
            // name becomes its own path segment only when that address ends with a slash, and the
            // absolute string then skips base-address resolution.
            string url = http_client.BaseAddress + "GetProduitSiegeSocialBySku";

            var regroupementAPIMethodBody = new { codeproduit };

            HttpResponseMessage response = http_client.PostAsJsonAsync(url, regroupementAPIMethodBody).Result;

            ProduitSiegeSocial result = null;

            if (response != null)
            {
                if (response.IsSuccessStatusCode)
                {
                    // Reads a single object rather than a list, so the result stays null when the
                    // status is not a success.
                    result = response.Content.ReadAsAsync<ProduitSiegeSocial>().Result;
                }
            }

            return result;
        }
    }
}
