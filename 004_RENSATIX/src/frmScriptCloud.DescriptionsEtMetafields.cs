/*
 * Maintenance scripts for the cloud script form. They sync product data between two online stores
 * (velvavan and fenlanex) and the local database, and they rebuild stored branch, printer and
 * template data. The two description methods page through every product of one store, match each
 * product to a local product number through a variant SKU, and copy its HTML body into the French
 * or English detail of that product's online parameters. The metafield method reads each paired
 * product on both stores and writes, on each side, a URL to the other store's product page. Three
 * button handlers turn branch logo files, per-user default printers and report templates into
 * database rows, reporting progress through SetMax, SetProgress and SetQuantite.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using Newtonsoft.Json.Linq;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        /// <summary>
        /// Links the two stores' copies of the same product. For each selected stock row, it reads
        /// the product on both stores and builds each store's public product URL from its handle.
        /// It then gives each store an alternate_language_url metafield of type url that points at
        /// the other store's page. Store one is velvavan, reached through ShopifyID; store two is
        /// fenlanex, reached through ShopifyId2.
        /// </summary>
        private void UpdateMetafieldAlternateLanguageURL()
        {
            VerifierFichierLog("Metafield alternate language url");

            // The sync object is built from the connection string and client id; it supplies the
            // online parameters and builds both store HTTP clients.
            ShopifySync.Synchronisation s = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametreS = s.GetParametreEnLigne();

            // Every product is read on both stores, so both store URLs must be set; if either is
            // blank, the script stops before any request or progress update.
            if (string.IsNullOrWhiteSpace(parametreS.Url) || string.IsNullOrWhiteSpace(parametreS.UrlBoutique2))
                return;

            ShopifySync.Synchronisation.Boutique boutique1 = ShopifySync.Synchronisation.Boutique.velvavan;
            ShopifySync.Synchronisation.Boutique boutique2 = ShopifySync.Synchronisation.Boutique.fenlanex;

            // One client per store, both reused for every request in the loop and disposed once
            // the loop ends.
            var httpClientSGAgent = s.BuildHttpClient(parametreS, boutique1);
            var httpClientMWAgent = s.BuildHttpClient(parametreS, boutique2);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject rootEachItem = null;

            var gesProduits = new List<ShopifySync.Poco.Product>();
            var variantsGes = new List<ShopifySync.Poco.Product>();

            // Only rows carrying an id on both stores can be paired, so the others are dropped
            // before the progress maximum is set.
            var lstStockGes = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetLstParametreEnLignePourLog();
            lstStockGes = lstStockGes.FindAll(st => st.ShopifyID.HasValue && st.ShopifyId2.HasValue);

            int i = 0;
            SetMax(lstStockGes.Count);

            foreach (var v in lstStockGes)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstStockGes.Count.ToString());

                // Restricts the run to a fixed set of store-one product ids; other paired rows
                // still advance the progress counter but send no request.
                if (!(v.ShopifyID.Value == 7001456935105 || v.ShopifyID.Value == 7010716123329 || v.ShopifyID.Value == 7001444876481
                    || v.ShopifyID.Value == 7001438257345 || v.ShopifyID.Value == 7001464504513 || v.ShopifyID.Value == 7001430098113
                    || v.ShopifyID.Value == 7001405980865 || v.ShopifyID.Value == 7001466437825 || v.ShopifyID.Value == 7001471811777
                    || v.ShopifyID.Value == 7001469485249 || v.ShopifyID.Value == 6998495199425 || v.ShopifyID.Value == 6998494216385
                    || v.ShopifyID.Value == 6998493757633 || v.ShopifyID.Value == 6998492283073 || v.ShopifyID.Value == 6998493364417 
                    || v.ShopifyID.Value == 6998494871745 || v.ShopifyID.Value == 6998491005121 || v.ShopifyID.Value == 6998491758785
                    || v.ShopifyID.Value == 6996926824641 || v.ShopifyID.Value == 6997880471745 || v.ShopifyID.Value == 6997939716289
                    || v.ShopifyID.Value == 6998423175361 || v.ShopifyID.Value == 6997934768321 || v.ShopifyID.Value == 6997858287809
                    || v.ShopifyID.Value == 6997785346241 || v.ShopifyID.Value == 6989904478401 || v.ShopifyID.Value == 6989090554049 
                    || v.ShopifyID.Value == 6989034291393 || v.ShopifyID.Value == 7010084389057))
                    continue;

                // Any exception while reading either product or its metafields is caught by the
                // outer catch, logged, and the loop moves on to the next row.
                try
                {
                    response = HttpClientGetAsync(httpClientSGAgent, "products/" + v.ShopifyID.ToString() + ".json");
                    // The body is read into the shared Rootobject wrapper and only its product
                    // member is kept; .Result blocks until the body has been read.
                    var produitBoutique1 = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result.product;

                    response = HttpClientGetAsync(httpClientMWAgent, "products/" + v.ShopifyId2.ToString() + ".json");
                    var produitBoutique2 = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result.product;

                    // Both products are needed, because each side's metafield value is built from
                    // the other side's handle.
                    if (produitBoutique1 != null && produitBoutique2 != null)
                    {
                        // Store one's page URL, which is written into store two's metafield
                        // further down.
                        string urlwinin = "https://www.velvavan.com/products/" + produitBoutique1.handle;
                        // Store two's page URL, which is written into store one's metafield.
                        string urlge = "https://www.fenlanex.com/products/" + produitBoutique2.handle;

                        // Store one's product metafields are read to find out whether
                        // alternate_language_url already exists there.
                        response = HttpClientGetAsync(httpClientSGAgent, "products/" + produitBoutique1.id.ToString() + "/metafields.json");
                        rootEachItem = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                        if (rootEachItem != null)
                        {
                            // Starts an empty JSON array that will receive a single metafield
                            // entry.
                            var jsonMetaFields = JArray.FromObject(new ShopifySync.Poco.Metafield[] { });

                            // The match is on key only, so a metafield with this key in any
                            // namespace counts as existing; the first match wins.
                            var urlmeta = rootEachItem.metafields.ToList().Find(m => m.key == "alternate_language_url");
                            if (urlmeta != null)
                            {
                                jsonMetaFields.Add(JToken.FromObject(new
                                {
                                    id = urlmeta.id,
                                    value = urlge,
                                    type = "url",
                                }));
                            }
                            else
                            {
                                // New metafield entry with namespace, key, value and type,
                                // serialized under the anonymous object's property names.
                                jsonMetaFields.Add(JToken.FromObject(new
                                {
                                    namespace_prop = "global",
                                    key = "alternate_language_url",
                                    value = urlge,
                                    type = "url"
                                }));

                                // Wraps the array as {"product":{"metafields":[...]}} and sends it
                                // as a PUT on the product resource itself.
                                JObject json = JObject.FromObject(new { product = new { } });
                                json.Value<JObject>("product").Add("metafields", JToken.FromObject(jsonMetaFields));

                                // A failing PUT is caught here and logged with store one's product
                                // id, so the store two update below still runs.
                                try
                                {
                                    response = HttpClientPutAsJsonAsync(httpClientSGAgent, "products/" + produitBoutique1.id.ToString() + ".json", json);
                                }
                                catch (Exception r)
                                {
                                    WriteToLog(produitBoutique1.id.ToString() + Environment.NewLine + r.Message + Environment.NewLine + r.StackTrace);
                                }
                            }
                        }

                        // Same steps mirrored for store two, whose metafield receives store one's
                        // URL.
                        response = HttpClientGetAsync(httpClientMWAgent, "products/" + produitBoutique2.id.ToString() + "/metafields.json");
                        rootEachItem = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                        if (rootEachItem != null)
                        {
                            var jsonMetaFields = JArray.FromObject(new ShopifySync.Poco.Metafield[] { });

                            var urlmeta = rootEachItem.metafields.ToList().Find(m => m.key == "alternate_language_url");
                            if (urlmeta != null)
                            {
                                jsonMetaFields.Add(JToken.FromObject(new
                                {
                                    id = urlmeta.id,
                                    value = urlwinin,
                                    type = "url",
                                }));
                            }
                            else
                            {
                                jsonMetaFields.Add(JToken.FromObject(new
                                {
                                    namespace_prop = "global",
                                    key = "alternate_language_url",
                                    value = urlwinin,
                                    type = "url"
                                }));

                                JObject json = JObject.FromObject(new { product = new { } });
                                json.Value<JObject>("product").Add("metafields", JToken.FromObject(jsonMetaFields));

                                try
                                {
                                    response = HttpClientPutAsJsonAsync(httpClientMWAgent, "products/" + produitBoutique2.id.ToString() + ".json", json);
                                }
                                catch (Exception r)
                                {
                                    // Logged with store two's product id; the loop then continues
                                    // with the next row.
                                    WriteToLog(produitBoutique2.id.ToString() + Environment.NewLine + r.Message + Environment.NewLine + r.StackTrace);
                                }
                            }
                        }
                    }

                }
                catch (Exception l)
                {
                    // The log entry carries ShopifyID even when the failure came from the store
                    // two side.
                    WriteToLog(v.ShopifyID.ToString() + Environment.NewLine + l.Message + Environment.NewLine + l.StackTrace);
                }
            }
            // Both store clients are released once every row has been processed.
            httpClientSGAgent.Dispose();
            httpClientMWAgent.Dispose();
        }

        /// <summary>
        /// Copies the HTML description of every velvavan product into DetailFr of the matching
        /// local product's online parameters. Products are matched through the variant returned by
        /// GetPremierVariantAvecSkuProduit. A multi-variant product is looked up under its master
        /// number. Unlike the metafield script, this method does not check the store URLs first.
        /// </summary>
        private void UpdateDescriptionHtmlShopifyFrancais()
        {
            ShopifySync.Synchronisation s = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametreS = s.GetParametreEnLigne();

            ShopifySync.Synchronisation.Boutique boutique1 = ShopifySync.Synchronisation.Boutique.velvavan;

            var httpClientSGAgent = s.BuildHttpClient(parametreS, boutique1);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject rootEachItem = null;
            ShopifySync.Synchronisation.Rootobject rootCollect = null;

            var gesProduits = new List<ShopifySync.Poco.Product>();
            var collectsGes = new List<ShopifySync.Poco.Product.Collect>();
            var collectionsGes = new List<ShopifySync.Poco.Collection>();

            // Status text shown while the product pages are downloaded.
            SetQuantite("Collecte de produits en cours...");

            // Paging starts at the largest page size, 250; each following page address is taken
            // from the response's link header.
            string nextLink = "products.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClientSGAgent, nextLink);
                rootEachItem = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                gesProduits.AddRange(rootEachItem.products);

                // A page holding fewer than 250 items is treated as the last one, so the header is
                // read only after a full page. For example, 600 products come back in pages of
                // 250, 250 and 100, and the loop stops after the third request.
                if (rootEachItem.products.Length < 250)
                {
                    break;
                }

                IEnumerable<string> values;
                // HttpHeaders.GetValues throws when the header is absent, so a full page without a
                // link header ends the method with an exception.
                values = response.Headers.GetValues("link");
                // The header holds comma-separated parts such as <url>; rel="next". The part
                // tagged rel="next" is kept, or an empty string if there is none.
                var link = values.First().Split(',').Select(x => x.Trim()).FirstOrDefault(x => x.IndexOf("rel=\"next\"") >= 0) ?? string.Empty;
                // Removing the client's base address and the angle brackets turns the absolute URL
                // into a path relative to the client. The trailing rel="next" text stays in the
                // string, and the loop condition looks for "next" in it, so an empty link ends the
                // loop.
                nextLink = link.Replace(httpClientSGAgent.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (nextLink.IndexOf("next") >= 0);

            SetQuantite("Collecte de Collections...");

            // Same paging pattern applied to the collects endpoint, reusing the same client.
            nextLink = "collects.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClientSGAgent, nextLink);
                rootCollect = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                collectsGes.AddRange(rootCollect.collects);

                if (rootCollect.collects.Length < 250)
                {
                    break;
                }

                IEnumerable<string> values;
                values = response.Headers.GetValues("link");
                var link = values.First().Split(',').Select(x => x.Trim()).FirstOrDefault(x => x.IndexOf("rel=\"next\"") >= 0) ?? string.Empty;
                nextLink = link.Replace(httpClientSGAgent.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            } while (nextLink.IndexOf("next") >= 0);

            var lstCategorieRensatix = s.GetLstToutesCategorieRensatix(new List<int>());
            var lstUMRensatix = s.GetLstUMRensatix();

            var lstCategories = new List<int>();

            if (gesProduits.Count > 0)
            {
                // The GraphQL query asks for the shop's locales; the primary one gives the store's
                // language code.
                var query = "{ shopLocales { locale name primary published } }";

                var httpClientSGAgentGraphQL = s.BuildHttpClientGraphQL(parametreS, boutique1);
                response = s.GraphClientSendAsync(httpClientSGAgentGraphQL, query);
                ShopifySync.Synchronisation.RootObjectGraphQL payloadreponsegraphql = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                ShopifySync.Poco.Shoplocale locale = null;
                string local = "fr";
                // When the GraphQL payload has no data, the language comes from LangueBoutique
                // instead. Either French variant (francaismanitoba or francaisQuebec) gives "fr",
                // and any other value gives "en".
                if (payloadreponsegraphql.data != null)
                {
                    locale = payloadreponsegraphql.data.shopLocales.ToList().Find(l => l.primary == true);
                    local = locale.locale;
                }
                else
                {
                    if(parametreS.LangueBoutique == ShopifySync.Poco.Parametre.Langue.francaismanitoba || parametreS.LangueBoutique == ShopifySync.Poco.Parametre.Langue.francaisQuebec) 
                        local = "fr";
                    else
                        local = "en";
                }

                int i = 0;
                SetMax(gesProduits.Count);

                // All local products are loaded once and then searched in memory for each store
                // product.
                var lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                int counterproduit = 1;

                foreach (var v in gesProduits)
                {
                    i++;
                    SetProgress(i);

                    SetQuantite(i.ToString() + " / " + gesProduits.Count.ToString());

                    ShopifySync.Poco.Product.Variant pv = GetPremierVariantAvecSkuProduit(v);

                    // A store product without such a variant cannot be matched and is skipped.
                    if (pv == null)
                        continue;

                    Stock stock = null;
                    Produit produit = null;
                    var codeproduit = pv.sku;
                    // A variant titled other than "Default Title" makes the lookup use the master
                    // number: the SKU plus " MASTER", shortened to at most 40 characters. A
                    // 36-character SKU gives 43 characters with " MASTER", so " MS" is used
                    // instead (39). A 38-character SKU still gives 41 with " MS", so it is cut to
                    // 37 characters plus " MS" (40).
                    if (pv.title != "Default Title")
                    {
                        codeproduit += " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = pv.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = pv.sku.Substring(0, 37) + " MS";
                    }

                    bool trouveProduitParCodeBarreParId = true;
                    // Case-insensitive comparison by upper-casing both sides; the first local
                    // product with that number is used.
                    produit = lstProduits.Find(p => p.numero.ToUpper() == codeproduit.ToUpper());

                    if (produit == null)
                        continue;

                    // Online parameter record of the local product; a product without one is
                    // skipped.
                    var metaProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produit.id, null, null);

                    if (metaProduit == null)
                        continue;

                    string en_title = string.Empty, en_handle = string.Empty, en_body_html = string.Empty, en_meta_title = string.Empty, en_meta_description = string.Empty, en_product_type = string.Empty, fr_product_type = string.Empty;
                    string id_umvente = string.Empty;

                    if (metaProduit != null)
                    {
                        // The store's HTML body replaces DetailFr only when it is not blank.
                        // Update runs in either case, so a blank body rewrites the record with its
                        // French detail unchanged.
                        en_body_html = v.body_html;
                        if (!string.IsNullOrWhiteSpace(en_body_html))
                            metaProduit.DetailFr = en_body_html;
                        metaProduit.Update();
                    }
                }
            }

            httpClientSGAgent.Dispose();
        }

        /// <summary>
        /// Mirror of the French method for the fenlanex store. Its product bodies go into DetailAn,
        /// with the same paging, SKU matching and master-number rule.
        /// </summary>
        private void UpdateDescriptionHtmlShopifyAnglais()
        {
            ShopifySync.Synchronisation s = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametreS = s.GetParametreEnLigne();

            // The variable is named boutique1 but holds fenlanex, so every REST and GraphQL
            // request here goes to the second store.
            ShopifySync.Synchronisation.Boutique boutique1 = ShopifySync.Synchronisation.Boutique.fenlanex;

            var httpClientSGAgent = s.BuildHttpClient(parametreS, boutique1);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject rootEachItem = null;
            ShopifySync.Synchronisation.Rootobject rootCollect = null;

            var gesProduits = new List<ShopifySync.Poco.Product>();
            var collectsGes = new List<ShopifySync.Poco.Product.Collect>();
            var collectionsGes = new List<ShopifySync.Poco.Collection>();

            SetQuantite("Collecte de produits en cours...");

            string nextLink = "products.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClientSGAgent, nextLink);
                rootEachItem = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                gesProduits.AddRange(rootEachItem.products);

                if (rootEachItem.products.Length < 250)
                {
                    break;
                }

                IEnumerable<string> values;
                values = response.Headers.GetValues("link");
                var link = values.First().Split(',').Select(x => x.Trim()).FirstOrDefault(x => x.IndexOf("rel=\"next\"") >= 0) ?? string.Empty;
                nextLink = link.Replace(httpClientSGAgent.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (nextLink.IndexOf("next") >= 0);

            SetQuantite("Collecte de Collections...");

            nextLink = "collects.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClientSGAgent, nextLink);
                rootCollect = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                collectsGes.AddRange(rootCollect.collects);

                if (rootCollect.collects.Length < 250)
                {
                    break;
                }

                IEnumerable<string> values;
                values = response.Headers.GetValues("link");
                var link = values.First().Split(',').Select(x => x.Trim()).FirstOrDefault(x => x.IndexOf("rel=\"next\"") >= 0) ?? string.Empty;
                nextLink = link.Replace(httpClientSGAgent.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            } while (nextLink.IndexOf("next") >= 0);

            var lstCategorieRensatix = s.GetLstToutesCategorieRensatix(new List<int>());
            var lstUMRensatix = s.GetLstUMRensatix();

            var lstCategories = new List<int>();

            if (gesProduits.Count > 0)
            {
                var query = "{ shopLocales { locale name primary published } }";

                var httpClientSGAgentGraphQL = s.BuildHttpClientGraphQL(parametreS, boutique1);
                response = s.GraphClientSendAsync(httpClientSGAgentGraphQL, query);
                ShopifySync.Synchronisation.RootObjectGraphQL payloadreponsegraphql = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                ShopifySync.Poco.Shoplocale locale = null;
                string local = "fr";
                if (payloadreponsegraphql.data != null)
                {
                    locale = payloadreponsegraphql.data.shopLocales.ToList().Find(l => l.primary == true);
                    local = locale.locale;
                }
                else
                {
                    // The fallback here reads LangueBoutique2: only anglaisCanada gives "en", and
                    // any other value gives "fr".
                    if (parametreS.LangueBoutique2 == ShopifySync.Poco.Parametre.Langue.anglaisCanada)
                        local = "en";
                    else
                        local = "fr";
                }

                int i = 0;
                SetMax(gesProduits.Count);

                var lstProduits = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                int counterproduit = 1;

                foreach (var v in gesProduits)
                {
                    i++;
                    SetProgress(i);

                    SetQuantite(i.ToString() + " / " + gesProduits.Count.ToString());

                    ShopifySync.Poco.Product.Variant pv = GetPremierVariantAvecSkuProduit(v);

                    if (pv == null)
                        continue;

                    Stock stock = null;
                    Produit produit = null;
                    // Same master-number rule as the French method: SKU plus " MASTER", then "
                    // MS", then truncation to 37 characters plus " MS".
                    var codeproduit = pv.sku;
                    if (pv.title != "Default Title")
                    {
                        codeproduit += " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = pv.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = pv.sku.Substring(0, 37) + " MS";
                    }

                    produit = lstProduits.Find(p => p.numero.ToUpper() == codeproduit.ToUpper());

                    if (produit == null)
                        continue;

                    var metaProduit = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produit.id, null, null);

                    if (metaProduit == null)
                        continue;

                    string en_title = string.Empty, en_handle = string.Empty, en_body_html = string.Empty, en_meta_title = string.Empty, en_meta_description = string.Empty, en_product_type = string.Empty, fr_product_type = string.Empty;
                    string id_umvente = string.Empty;

                    if (metaProduit != null)
                    {
                        // A non-blank HTML body replaces DetailAn; a blank body keeps the stored
                        // English detail, while Update still runs.
                        en_body_html = v.body_html;
                        if (!string.IsNullOrWhiteSpace(en_body_html))
                            metaProduit.DetailAn = en_body_html;
                        metaProduit.Update();
                    }
                }
            }

            httpClientSGAgent.Dispose();
        }

        private void ImporterProduitShopifyFournisseur()
        {
        }

        /// <summary>
        /// For each branch returned by GetLstSuccursales(true), converts the main logo file into a
        /// compressed byte array. The bytes are stored on the branch as LogoCompagnie and in the
        /// image table as a blob keyed by the branch number. Failures are logged per branch and
        /// turn the button red at the end.
        /// </summary>
        private void btnLogoPrincipal_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script logo principal");

            var lstSuccursales = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);

            int i = 0;
            SetMax(lstSuccursales.Count);
            bool erreur = false;

            foreach (var v in lstSuccursales)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstSuccursales.Count.ToString());

                // A branch without a logo path is skipped and does not count as an error.
                if (string.IsNullOrWhiteSpace(v.LogoPrincipal))
                    continue;

                using (MemoryStream ms = new MemoryStream())
                {
                    try
                    {
                        // Loaded from the file path stored on the branch; a missing or unreadable
                        // file throws, is logged and marks the run as failed, while the other
                        // branches go on.
                        System.Drawing.Image img = System.Drawing.Image.FromFile(v.LogoPrincipal);

                        // The installed codecs are scanned for the one whose FormatID equals the
                        // image's raw format; it is used only to get the MIME type.
                        ImageCodecInfo jpegCodec = null;
                        ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageDecoders();
                        foreach (ImageCodecInfo ice in imageEncoders)
                        {
                            if (img.RawFormat.Guid == ice.FormatID)
                            {
                                jpegCodec = ice;
                                break;
                            }
                        }

                        // Saved in the image's own raw format, so the stored bytes keep the file's
                        // format.
                        img.Save(ms, img.RawFormat);

                        var logobyte = ms.ToArray();

                        // The same compressed bytes are written both to the branch and to its
                        // image row.
                        var logocompresse = Methodes.CompressByteArray(logobyte);

                        v.LogoCompagnie = logocompresse;
                        v.UpdateLogoCompagnie();

                        // Looks up the branch's image row: insert when there is none, otherwise
                        // overwrite, so running the script again updates rather than adds rows.
                        Entites.Image imgs = Entites.Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdEntiteEtType(v.numero, Entites.Image.Entite.succursale);
                        if (imgs == null)
                        {
                            imgs = new Entites.Image(0, v.numero, Entites.Image.Entite.succursale, null, 0, Entites.Image.TypeImage.blob);
                            imgs.ByteImage = logocompresse;
                            // The MIME type stays empty when no codec matched the image's format.
                            imgs.MimeType = jpegCodec != null ? jpegCodec.MimeType : string.Empty;
                            imgs.Insert(null, null);
                        }
                        else
                        {
                            imgs.ByteImage = logocompresse;
                            imgs.MimeType = jpegCodec != null ? jpegCodec.MimeType : string.Empty;
                            imgs.Update(null, null);
                        }
                    }
                    catch (Exception l)
                    {
                        WriteToLog(l.Message + Environment.NewLine + l.StackTrace);
                        erreur = true;
                    }
                }
            }

            // Red button plus a message pointing to the log when any branch failed, green
            // otherwise.
            if (erreur)
            {
                btnLogoPrincipal.BackColor = Color.Red;
                MessageBox.Show("Des erreurs sont survenues, veuillez vérifier le fichier log dans params : Log Cloud.txt", "Attention");
            }
            else
            {
                btnLogoPrincipal.BackColor = Color.GreenYellow;
            }
        }

        /// <summary>
        /// For every active user and every branch, copies the branch's ImprimanteCueillette,
        /// ImprimanteEtiquette, ImprimanteLivraison and ImprimanteRecu defaults into that user's
        /// default printer row for the branch. For example, 3 users and 4 branches give 12 rows
        /// inserted or updated.
        /// </summary>
        private void btnSuccursaleImprimanteDefaut_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script imprimantes par défaut");

            Entites.Parametre parametre = new Entites.Parametre(null, null, true);

            var lstUsagers = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();
            var lstSuccursales = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetLstSuccursales(true);

            int i = 0;
            // Progress counts users, not user-branch pairs.
            SetMax(lstUsagers.Count);

            foreach (var u in lstUsagers)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstUsagers.Count.ToString());

                foreach (var s in lstSuccursales)
                {
                    Succursale.ImprimanteDefaut imp = Entites.Singleton.GetInstance.GetDatabase.GetSuccursale.GetImprimantesDefaut(s.numero, u.Id);
                    // Missing rows are created and existing ones overwritten, so any printer a
                    // user had set for that branch is replaced by the branch default.
                    if (imp == null)
                    {
                        imp = new Succursale.ImprimanteDefaut(s.numero, u.Id);

                        imp.ImprimanteCueillette = s.impCeuillette;
                        imp.ImprimanteEtiquette = s.ImprimanteDefautEtiquette;
                        imp.ImprimanteLivraison = s.impLivraison;
                        imp.ImprimanteRecu = s.ImprimanteDefautRecu;

                        imp.Insert();
                    }
                    else
                    {
                        imp.ImprimanteCueillette = s.impCeuillette;
                        imp.ImprimanteEtiquette = s.ImprimanteDefautEtiquette;
                        imp.ImprimanteLivraison = s.impLivraison;
                        imp.ImprimanteRecu = s.ImprimanteDefautRecu;

                        imp.Update();
                    }
                }
            }

            // No exception is caught in this handler, so the green color is set only after every
            // insert and update has gone through.
            btnSuccursaleImprimanteDefaut.BackColor = Color.GreenYellow;
        }

        /// <summary>
        /// Rebuilds each stored report template from its layout file. The layout is loaded into the
        /// report class matching the template's type and language, rendered once, saved back as
        /// XML, compressed and stored in Fichier. Templates of type avisPaiementFourn and
        /// etatDeCompteClient are then spread over the active users. Failures are logged per
        /// template and turn the button red at the end.
        /// </summary>
        private void btnCourrielPersonnaliseTemplate_Click(object sender, EventArgs e)
        {
            VerifierFichierLog("Script template devexpress");

            var lstTemplates = Entites.Singleton.GetInstance.GetDatabase.GetTemplate.GetLstTemplatesPourScript();
            var lstUsagers = Entites.Singleton.GetInstance.GetDatabase.GetUsager.GetListeUsagersActifs();

            int i = 0;
            SetMax(lstTemplates.Count);
            bool erreur = false;

            foreach (var v in lstTemplates)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstTemplates.Count.ToString());

                // A template without a layout path is skipped and does not count as an error.
                if (string.IsNullOrWhiteSpace(v.Path))
                    continue;

                try
                {
                    XtraReport rapport;
                    // The report class depends on TypeDeTemplate and, for the language-specific
                    // types, on Langue: anglais picks the An class and any other value the Fr
                    // class. Types not listed use a plain XtraReport.
                    switch (v.TypeDeTemplate)
                    {
                        case Template.Type.chequeFournisseur:
                            if (v.Langue == Entites.Parametre.Langue.anglais)
                                rapport = new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeAn(true);
                            else
                                rapport = new RENSATIX.Comptabilite.XtraRapportFournisseur.Cheque.XtraChequeFr(true);
                            break;
                        case Template.Type.chequeEcritureComptable:
                            if (v.Langue == Entites.Parametre.Langue.anglais)
                                rapport = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeAn(true);
                            else
                                rapport = new RENSATIX.Comptabilite.XtraRapportComptabilite.Cheque.XtraChequeFr(true);
                            break;
                        case Template.Type.conditionsDeVente:
                            rapport = new RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVente(false);
                            break;
                        case Template.Type.etatDeCompteClient:
                            if (v.Langue == Entites.Parametre.Langue.anglais)
                                rapport = new RENSATIX.Comptabilite.XtraCourrielPersonnalise.XtraEtatDeCompteAn();
                            else
                                rapport = new RENSATIX.Comptabilite.XtraCourrielPersonnalise.XtraEtatDeCompteFr();
                            break;
                        case Template.Type.avisPaiementFourn:
                            if (v.Langue == Entites.Parametre.Langue.anglais)
                                rapport = new RENSATIX.Comptabilite.XtraCourrielPersonnalise.XtraAvisDePaiementAn();
                            else
                                rapport = new RENSATIX.Comptabilite.XtraCourrielPersonnalise.XtraAvisDePaiementFr();
                            break;
                        default:
                            rapport = new XtraReport();
                            break;
                    }
                    // LoadLayout replaces the class's designed layout with the file's.
                    // CreateDocument then builds the document, so a layout that fails to load or
                    // render throws here and is logged under the template name.
                    rapport.LoadLayout(v.Path);
                    rapport.DisplayName = v.Nom;
                    rapport.CreateDocument();

                    using (MemoryStream outputStream = new MemoryStream())
                    {
                        // SaveLayoutToXml writes the layout, not the rendered pages; these bytes
                        // are compressed and stored through UpdateFichier.
                        rapport.SaveLayoutToXml(outputStream);
                        v.Fichier = Methodes.CompressByteArray(outputStream.ToArray());
                        v.UpdateFichier();

                        // For these two types, the first active user takes over the existing row
                        // through UpdateIdUsager, and each further user gets a new row through
                        // Insert on the same object. With 3 active users, this leaves the original
                        // row plus 2 inserted copies; with none, the template keeps its current
                        // user.
                        if (v.TypeDeTemplate == Template.Type.avisPaiementFourn 
                            || v.TypeDeTemplate == Template.Type.etatDeCompteClient)
                        {
                            bool first = true;
                            foreach (var u in lstUsagers)
                            {
                                if (first)
                                {
                                    v.IdUsager = u.Id;
                                    v.UpdateIdUsager();
                                    first = false;
                                }
                                else
                                {
                                    v.IdUsager = u.Id;
                                    v.Insert();
                                }
                            }
                        }
                    }
                }
                catch (Exception l)
                {
                    // Logged with the template name; the loop continues with the next template.
                    WriteToLog(v.Nom + ": " + l.Message + Environment.NewLine + l.StackTrace);
                    erreur = true;
                }
            }

            // Red button plus a message pointing to the log when any template failed, green
            // otherwise.
            if (erreur)
            {
                btnCourrielPersonnaliseTemplate.BackColor = Color.Red;
                MessageBox.Show("Des erreurs sont survenues, veuillez vérifier le fichier log dans params : Log Cloud.txt", "Attention");
            }
            else
            {
                btnCourrielPersonnaliseTemplate.BackColor = Color.GreenYellow;
            }
        }
    }
}
