/*
 * Builds three Excel audit reports that compare one Shopify store's live catalogue with the local
 * product database, plus the column mapping that writes those reports. Each report method first
 * builds an HTTP client from the online parameters for the chosen store and pages through
 * products.json 250 at a time. ImporterProduitShopifyLogs also pages through collects.json. Each
 * then walks either the fetched products or the database rows, collecting ProduitDoublon2 entries.
 * GenererFichierExcelProduitAbsent turns those entries into a workbook, which is saved under a
 * Logs folder next to the executable. Progress goes to the form through SetMax, SetProgress and
 * SetQuantite as each item is handled.
 */
using DevExpress.Spreadsheet;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        /// <summary>
        /// Reports active store products that have no linked stock record but whose first SKU
        /// matches a local product that is a master without variants or already has online
        /// parameters, resolving a category for each. Other unlinked cases go to text files
        /// instead.
        /// </summary>
        private void ImporterProduitShopifyLogs(ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            // The synchroniser supplies the online parameters, the HTTP clients, the category list
            // and the GraphQL call, so it must exist before any request is built.
            ShopifySync.Synchronisation _synchroniser = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = _synchroniser.GetParametreEnLigne();
            HttpClient client = _synchroniser.BuildHttpClient(parametre, boutiqueASynchroniser);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject obj = null;
            ShopifySync.Synchronisation.Rootobject objCol = null;

            // All store products, collect links and collections are gathered in memory before any
            // comparison starts, so later lookups never hit the network for them.
            List<ShopifySync.Poco.Product> products = new List<ShopifySync.Poco.Product>();
            List<ShopifySync.Poco.Product.Collect> collects = new List<ShopifySync.Poco.Product.Collect>();
            List<ShopifySync.Poco.Collection> collections = new List<ShopifySync.Poco.Collection>();

            SetQuantite("Collecte de produits en cours...");
            // Relative URL of the first page; later pages replace it with the link taken from the
            // previous response.
            string lien = "products.json?limit=250";

            // Pages of 250 are read until a page comes back short or the Link header has no
            // "next" entry. The "next" entry of the Link header is stripped of the base address and
            // angle brackets to give the relative URL for the next request.
            do
            {
                response = HttpClientGetAsync(client, lien);
                obj = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                products.AddRange(obj.products);

                // A page with fewer than 250 items is taken as the last one, which saves a header
                // lookup.
                if (obj.products.Length < 250)
                {
                    break;
                }

                IEnumerable<string> linklist;
                // TryGetValues makes a response without a Link header end the loop instead of
                // throwing.
                if (!response.Headers.TryGetValues("link", out linklist))
                {
                    break;
                }
                string link = LienSuivant(linklist);
                if (link == null)
                {
                    break;
                }
                // Only the part before the first ';' is kept, which drops the rel attribute;
                // removing the base address and the angle brackets leaves a path relative to the
                // client, such as "products.json?limit=250&page_info=…".
                lien = link.Split(';')[0].Trim().Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (true);

            SetQuantite("Collecte de Collections...");
            // Collect records link products to custom collections and are read in the same
            // 250-per-page way, so the category lookup below can check them without another
            // request.
            lien = "collects.json?limit=250";
            do
            {
                response = HttpClientGetAsync(client, lien);
                objCol = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                collects.AddRange(objCol.collects);

                if (objCol.collects.Length < 250)
                {
                    break;
                }

                IEnumerable<string> linklist = response.Headers.GetValues("link");
                // A missing next link becomes an empty string, which holds no "next" and so ends
                // the loop through the while condition.
                string link = LienSuivant(linklist) ?? string.Empty;
                // Unlike the product loop, the rel part is not split off here, so the loop only
                // continues while the resulting string still contains "next".
                lien = link.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (!(lien.IndexOf("next") < 0));

            // The full local category list is loaded once; categories are matched to Shopify
            // collections by the store-specific id from GetShopifyID.
            List<ShopifySync.Poco.CategorieRensatix> lstCategorieRensatix = _synchroniser.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> lstUmRensatix = _synchroniser.GetLstUMRensatix();

            List<int> lstIdBaseShopifyMap = new List<int>();

            List<ProduitDoublon2> lstProdDoublon = new List<ProduitDoublon2>();

            // With no products fetched, no comparison runs and no workbook is written.
            if (products.Count > 0)
            {
                // The GraphQL query asks for the shop's locales so that the primary one can be
                // found.
                string graphQuery = "{ shopLocales { locale name primary published } }";
                HttpClient clientGraphQL = _synchroniser.BuildHttpClientGraphQL(parametre, boutiqueASynchroniser);
                response = _synchroniser.GraphClientSendAsync(clientGraphQL, graphQuery);
                ShopifySync.Synchronisation.RootObjectGraphQL objLocale = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;

                ShopifySync.Poco.Shoplocale localelistPrimaire = null;
                string localeShop = "fr";

                // When GraphQL returns data, the locale flagged primary is used; otherwise the
                // choice falls back to the company language, "en" for English and "fr" for
                // anything else.
                if (objLocale.data != null)
                {
                    localelistPrimaire = objLocale.data.shopLocales.ToList().Find(m => m.primary == true);
                    localeShop = localelistPrimaire.locale;
                }
                else
                {
                    var info = new Parametre.InfoCompagnie();
                    if (info.Langue == Parametre.Langue.anglais)
                        localeShop = "en";
                    else
                        localeShop = "fr";
                }

                int progres = 0;
                SetMax(products.Count);

                // The whole local product list is loaded once and then searched in memory for each
                // store product.
                List<Produit> produits = Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();

                int compterProdNonImporte = 1;

                #region comparaison produit abs 

                foreach (var prod in products)
                {
                    progres++;
                    SetProgress(progres);
                    SetQuantite(progres + " / " + products.Count);

                    // Only products whose status is exactly "active" are examined; drafts and
                    // archived products are skipped without being logged.
                    if (prod.status != "active")
                        continue;

                    // A null result means no variant yielded a usable SKU, so the product title is
                    // appended to a text file and the product is skipped.
                    ShopifySync.Poco.Product.Variant premierVariant = GetPremierVariantAvecSkuProduit3(prod, produits);

                    if (premierVariant == null)
                    {
                        string title = prod.title;
                        File.AppendAllText(@"C:\Users\Talnevio\Desktop\produit sans skus.txt", title + Environment.NewLine);
                        continue;
                    }

                    Stock stock = null;
                    Produit produit = null;
                    // A product whose first variant is not "Default Title" has real variants, so
                    // its master code gets a suffix that must fit in 40 characters. For example, a
                    // 36-character SKU gives 43 with " MASTER" and is cut back to SKU + " MS"
                    // (39). A 38-character SKU gives 41 even with " MS", so the SKU is cut to 37
                    // characters plus " MS", which is exactly 40.
                    string codeproduit = premierVariant.sku;
                    if (premierVariant.title != "Default Title")
                    {
                        codeproduit += " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = premierVariant.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = premierVariant.sku.Substring(0, 37) + " MS";
                    }

                    bool stockTrouve = true;
                    #region Recherche si produit existe 
                    // The stock link is looked up by Shopify product id for this store first and
                    // then among archived stock, so an archived link still counts as linked.
                    Stock stockAlink = Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(prod.id, boutiqueASynchroniser);

                    if (stockAlink == null)
                        stockAlink = Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyIdArchived(prod.id);
                    #endregion

                    // An unlinked product is matched to a local product by its raw SKU, cut to 40
                    // characters. For example, a 45-character SKU is compared using its first 40
                    // characters.
                    if (stockAlink == null)
                    {
                        string code = premierVariant.sku;
                        if (code.Length > 40)
                            code = code.Substring(0, 40);

                        string title = prod.title;

                        // If no local product has that number, the SKU and title are appended to a
                        // text file as a product still to import.
                        Produit produitExiste = produits.Find(m => m.numero == code);
                        if (produitExiste == null)
                        {
                            File.AppendAllText(@"C:\Users\Talnevio\Desktop\Produit a importer.txt", premierVariant.sku + " ----- " + title + Environment.NewLine);
                            continue;
                        }

                        // A master without variants is a product with no master code above it and
                        // zero combinations.
                        bool produitEstUnMasterSansVariant = string.IsNullOrWhiteSpace(Singleton.GetInstance.GetDatabase.GetProduit.GetCodeMasterParVariant(produitExiste.id)) && Singleton.GetInstance.GetDatabase.GetProduit.GetNbreCombinaisonsParProduit(produitExiste.id) <= 0;
                        // Any existing online parameter row for the local product counts as
                        // already being tied to the store.
                        bool produitParenteMaster = Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produitExiste.id) != null;

                        if (produitEstUnMasterSansVariant || produitParenteMaster)
                        {
                            //On ajoute le produit sans l'importer dans la liste de produit doublon

                            ShopifySync.Poco.CategorieRensatix collection = null;

                            // A product with no collect record belongs to no custom collection, so
                            // only smart collections are queried for it.
                            if (collects.Find(m => m.product_id == prod.id) == null)
                            {
                                // Sleep(500) runs before each per-product request in this block,
                                // which spaces out the extra calls made inside the main loop.
                                Sleep(500);

                                List<ShopifySync.Poco.Smart_Collections> lstsmart_collections = new List<ShopifySync.Poco.Smart_Collections>();
                                //Check collection libre
                                response = HttpClientGetAsync(client, "smart_collections.json?product_id=" + prod.id.ToString());
                                // The smart collections are scanned in order, and the first one
                                // whose id matches a local category's Shopify id for this store is
                                // kept.
                                ShopifySync.Synchronisation.Rootobject objSC = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                lstsmart_collections.AddRange(objSC.smart_collections);

                                foreach (var sc in lstsmart_collections)
                                {
                                    collection = lstCategorieRensatix.Find(m => m.GetShopifyID(boutiqueASynchroniser) == sc.id);
                                    if (collection == null)
                                        continue;

                                    if (collection.GetShopifyID(boutiqueASynchroniser) == null)
                                        continue;

                                    break;
                                }
                            }
                            else
                            {
                                // Each custom collection linked to the product is fetched in turn,
                                // and the loop stops at the first one that maps to a local
                                // category.
                                foreach (var collect in collects.FindAll(m => m.product_id == prod.id))
                                {
                                    Sleep(500);
                                    response = HttpClientGetAsync(client, "collections/" + collect.collection_id.ToString() + ".json");
                                    ShopifySync.Synchronisation.Rootobject objC = null;

                                    // If a collection response cannot be read, the exception is
                                    // swallowed and the next collect is tried.
                                    try
                                    {
                                        objC = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                        if (objC.collection != null)
                                        {
                                            collection = lstCategorieRensatix.Find(m => m.GetShopifyID(boutiqueASynchroniser) == collect.collection_id);
                                            if (collection == null)
                                                continue;

                                            if (collection.GetShopifyID(boutiqueASynchroniser) == null)
                                                continue;

                                            break;
                                        }
                                    }
                                    catch { }


                                }

                                // When none of the product's custom collections maps to a
                                // category, the smart collections are tried as a fallback, in the
                                // same way as for products without collects.
                                if (collection == null)
                                {
                                    Sleep(500);

                                    List<ShopifySync.Poco.Smart_Collections> lstsmart_collections = new List<ShopifySync.Poco.Smart_Collections>();
                                    //Check collection libre
                                    response = HttpClientGetAsync(client, "smart_collections.json?product_id=" + prod.id.ToString());
                                    ShopifySync.Synchronisation.Rootobject objSC = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                    lstsmart_collections.AddRange(objSC.smart_collections);

                                    foreach (var sc in lstsmart_collections)
                                    {
                                        collection = lstCategorieRensatix.Find(m => m.GetShopifyID(boutiqueASynchroniser) == sc.id);
                                        if (collection == null)
                                            continue;

                                        if (collection.GetShopifyID(boutiqueASynchroniser) == null)
                                            continue;

                                        break;
                                    }
                                }
                            }

                            // The entry keeps the first variant's SKU, the Shopify product id and
                            // the title; a category is added only when one was resolved.
                            ProduitDoublon2 doublons = new ProduitDoublon2(premierVariant.sku, prod.id.ToString(), prod.title);

                            // The French description of the matched category becomes the report's
                            // category column.
                            if (collection != null)
                                doublons.CollectionShopify = collection.DescriptionFr;

                            lstProdDoublon.Add(doublons);
                        }
                        else
                        {
                            // Unlinked products that match a local product with variants or a
                            // master code, and have no online parameters, are only logged to a
                            // text file and are not put in the report.
                            File.AppendAllText(@"C:\Users\Talnevio\Desktop\produit en ligne non linked.txt", premierVariant.sku + " ----- " + title + Environment.NewLine);
                        }

                        continue;
                    }
                    else if (produits.Find(m => m.numero == codeproduit) != null)
                    {
                        // Products already linked to a stock record go no further in this pass.
                        continue;
                    }

                }

            #endregion

            // The Logs folder under the application base directory is created on demand, so saving
            // the workbook does not fail on a fresh install.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Logs"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Logs");
                }

                string outputFile = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "Produits doublons" + ".xlsx";

                // Sorting by category groups the rows by category; entries without a category
                // compare as null and come first.
                lstProdDoublon = lstProdDoublon.OrderBy(m => m.CollectionShopify).ToList();
                // Rows are written in this sorted order.
                Workbook workbook = GenererFichierExcelProduitAbsent(lstProdDoublon);
                workbook.SaveDocument(outputFile);

            }

            // The REST client is disposed only at the very end, because the collection lookups
            // inside the loop still use it.
            client.Dispose();
        }

        /// <summary>
        /// Reports local stock rows that carry a Shopify product id for the chosen store when no
        /// fetched store product has that id, which marks products removed from the store.
        /// </summary>
        private void ProduitNonExistantShopifyLogs(ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Synchronisation _synchroniser = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = _synchroniser.GetParametreEnLigne();
            HttpClient client = _synchroniser.BuildHttpClient(parametre, boutiqueASynchroniser);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject obj = null;

            List<ShopifySync.Poco.Product> products = new List<ShopifySync.Poco.Product>();

            SetQuantite("Collecte de produits en cours...");
            string lien = "products.json?limit=250";

            // Pages are fetched exactly as in the other reports; the loop stops on a short page or
            // when no next link containing "next" is left.
            do
            {
                response = HttpClientGetAsync(client, lien);
                obj = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                products.AddRange(obj.products);

                if (obj.products.Length < 250)
                {
                    break;
                }

                // GetValues is used here without a fallback, so a full page must come with a Link
                // header.
                IEnumerable<string> linklist = response.Headers.GetValues("link");
                string link = LienSuivant(linklist) ?? string.Empty;
                lien = link.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (!(lien.IndexOf("next") < 0));

            List<ShopifySync.Poco.CategorieRensatix> lstCategorieRensatix = _synchroniser.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> lstUmRensatix = _synchroniser.GetLstUMRensatix();

            List<int> lstIdBaseShopifyMap = new List<int>();

            List<ProduitDoublon2> lstProdDoublon = new List<ProduitDoublon2>();

            if (products.Count > 0)
            {

                #region comparaison produit abs 

                // Every local row that holds Shopify ids is loaded once for the comparison.
                var allProductInShopify = Singleton.GetInstance.GetDatabase.GetStock.GetLstParametreEnLignePourLog(null, null, true);

                SetMax(allProductInShopify.Count);
                int progres = 0;
                foreach (var allProduct in allProductInShopify)
                {
                    progres++;
                    SetProgress(progres);
                    SetQuantite(progres + " / " + allProductInShopify.Count);

                    // Each store keeps its product id in its own column, ShopifyID or ShopifyId2,
                    // chosen by the store being synchronised; a row with no id for that store is
                    // skipped.
                    long? shopifyID = null;

                    if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.Rensatix)
                        shopifyID = allProduct.ShopifyID;
                    else if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.Talnevio)
                        shopifyID = allProduct.ShopifyId2;

                    if (!shopifyID.HasValue)
                        continue;

                    // The lookup is a linear search over all fetched products, so the time grows
                    // with the number of local rows times the number of store products.
                    ShopifySync.Poco.Product premierVariant = products.Find(p => p.id == shopifyID.Value);
                    if (premierVariant == null)
                    {
                        // A missing product is reported with its local number, the Shopify id it
                        // still holds and its local description; no category is set.
                        ProduitDoublon2 doublons = new ProduitDoublon2(allProduct.NumeroProduit, shopifyID.Value.ToString(), allProduct.Description);
                        lstProdDoublon.Add(doublons);
                    }
                }

                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Logs"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Logs");
                }

                // The file name "Produits detruits" is also used by
                // CombinaisonsNonExistantShopifyLogs, so both reports write to the same path.
                string outputFile = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "Produits detruits" + ".xlsx";

                lstProdDoublon = lstProdDoublon.OrderBy(c => c.CollectionShopify).ToList();
                Workbook workbook = GenererFichierExcelProduitAbsent(lstProdDoublon);
                workbook.SaveDocument(outputFile);

            }
            #endregion

            client.Dispose();
        }

        /// <summary>
        /// Reports local combinations whose stored Shopify variant id for the chosen store does not
        /// appear among the variants of any fetched store product.
        /// </summary>
        private void CombinaisonsNonExistantShopifyLogs(ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            ShopifySync.Synchronisation _synchroniser = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = _synchroniser.GetParametreEnLigne();
            HttpClient client = _synchroniser.BuildHttpClient(parametre, boutiqueASynchroniser);

            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject obj = null;

            List<ShopifySync.Poco.Product> products = new List<ShopifySync.Poco.Product>();

            SetQuantite("Collecte de produits en cours...");
            string lien = "products.json?limit=250";

            do
            {
                response = HttpClientGetAsync(client, lien);
                obj = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                products.AddRange(obj.products);

                if (obj.products.Length < 250)
                {
                    break;
                }

                IEnumerable<string> linklist = response.Headers.GetValues("link");
                string link = LienSuivant(linklist) ?? string.Empty;
                lien = link.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (!(lien.IndexOf("next") < 0));

            // Variants from every product are flattened into one list so that each stored variant
            // id can be looked up directly.
            List<ShopifySync.Poco.Product.Variant> lstVariants = new List<ShopifySync.Poco.Product.Variant>();

            products.ForEach(p =>
            {
                p.variants.ToList().ForEach(v =>
                {
                    lstVariants.Add(v);
                });
            });

            List<ShopifySync.Poco.CategorieRensatix> lstCategorieRensatix = _synchroniser.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> lstUmRensatix = _synchroniser.GetLstUMRensatix();

            List<int> lstIdBaseShopifyMap = new List<int>();

            List<ProduitDoublon2> lstProdDoublon = new List<ProduitDoublon2>();

            if (products.Count > 0)
            {

                #region comparaison produit abs 

                // The local combinations are loaded once; the progress bar counts these rows, not
                // the store products.
                var allVariantInShopify = Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonsParProduitPourLog();

                SetMax(allVariantInShopify.Count);
                int progres = 0;
                foreach (var allProduct in allVariantInShopify)
                {
                    progres++;
                    SetProgress(progres);
                    SetQuantite(progres + " / " + allVariantInShopify.Count);

                    // As with products, each store keeps its variant id in its own column,
                    // ShopifyVariant or ShopifyVariant2, and rows without an id for the current
                    // store are skipped.
                    long? shopifyID = null;

                    if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.Rensatix)
                        shopifyID = allProduct.ShopifyVariant;
                    else if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.Talnevio)
                        shopifyID = allProduct.ShopifyVariant2;

                    if (!shopifyID.HasValue)
                        continue;

                    ShopifySync.Poco.Product.Variant premierVariant = lstVariants.Find(p => p.id == shopifyID.Value);
                    if (premierVariant == null)
                    {
                        // The label joins the non-blank French sub-options with " / ". For
                        // example, "Rouge", blank and "L" give "Rouge / L", while blank, blank and
                        // "L" give just "L".
                        string descProd = string.Empty;

                        if (!string.IsNullOrWhiteSpace(allProduct.SousOption01Fr))
                            descProd = allProduct.SousOption01Fr;

                        if (!string.IsNullOrWhiteSpace(allProduct.SousOption02Fr) && !string.IsNullOrWhiteSpace(descProd))
                            descProd = descProd + " / " + allProduct.SousOption02Fr;
                        else if (!string.IsNullOrWhiteSpace(allProduct.SousOption02Fr))
                            descProd = allProduct.SousOption02Fr;

                        if (!string.IsNullOrWhiteSpace(allProduct.SousOption03Fr) && !string.IsNullOrWhiteSpace(descProd))
                            descProd = descProd + " / " + allProduct.SousOption03Fr;
                        else if (!string.IsNullOrWhiteSpace(allProduct.SousOption03Fr))
                            descProd = allProduct.SousOption03Fr;

                        // The combination's product code is reported with the missing variant id
                        // and the built label.
                        ProduitDoublon2 doublons = new ProduitDoublon2(allProduct.CodeProduit, shopifyID.Value.ToString(), descProd);
                        lstProdDoublon.Add(doublons);
                    }
                }

                if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Logs"))
                {
                    Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Logs");
                }

                string outputFile = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\" + "Produits detruits" + ".xlsx";

                // The list is sorted by CollectionShopify as in the other reports, although this
                // method never sets a category.
                lstProdDoublon = lstProdDoublon.OrderBy(c => c.CollectionShopify).ToList(); 
                Workbook workbook = GenererFichierExcelProduitAbsent(lstProdDoublon);
                workbook.SaveDocument(outputFile);

            }
            #endregion

            client.Dispose();
        }


        #region Rapport Doublon - Logs

        /// <summary>
        /// Maps a report column to its header text; any value without a case gets an empty header.
        /// </summary>
        private string RapportColonneToString(ProduitDoublon2.LogProduitDoublon col)
        {
            switch (col)
            {
                case ProduitDoublon2.LogProduitDoublon.id:
                    return "ID";
                case ProduitDoublon2.LogProduitDoublon.sku:
                    return "SKU";
                case ProduitDoublon2.LogProduitDoublon.title:
                    return "TITRE / TITLE";
                case ProduitDoublon2.LogProduitDoublon.collection:
                    return "CATÉGORIE";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Builds an in-memory workbook with one column per LogProduitDoublon value, so adding an
        /// enum value adds a column once both RapportColonneToString and ProduitDoublon2.GetValue
        /// handle it.
        /// </summary>
        private Workbook GenererFichierExcelProduitAbsent(List<ProduitDoublon2> lstdonnees)
        {
            // Enum.GetValues returns the values in ascending order of their underlying numbers,
            // and that order fixes the column order.
            List<ProduitDoublon2.LogProduitDoublon> lstCol = Enum.GetValues(typeof(ProduitDoublon2.LogProduitDoublon)).Cast<ProduitDoublon2.LogProduitDoublon>().ToList();

            Workbook workbook = new Workbook();
            Worksheet worksheet = workbook.Worksheets[0];

            // Row 0 holds the headers in the built-in Heading 3 style.
            for (int i = 0; i < lstCol.Count; i++)
            {
                worksheet.Cells[0, i].Value = RapportColonneToString(lstCol[i]);
                worksheet.Cells[0, i].Style = workbook.Styles[BuiltInStyleId.Heading3];
            }

            // Data starts on row 1; an empty list leaves a workbook with only the header row.
            int ligne = 1;
            foreach (var item in lstdonnees)
            {
                for (int i = 0; i < lstCol.Count; i++)
                {
                    // SetValue takes whatever object GetValue returns for that column, so each
                    // cell keeps the value's own type.
                    worksheet.Cells[ligne, i].SetValue(item.GetValue(lstCol[i]));
                }

                ligne++;
            }

            // The column widths are fitted after all rows are written, so the longest value in
            // each column sets its width.
            worksheet.Columns.AutoFit(0, lstCol.Count - 1);


            return workbook;
        }
        #endregion
    }
}
