/*
 * Wraps two remote sources for the supplier catalogue: a Rensatix web service, reached through
 * BuildHttpClientRensatix, for categories, activation-key e-mail addresses and access-request
 * notifications; and the NetSuite REST and SuiteQL endpoints for inventory items. NetSuite calls
 * take credentials from TryParseGrandeurCredentials and sign each request through
 * GenerateNetSuiteOAuthHeader. SuiteQL POSTs go through ExecuteSuiteQL, which retries on HTTP 429.
 * Item lists arrive either as stubs or as full records. GetNetSuiteInventoryItems fills stubs
 * through GetNetSuiteItemsDetailsBatch, and parent names and sale prices come from further batch
 * lookups keyed by NetSuite id. Every HTTP call blocks on .Result. The NetSuite item lookups
 * swallow exceptions and return empty, partial or null results instead of throwing.
 */
using Newtonsoft.Json;
using static RENSATIX.Comptabilite.Fournisseur;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography;
using System.Text;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Returns the supplier's categories. A null cleActivation routes to the FenvevioContext
        /// path; any non-null key, even an empty one, goes to the web service. On that path a
        /// non-success status returns an empty list rather than throwing.
        /// </summary>
        public static List<Categorie> GetLstCategorieFournisseur(string compagnie, string cleActivation, bool isEnglish)
        {
            var lstCategorie = new List<Categorie>();

            FenvevioContext fenvevioContext = null;

            // Si pas de clé activation
            if (cleActivation is null)
            {
                fenvevioContext = new FenvevioContext(compagnie, null, null);
                // Without an activation key, the categories come from the FenvevioContext path,
                // and isEnglish is used there.
                return GetLstCategorieFenvevio(fenvevioContext, isEnglish);
            }
            else
            {
                var client = BuildHttpClientRensatix(cleActivation);
                // The language flag on this path comes from Langue.IsAnglais(), not from
                // isEnglish. bool.ToString() gives "True" or "False", and ToLower turns that into
                // "true" or "false" for the query string.
                var uri = client.BaseAddress + $"GetListeCategoriesCatalogueFournisseur?fournisseur={compagnie}&estAnglais={Langue.IsAnglais().ToString().ToLower()}";

                // .Result blocks the caller until the response arrives. A transport failure
                // surfaces as an AggregateException, which this method does not catch.
                var response = client.GetAsync(uri).Result;
                if (response.IsSuccessStatusCode)
                {
                    lstCategorie = response.Content.ReadAsAsync<List<Categorie>>().Result;
                }

                // The status code itself is not reported, so a failed call and an empty catalogue
                // look the same to the caller.
                return lstCategorie;
            }
        }

        /// <summary>
        /// Returns the e-mail addresses the service lists for activation-key requests, or an empty
        /// list on a non-success status. A null compagnie throws NullReferenceException at ToString
        /// before any request is made.
        /// </summary>
        public static List<string> GetLstCourrielsCleActivation(string compagnie)
        {
            // The company string is what gets passed to BuildHttpClientRensatix here, in the place
            // of an activation key.
            var client = BuildHttpClientRensatix(compagnie.ToString());
            var uri = client.BaseAddress + $"GetCourrielPourCleActivation";

            var response = client.GetAsync(uri).Result;
            var lstCourriel = new List<string>();
            if (response.IsSuccessStatusCode)
            {
                lstCourriel = response.Content.ReadAsAsync<List<string>>().Result;
            }

            return lstCourriel;
        }

        /// <summary>
        /// Asks the service, through a GET, to record a notification for an activation-key request.
        /// The result reflects only whether the status code was 2xx; the response body is never
        /// read.
        /// </summary>
        public static bool InsererNotifPourDemandeCleActivation(string compagniefournisseur, string nomutilisateur, string courriel, string compagnie)
        {
            var client = BuildHttpClientRensatix(compagniefournisseur);
            var uri = client.BaseAddress + $"InsererNotifPourDemandeCleActivation?nomutilisateur=" + nomutilisateur + "&courriel=" + courriel + "&compagnie=" + compagnie;

            var response = client.GetAsync(uri).Result;
            if (response.IsSuccessStatusCode)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the NetSuite connection values from fixed strings and always returns true.
        /// isSandbox is always false, so every client built from these values targets the
        /// non-sandbox account.
        /// </summary>
        private static bool TryParseGrandeurCredentials(
            CatalogueFournisseur cf,
            out string accountId,
            out string consumerKey,
            out string consumerSecret,
            out string tokenId,
            out string tokenSecret,
            out bool isSandbox,
            out string customerNsId)
        {
            accountId = "YOUR_NETSUITE_ACCOUNT_ID";
            consumerKey = "YOUR_NETSUITE_CONSUMER_KEY";
            consumerSecret = "YOUR_NETSUITE_CONSUMER_SECRET";
            tokenId = "YOUR_NETSUITE_TOKEN_ID";
            tokenSecret = "YOUR_NETSUITE_TOKEN_SECRET";
            isSandbox = false;
            // The supplier's own customer number is used when cf is non-null and the number is not
            // blank. A null cf, an empty value or whitespace such as "  " falls back to the fixed
            // default id.
            customerNsId = (cf != null && !string.IsNullOrWhiteSpace(cf.NumeroClientFournisseur))
                ? cf.NumeroClientFournisseur
                : "3207";
            return true;
        }

        /// <summary>
        /// Shows contenu in a modal, read-only, monospaced window titled with titre. It has a
        /// button that copies the full text to the clipboard and then closes the window.
        /// </summary>
        private static void GrandeurDebugLog(string titre, string contenu)
        {
            // The form runs on its own thread, and ShowDialog gives that thread its own message
            // loop while it stays open.
            var t = new System.Threading.Thread(() =>
            {
                var frm = new System.Windows.Forms.Form
                {
                    Text = "DEBUG Fournisseur NetSuite - " + titre,
                    Width = 900,
                    Height = 600,
                    StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen
                };
                var txt = new System.Windows.Forms.TextBox
                {
                    Multiline = true,
                    ScrollBars = System.Windows.Forms.ScrollBars.Both,
                    ReadOnly = true,
                    WordWrap = false,
                    Text = contenu,
                    Dock = System.Windows.Forms.DockStyle.Fill,
                    Font = new System.Drawing.Font("Courier New", 9f)
                };
                var btn = new System.Windows.Forms.Button { Text = "Copier & Fermer", Dock = System.Windows.Forms.DockStyle.Bottom, Height = 32 };
                // Copies contenu itself, which is the same text the read-only box displays.
                btn.Click += (s, e) => { System.Windows.Forms.Clipboard.SetText(contenu); frm.Close(); };
                frm.Controls.Add(txt);
                frm.Controls.Add(btn);
                frm.ShowDialog(); // bloque uniquement le thread courant, pas le UI thread
            });
            // Windows Forms dialogs and Clipboard.SetText need a single-threaded apartment.
            // Without STA, the clipboard call would throw ThreadStateException.
            t.SetApartmentState(System.Threading.ApartmentState.STA);
            // A background thread lets an open debug window not keep the process alive at exit.
            t.IsBackground = true;
            t.Start();
            t.Join(); // attend que l'utilisateur ferme la fenêtre avant de continuer
        }

        /// <summary>
        /// Exécute une requête SuiteQL avec retry automatique sur 429 (Too Many Requests).
        /// Retourne le body de la réponse et true si succès, ou string vide et false si échec.
        /// </summary>
        private static string ExecuteSuiteQL(HttpClient client, string suiteqlUrl, string authHeader, string body, out bool success)
        {
            // success stays false unless the last response received is not a 429 and has a 2xx
            // status.
            success = false;
            int[] delays = new int[] { 1000, 2000, 4000 }; // backoff : 1s, 2s, 4s
            // Up to four attempts are made. After a 429, attempts 0, 1 and 2 sleep 1 s, 2 s and 4
            // s, for 7 s in total. A 429 on attempt 3 falls through and is returned with success
            // false.
            for (int attempt = 0; attempt <= delays.Length; attempt++)
            {
                // A new HttpRequestMessage is built per attempt because HttpClient refuses to send
                // the same message instance twice. The same authHeader is reused on every attempt.
                var req = new HttpRequestMessage(HttpMethod.Post, suiteqlUrl);
                req.Headers.TryAddWithoutValidation("Authorization", authHeader);
                req.Headers.TryAddWithoutValidation("Prefer", "transient");
                req.Content = new StringContent(body, Encoding.UTF8, "application/json");

                var resp = client.SendAsync(req).Result;
                // The body is read for every status, so on a non-429 failure the caller still gets
                // the error text, along with success false.
                var content = resp.Content.ReadAsStringAsync().Result;

                if (resp.StatusCode == (System.Net.HttpStatusCode)429 && attempt < delays.Length)
                {
                    System.Threading.Thread.Sleep(delays[attempt]);
                    continue; // retry
                }

                success = resp.IsSuccessStatusCode;
                return content;
            }
            return string.Empty;
        }

        /// <summary>
        /// Récupère les items : par mots-clés via SuiteQL, sinon via l'API REST inventoryItem.
        /// </summary>
        private static List<NetSuiteInventoryItem> GetNetSuiteInventoryItemStubs(
            string accountId, string consumerKey, string consumerSecret, string tokenId, string tokenSecret,
            bool isSandbox, string keywords, int limit, int offset, out bool hasMore,
            HttpClient sharedClient = null)
        {
            // Works in two modes. Non-blank keywords run a SuiteQL LIKE search whose rows already
            // carry itemId, name, description and UPC. Blank keywords list inventoryItem records
            // through REST, whose entries may hold only ids. limit and offset page both modes.
            // hasMore takes the server's flag only after a successful parse. A sharedClient passed
            // in is used and left open. Any exception is swallowed, and whatever items were added
            // before it are returned.
            hasMore = false;
            var items = new List<NetSuiteInventoryItem>();
            try
            {
                // ---- Mode mot-clé : SuiteQL avec LIKE (itemid + displayname)
                if (!string.IsNullOrWhiteSpace(keywords))
                {
                    // Doubling single quotes keeps the keyword inside the SQL string literal. For
                    // example, "d'or" becomes "d''or", then ToUpper gives "D''OR", which is
                    // matched against UPPER of both columns.
                    string searchEsc = keywords.Replace("'", "''");
                    // UPPER() sur tous les champs : garantit la casse indépendamment de la collation
                    // Colonnes sélectionnées : id, itemid, displayname, salesdescription, upccode
                    string sql = "SELECT id, itemid, displayname, salesdescription, upccode " +
                                 "FROM inventoryitem " +
                                 "WHERE (UPPER(itemid) LIKE '%" + searchEsc.ToUpper() + "%' " +
                                 "   OR UPPER(displayname) LIKE '%" + searchEsc.ToUpper() + "%') " +
                                 "AND isinactive = 'F' " +
                                 "ORDER BY itemid";
                    // limit and offset travel in the query string, not in the SuiteQL body. They
                    // go to the signer as a separate dictionary while the signed URL is the bare
                    // endpoint; urlQ is what is actually requested.
                    var paramsQ = new Dictionary<string, string> { { "limit", limit.ToString() }, { "offset", offset.ToString() } };
                    string suiteqlUrl = "https://" + accountId + ".suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                    string urlQ = suiteqlUrl + "?limit=" + limit + "&offset=" + offset;
                    string authHeaderQ = GenerateNetSuiteOAuthHeader("POST", suiteqlUrl, accountId, consumerKey, consumerSecret, tokenId, tokenSecret, paramsQ);
                    string bodyQ = Newtonsoft.Json.JsonConvert.SerializeObject(new { q = sql });

                    // Only a client built here is disposed in the finally block. A shared client
                    // stays usable for the caller.
                    bool disposeClientQ = (sharedClient == null);
                    var clientQ = sharedClient ?? BuildHttpClientGrandeurFlooring(accountId, isSandbox);
                    try
                    {
                        string contentQ = ExecuteSuiteQL(clientQ, urlQ, authHeaderQ, bodyQ, out bool okQ);
                        // On failure, hasMore stays false and the returned list is empty.
                        if (!okQ) return items;

                        var jobjQ = Newtonsoft.Json.JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(contentQ);
                        // A body that deserializes to null or has no items array returns the empty
                        // list with hasMore false.
                        if (jobjQ?.items == null) return items;

                        hasMore = jobjQ.hasMore;

                        // Les résultats SuiteQL sont des Dictionary<string,object>.
                        // On extrait les champs directement — pas de batch additionnel requis.
                        foreach (var row in jobjQ.items)
                        {
                            // Each row is a dictionary. A missing or blank id skips the row, while
                            // any other missing column just becomes null.
                            string id = row.TryGetValue("id", out var vId) ? vId?.ToString() : null;
                            if (string.IsNullOrWhiteSpace(id)) continue;

                            string itemId  = row.TryGetValue("itemid",        out var vItem) ? vItem?.ToString()  : null;
                            string dnQ     = row.TryGetValue("displayname",   out var vDn)   ? vDn?.ToString()    : null;
                            string descQ   = row.TryGetValue("salesdescription", out var vDesc) ? vDesc?.ToString() : null;
                            string upcQ    = row.TryGetValue("upccode",       out var vUpc)  ? vUpc?.ToString()    : null;

                            items.Add(new NetSuiteInventoryItem
                            {
                                id               = id,
                                itemId           = itemId,
                                displayName      = dnQ,
                                salesDescription = descQ,
                                upcCode          = upcQ
                            });
                        }
                    }
                    finally { if (disposeClientQ) clientQ.Dispose(); }
                    return items;
                }

                // REST mode is used when keywords are blank.
                bool disposeClient = (sharedClient == null);
                var client = sharedClient ?? BuildHttpClientGrandeurFlooring(accountId, isSandbox);
                try
                {
                    var uri = client.BaseAddress + "inventoryItem";
                    var queryParams = new Dictionary<string, string>
                    {
                        { "limit",  limit.ToString()  },
                        { "offset", offset.ToString() }
                    };
                    string url = $"{uri}?limit={limit}&offset={offset}";
                    // The signature covers the bare inventoryItem URL plus limit and offset,
                    // matching the query string sent on the next request.
                    string authHeader = GenerateNetSuiteOAuthHeader("GET", uri.ToString(), accountId, consumerKey, consumerSecret, tokenId, tokenSecret, queryParams);

                    var req = new HttpRequestMessage(HttpMethod.Get, url);
                    req.Headers.TryAddWithoutValidation("Authorization", authHeader);

                    var resp = client.SendAsync(req).Result;
                    if (!resp.IsSuccessStatusCode) return items;

                    var contentStr = resp.Content.ReadAsStringAsync().Result;
                    var apiRes = JsonConvert.DeserializeObject<NetSuiteInventoryItemListResponse>(contentStr);
                    if (apiRes == null) return items;

                    hasMore = apiRes.hasMore;
                    // Entries are added exactly as deserialized. This path does not look up
                    // details for id-only entries.
                    if (apiRes.items != null)
                        items.AddRange(apiRes.items);
                }
                finally { if (disposeClient) client.Dispose(); }
            }
            catch { }
            return items;
        }

        /// <summary>
        /// Recherche les items NetSuite via l'API REST (q= si des mots-clés sont fournis).
        /// Pas de recherche SKU/ID exacte.
        /// </summary>
        private static List<NetSuiteInventoryItem> GetNetSuiteInventoryItems(
            string accountId, string consumerKey, string consumerSecret, string tokenId, string tokenSecret,
            bool isSandbox, string keywords, int limit, int offset, out bool hasMore, bool showDebug = false,
            HttpClient sharedClient = null)
        {
            // Lists inventoryItem records through REST, adding q=keywords when keywords are not
            // blank. It returns full records, either taken inline or looked up for id-only stubs.
            // hasMore is false on any failure. Exceptions are swallowed, and the items gathered so
            // far are returned.
            hasMore = false;
            var items = new List<NetSuiteInventoryItem>();

            try
            {
                bool disposeClient = (sharedClient == null);
                var client = sharedClient ?? BuildHttpClientGrandeurFlooring(accountId, isSandbox);
                try
                {
                    // The sent URL carries q escaped with Uri.EscapeDataString, while the signing
                    // dictionary gets the same keys with q unescaped. The signed URL is the bare
                    // inventoryItem address.
                    string url = client.BaseAddress + $"inventoryItem?limit={limit}&offset={offset}";
                    if (!string.IsNullOrWhiteSpace(keywords))
                        url += $"&q={Uri.EscapeDataString(keywords)}";

                    var uri = client.BaseAddress + "inventoryItem";
                    var queryParams = new Dictionary<string, string>
                    {
                        { "limit",  limit.ToString()  },
                        { "offset", offset.ToString() }
                    };
                    if (!string.IsNullOrWhiteSpace(keywords))
                        queryParams["q"] = keywords;

                    string authHeader = GenerateNetSuiteOAuthHeader("GET", uri, accountId, consumerKey, consumerSecret, tokenId, tokenSecret, queryParams);

                    var request = new HttpRequestMessage(HttpMethod.Get, url);
                    request.Headers.TryAddWithoutValidation("Authorization", authHeader);

                    var response = client.SendAsync(request).Result;
                    // A non-2xx status returns an empty list with hasMore false.
                    if (!response.IsSuccessStatusCode) return items;

                    var contentStr = response.Content.ReadAsStringAsync().Result;
                    var apiRes = JsonConvert.DeserializeObject<NetSuiteInventoryItemListResponse>(contentStr);
                    if (apiRes == null) return items;

                    hasMore = apiRes.hasMore;
                    if (apiRes.items == null || apiRes.items.Count == 0) return items;

                    var first = apiRes.items[0];
                    // Only the first entry decides the mode. If it has an itemId or displayName,
                    // the whole page is taken as full records; otherwise every entry is treated as
                    // a stub.
                    bool isFullDetail = !string.IsNullOrWhiteSpace(first.itemId) || !string.IsNullOrWhiteSpace(first.displayName);

                    if (isFullDetail)
                    {
                        // Réponse inline complète
                        items.AddRange(apiRes.items);
                    }
                    else
                    {
                        // Stubs with blank ids are dropped, and details come from one SuiteQL
                        // batch that builds its own client rather than using the shared one.
                        // Results keep the REST order, and a stub missing from the map is left
                        // out. For example, stubs 10, 11 and a blank id give ids [10, 11]; if only
                        // 10 comes back, one item is returned while hasMore still describes the
                        // whole page.
                        var ids = apiRes.items.Where(s => !string.IsNullOrWhiteSpace(s.id)).Select(s => s.id).ToList();
                        var detailsMap = GetNetSuiteItemsDetailsBatch(accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, ids);
                        foreach (var stub in apiRes.items)
                        {
                            if (!string.IsNullOrWhiteSpace(stub.id) && detailsMap.TryGetValue(stub.id, out var det))
                                items.Add(det);
                        }
                    }
                }
                finally { if (disposeClient) client.Dispose(); }
            }
            catch { }

            return items;
        }

        private static NetSuiteInventoryItem GetNetSuiteInventoryItemBySku(
            string accountId, string consumerKey, string consumerSecret,
            string tokenId, string tokenSecret, bool isSandbox, string sku)
        {
            // Looks up one inventory item by exact itemid via SuiteQL, then adds its sale price
            // from GetNetSuiteMsrpBatch. It returns null on a failed request, no matching row, a
            // blank id, or any exception, including a null sku.
            try
            {
                string suiteqlUrl = $"https://{accountId}.suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                string escapedSku = sku.Replace("'", "''");
                string sql = "SELECT id, itemid, displayname, salesdescription, cost, averagecost, lastpurchaseprice, upccode, isinactive, weight, parent FROM inventoryitem WHERE itemid = '" + escapedSku + "'";

                // This method always builds and disposes its own client.
                using (var client = BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    // No query parameters are signed, since this SuiteQL URL carries none.
                    string authHeader = GenerateNetSuiteOAuthHeader("POST", suiteqlUrl, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                    string body = Newtonsoft.Json.JsonConvert.SerializeObject(new { q = sql });
                    string content = ExecuteSuiteQL(client, suiteqlUrl, authHeader, body, out bool ok);
                    if (!ok) return null;

                    var res = Newtonsoft.Json.JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(content);
                    if (res?.items == null || res.items.Count == 0) return null;

                    // Only the first row is used if several items share the same itemid.
                    var row = res.items[0];
                    string idStr = row.TryGetValue("id", out var vId) ? vId?.ToString() : null;
                    if (string.IsNullOrWhiteSpace(idStr)) return null;

                    var ret = new NetSuiteInventoryItem { id = idStr };
                    if (row.TryGetValue("itemid",            out var v)) ret.itemId           = v?.ToString();
                    if (row.TryGetValue("displayname",        out v)) ret.displayName      = v?.ToString();
                    if (row.TryGetValue("salesdescription",   out v)) ret.salesDescription = v?.ToString();
                    // Numbers are parsed with the invariant culture, so "12.50" gives 12.5 even
                    // under a French culture that uses a comma as the decimal separator. A null or
                    // unparsable value leaves the field at its default.
                    if (row.TryGetValue("cost",               out v) && v != null && double.TryParse(v.ToString(), NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var c)) ret.cost = c;
                    if (row.TryGetValue("averagecost",        out v) && v != null && double.TryParse(v.ToString(), NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var ac)) ret.averageCost = ac;
                    if (row.TryGetValue("lastpurchaseprice",  out v) && v != null && double.TryParse(v.ToString(), NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var lp)) ret.lastPurchasePrice = lp;
                    if (row.TryGetValue("upccode",            out v)) ret.upcCode          = v?.ToString();
                    // isinactive is true for "T" or "true" in any case. "F" or any other text
                    // gives false.
                    if (row.TryGetValue("isinactive",         out v) && v != null) ret.isInactive = v.ToString().Equals("T", StringComparison.OrdinalIgnoreCase) || v.ToString().Equals("true", StringComparison.OrdinalIgnoreCase);

                    // Prix de vente via le batch MSRP
                    var msrpForSku = GetNetSuiteMsrpBatch(accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, new[] { idStr });
                    // basePrice is set only when the id is in the returned map with a value above
                    // zero; zero or a missing id leaves it at its default. The decimal is cast to
                    // double.
                    if (msrpForSku.TryGetValue(idStr, out decimal msrpSku) && msrpSku > 0m)
                        ret.basePrice = (double)msrpSku;
                    return ret;
                }
            }
            catch { return null; }
        }


        private static NetSuiteInventoryItem GetNetSuiteInventoryItemById(
            string accountId, string consumerKey, string consumerSecret, string tokenId, string tokenSecret,
            bool isSandbox, string nsId, HttpClient existingClient = null)
        {
            // Fetches one record by NetSuite id through REST GET inventoryItem/{id}, with the id
            // URL-escaped. It returns null on a non-2xx status or any exception, including one
            // from a null nsId. A caller's existingClient is reused and not disposed.
            try
            {
                bool disposeClient = (existingClient == null);
                var client = existingClient ?? BuildHttpClientGrandeurFlooring(accountId, isSandbox);
                try
                {
                    var uri = client.BaseAddress + "inventoryItem/" + Uri.EscapeDataString(nsId);
                    string authHeader = GenerateNetSuiteOAuthHeader("GET", uri.ToString(), accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                    var request = new HttpRequestMessage(HttpMethod.Get, uri);
                    request.Headers.TryAddWithoutValidation("Authorization", authHeader);
                    var response = client.SendAsync(request).Result;
                    if (!response.IsSuccessStatusCode) return null;

                    var content = response.Content.ReadAsStringAsync().Result;
                    // The whole JSON body is mapped onto NetSuiteInventoryItem, and fields absent
                    // from the JSON stay at their defaults.
                    return JsonConvert.DeserializeObject<NetSuiteInventoryItem>(content);
                }
                finally { if (disposeClient) client.Dispose(); }
            }
            catch { return null; }
        }

        /// <summary>
        /// Charge les détails complets pour une liste d'IDs NetSuite via SuiteQL.
        /// SELECT via SuiteQL les champs demandés incluant prix, dimensions, code UPC et relation parent.
        /// </summary>
        private static Dictionary<string, NetSuiteInventoryItem> GetNetSuiteItemsDetailsBatch(
            string accountId, string consumerKey, string consumerSecret, string tokenId, string tokenSecret,
            bool isSandbox, IList<string> nsIds)
        {
            // The map is keyed by NetSuite id with a case-insensitive comparer. A later row with
            // the same id overwrites an earlier one.
            var map = new Dictionary<string, NetSuiteInventoryItem>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // Null or empty input returns the empty map without sending any request.
                if (nsIds == null || nsIds.Count == 0) return map;

                // Only ids made entirely of digits enter the IN list, so nothing but numbers
                // reaches the SQL text. For example, ["12", "A7", null, "305"] gives "12, 305".
                string inClause = string.Join(", ", nsIds.Where(id => !string.IsNullOrEmpty(id) && id.All(char.IsDigit)));
                // Champs SuiteQL sur inventoryitem : id, itemid, displayname, salesdescription,
                // cost, averagecost, lastpurchaseprice, upccode, isinactive, weight, length, width, height, parent.
                string sqlFull = "SELECT id, itemid, displayname, salesdescription, cost, averagecost, lastpurchaseprice, " +
                                 "upccode, isinactive, weight, length, width, height, parent, " +
                                 "custitem_collection, custitem_style, custitem_color " +
                                 "FROM inventoryitem WHERE id IN (" + inClause + ")";
                // Fallback si les 3 champs custitem n'existent pas dans ce compte (le POST est rejeté → on
                // retente sans eux).
                string sqlFallback = "SELECT id, itemid, displayname, salesdescription, cost, averagecost, lastpurchaseprice, " +
                                     "upccode, isinactive, weight, length, width, height, parent " +
                                     "FROM inventoryitem WHERE id IN (" + inClause + ")";

                string sql = sqlFull;

                string suiteqlUrl = "https://" + accountId + ".suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                using (var client = BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    string authHeader = GenerateNetSuiteOAuthHeader("POST", suiteqlUrl, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                    string body = Newtonsoft.Json.JsonConvert.SerializeObject(new { q = sql });
                    string content = ExecuteSuiteQL(client, suiteqlUrl, authHeader, body, out bool ok);
                    // Any failure of the first query, not only one caused by missing columns,
                    // triggers a single retry with sqlFallback and a freshly generated header.
                    if (!ok && System.Object.ReferenceEquals(sql, sqlFull))
                    {
                        // Retente avec le SQL allégé sans les custitem (compte sans ces champs).
                        sql = sqlFallback;
                        body = Newtonsoft.Json.JsonConvert.SerializeObject(new { q = sql });
                        authHeader = GenerateNetSuiteOAuthHeader("POST", suiteqlUrl, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                        content = ExecuteSuiteQL(client, suiteqlUrl, authHeader, body, out ok);
                    }
                    // If the fallback also fails, the empty map is returned.
                    if (!ok) return map;

                    var res = Newtonsoft.Json.JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(content);
                    if (res?.items == null) return map;

                    // Each column is copied only when it is present and non-null. With the
                    // fallback query, the three custitem fields therefore stay unset.
                    foreach (var row in res.items)
                    {
                        string id = row.TryGetValue("id", out var vId) ? vId?.ToString() : null;
                        if (string.IsNullOrWhiteSpace(id)) continue;
                        
                        var det = new NetSuiteInventoryItem { id = id };
                        if (row.TryGetValue("itemid", out var v) && v != null) det.itemId = v.ToString();
                        if (row.TryGetValue("displayname", out v) && v != null) det.displayName = v.ToString();
                        if (row.TryGetValue("salesdescription", out v) && v != null) det.salesDescription = v.ToString();
                        if (row.TryGetValue("cost", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var c)) det.cost = c;
                        if (row.TryGetValue("averagecost", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var ac)) det.averageCost = ac;
                        if (row.TryGetValue("lastpurchaseprice", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var lp)) det.lastPurchasePrice = lp;
                        if (row.TryGetValue("baseprice", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var bp)) det.basePrice = bp;
                        if (row.TryGetValue("upccode", out v) && v != null) det.upcCode = v.ToString();
                        if (row.TryGetValue("isinactive", out v) && v != null) det.isInactive = v.ToString().Equals("T", StringComparison.OrdinalIgnoreCase) || v.ToString().Equals("true", StringComparison.OrdinalIgnoreCase);
                        if (row.TryGetValue("weight", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var wg)) det.weight = wg;
                        if (row.TryGetValue("length", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var len)) det.length = len;
                        if (row.TryGetValue("width", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var wd)) det.width = wd;
                        if (row.TryGetValue("height", out v) && v != null && double.TryParse(v.ToString(), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var ht)) det.height = ht;
                        
                        // parent holds only the id. GetNetSuiteParentNamesBatch can turn such ids
                        // into parent itemids.
                        if (row.TryGetValue("parent", out v) && v != null) det.parent = new NetSuiteNsRef { id = v.ToString() };
                        
                        // Champs personnalisés
                        if (row.TryGetValue("custitem_collection", out v) && v != null) det.custitem_collection = v.ToString();
                        if (row.TryGetValue("custitem_style", out v) && v != null) det.custitem_style = v.ToString();
                        if (row.TryGetValue("custitem_color", out v) && v != null) det.custitem_color = v.ToString();
                        
                        map[id] = det;
                    }
                }
            }
            catch { }
            return map;
        }

        /// <summary>
        /// Résout les noms item (itemid) des items parents via SuiteQL (item).
        /// Retour : ID Parent (string) -> itemid Parent.
        /// </summary>
        private static Dictionary<string, string> GetNetSuiteParentNamesBatch(
            string accountId, string consumerKey, string consumerSecret, string tokenId, string tokenSecret,
            bool isSandbox, IEnumerable<string> parentIds)
        {
            // Maps each parent id to its itemid, read from the item table. Null input or any
            // exception yields an empty map.
            var map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // Blank and non-numeric ids are dropped and duplicates removed before the IN list
                // is built. For example, ["88", "88", " 9"] gives "88", because the space in " 9"
                // is not a digit. A null parentIds throws here and is caught.
                var distinct = parentIds.Where(id => !string.IsNullOrWhiteSpace(id) && id.All(char.IsDigit)).Distinct().ToList();
                // No query is sent when no ids are left.
                if (distinct.Count == 0) return map;

                string inClause = string.Join(", ", distinct);
                string sql = "SELECT id, itemid FROM item WHERE id IN (" + inClause + ")";

                string suiteqlUrl = "https://" + accountId + ".suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                using (var client = BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    string authHeader = GenerateNetSuiteOAuthHeader("POST", suiteqlUrl, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                    string body = Newtonsoft.Json.JsonConvert.SerializeObject(new { q = sql });
                    string content = ExecuteSuiteQL(client, suiteqlUrl, authHeader, body, out bool ok);
                    if (!ok) return map;

                    var res = Newtonsoft.Json.JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(content);
                    if (res?.items == null) return map;

                    foreach (var row in res.items)
                    {
                        string id = row.TryGetValue("id", out var vId) ? vId?.ToString() : null;
                        string itemId = row.TryGetValue("itemid", out var vItemId) ? vItemId?.ToString() : null;
                        // Rows missing either value are skipped, so callers must handle parent ids
                        // that are absent from the map.
                        if (!string.IsNullOrWhiteSpace(id) && !string.IsNullOrWhiteSpace(itemId))
                        {
                            map[id] = itemId;
                        }
                    }
                }
            }
            catch { }
            return map;
        }
    }
}
