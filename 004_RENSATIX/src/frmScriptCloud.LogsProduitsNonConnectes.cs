/*
 * Produces, for one Shopify store, lists of products missing from the local catalogue, as text
 * logs and a spreadsheet. Each method first pages through every product and every manual
 * collection link over the REST API. It then loads the local categories and products once and
 * walks the active products. For each, it matches the product locally by SKU, looks for a local
 * category in its manual and then its smart collection titles, and queues the unmatched ones. The
 * queue is saved as Logs\Produits a importer.xlsx beside the executable. Only the first method
 * also skips products linked by Shopify id and flags repeated SKUs.
 */
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace RENSATIX
{
    public partial class frmScriptCloud : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {

        #region Logs

        /// <summary>
        /// Exports active products of the given store that have no local stock link by Shopify id
        /// and whose SKU matches no local product number, once per SKU and only when a local
        /// category is found. Products with no SKU variant, a local match, a repeated SKU or no
        /// category go to separate text logs instead. Every response body is read by blocking on
        /// .Result, so the whole run happens on the calling thread.
        /// </summary>
        private void LogsProduitNonConnectesShopifyZenveVel(ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            // The sync object is built from the local connection string and client id. Its online
            // parameters, read once, are used to build both the REST client here and the GraphQL
            // client further down.
            ShopifySync.Synchronisation shopifySync = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametreEnLigne = shopifySync.GetParametreEnLigne();
            HttpClient clientRensatix = shopifySync.BuildHttpClient(parametreEnLigne, boutiqueASynchroniser);
            HttpResponseMessage httpResponse = null;
            ShopifySync.Synchronisation.Rootobject shopifyObject = null;
            ShopifySync.Synchronisation.Rootobject shopifyCollectObject = null;
            // Every product of the store is held in memory before any of them is processed, so
            // memory use grows with the catalogue size.
            List<ShopifySync.Poco.Product> listProduct = new List<ShopifySync.Poco.Product>();
            List<ShopifySync.Poco.Product.Collect> listCollect = new List<ShopifySync.Poco.Product.Collect>();
            List<ShopifySync.Poco.Collection> listCollection = new List<ShopifySync.Poco.Collection>();

            // SetQuantite serves as a status line, first for the fetch phases and later for the
            // running "n / total" count.
            SetQuantite("Collecte de produits en cours...");

            // The first request asks for 250 products, the same page size the loop tests to spot
            // the last page. Later requests use the path taken from the Link header.
            var reqProduct = "products.json?limit=250";
            var reqString = "";
            do
            {
                // Each request path is relative to the client base address. With 600 products the
                // loop runs three times, collecting 250, 250 and then 100, and the short third
                // page ends it.
                httpResponse = HttpClientGetAsync(clientRensatix, reqProduct);
                shopifyObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                listProduct.AddRange(shopifyObject.products);
                // A page holding fewer than 250 products is taken as the last one, so the Link
                // header is only read when a full page came back.
                if (shopifyObject.products.Length < 250)
                    break;

                //Essentiel pour le pagnation Shopify
                IEnumerable<string> headerValues = httpResponse.Headers.GetValues("link");
                // Only the first Link header value is used. GetValues throws when the header is
                // absent, which can only happen here after a full page of 250.
                string headerValue = headerValues.First();

                // The Link header value may hold several comma-separated links. Only the one marked
                // rel="next" is kept, reduced to a path relative to the client base address by
                // removing that address and the angle brackets. The loop ends when there is none.
                string lienSuivant = headerValue.Split(',').FirstOrDefault(l => l.Contains("rel=\"next\""));
                // This exit is taken when the final page is exactly full and its Link header
                // offers no next link.
                if (lienSuivant == null)
                    break;
                // For a value such as <BASE/products.json?limit=250&page_info=abc>; rel="next",
                // the part before ';' is kept and trimmed. The base address and the brackets are
                // then removed, leaving products.json?limit=250&page_info=abc as the next request.
                reqProduct = lienSuivant.Split(';')[0].Trim().Replace(clientRensatix.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (true);
            // Each collect links a product to a manual collection. All of them are loaded once, so
            // a product's manual collections can later be found in memory by product id.
            reqString = "collects.json?limit=250";
            SetQuantite("Collecte de Collections...");
            do
            {
                // The collect pages are read the same way as the product pages, and each page is
                // appended in order.
                httpResponse = HttpClientGetAsync(clientRensatix, reqString);
                shopifyCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                listCollect.AddRange(shopifyCollectObject.collects);
                // Same paging rule as for products: a short page of collects ends the loop without
                // reading the Link header.
                if (shopifyCollectObject.collects.Length < 250)
                    break;

                //Essentiel pour le pagnation Shopify
                IEnumerable<string> headerValues = httpResponse.Headers.GetValues("link");
                // LienSuivant picks the value to follow from the Link header values. A null result
                // becomes an empty string, which contains no "next" and so ends the loop after
                // this page.
                string headerValue = LienSuivant(headerValues) ?? string.Empty;

                // Unlike the product loop, the whole returned value is kept once the base address
                // and brackets are removed. The loop condition repeats only while that path still
                // contains "next".
                reqString = headerValue.Replace(clientRensatix.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (!(reqString.IndexOf("next") < 0));
            // All local categories are loaded once, with an empty list argument, and searched in
            // memory by description. These same objects receive Shopify ids further down, so a
            // later product that maps to the same category finds its id already set.
            List<ShopifySync.Poco.CategorieRensatix> listCategorie = shopifySync.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> listLstUM = shopifySync.GetLstUMRensatix();
            List<int> listIdUpload = new List<int>();
            List<ProduitDoublon2> listSkuAUploader = new List<ProduitDoublon2>();
            // With no products fetched, the per-product work is skipped, but the spreadsheet below
            // is still generated from an empty list.
            if (listProduct.Count > 0)
            {

                string reqProductGraph = @"{ shopLocales { locale name primary published } }";
                HttpClient clientGraphQL = shopifySync.BuildHttpClientGraphQL(parametreEnLigne, boutiqueASynchroniser);
                httpResponse = shopifySync.GraphClientSendAsync(clientGraphQL, reqProductGraph);
                ShopifySync.Synchronisation.RootObjectGraphQL rootCategorieGraph = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                ShopifySync.Poco.Shoplocale langPrinc = null;
                var lang = "fr";
                if (rootCategorieGraph.data != null)
                {
                    langPrinc = rootCategorieGraph.data.shopLocales.ToList().Find(l => l.primary == true);
                    lang = langPrinc.locale;
                }
                else
                {
                    if (parametreEnLigne.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Francais || parametreEnLigne.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Les_Deux)
                        lang = "fr";
                    else
                        lang = "en";
                }
                // The counter advances for every product, active or not, so the progress bar,
                // whose maximum is the full product count, reaches its end.
                var indexProduct = 0;
                SetMax(listProduct.Count);

                // The whole local catalogue is read once. It is passed to the variant picker and
                // searched in memory for SKUs, so no database query is made per SKU.
                List<Entites.Produit> listAllProduct = Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                var numeroLog = 1;
                // Holds the SKUs already queued for export. A later product with one of these SKUs
                // and no local match is logged as a duplicate instead of being queued again.
                List<string> listSkuSeUploaderPresenceDansPlusieursCategorie = new List<string>();
                foreach (ShopifySync.Poco.Product prod in listProduct)
                {
                    indexProduct += 1;
                    SetProgress(indexProduct);
                    SetQuantite(indexProduct.ToString() + " / " + listProduct.Count.ToString());
                    #region Action produit seulement pour produit actif
                    // Any status other than "active" skips the product before any lookup, request
                    // or log.
                    if (prod.status != "active")
                        continue;

                    //On prend le premier variant qui a un sku
                    var variant = GetPremierVariantAvecSkuProduit3(prod, listAllProduct);
                    #region action variant.sku
                    // When the variant picker returns null, the product title goes to the log of
                    // products without SKU and the product goes no further.
                    if (variant == null)
                    {
                        var produitLog = prod.title;
                        System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\produit sans skus.txt", produitLog + Environment.NewLine);
                        continue;
                    }

                    #endregion action variant.sku

                    if (prod.status != "active")
                        continue;
                    Entites.Stock produitExistantDansRensatix = null;
                    Entites.Produit produitRensatix = null;

                    string sku = variant.sku;
                    // A variant titled "Default Title" keeps its SKU as is. Any other variant gets
                    // a master code capped at 40 characters. For example, a 38-character SKU
                    // becomes SKU + " MS" (41 would be too long with " MASTER"), and a
                    // 39-character SKU is cut to 37 characters + " MS".
                    if (variant.title != "Default Title")
                    {
                        sku += " MASTER";
                        // " MASTER" adds 7 characters, so SKUs longer than 33 characters fall back
                        // to the shorter suffix.
                        if (sku.Length > 40)
                            sku = variant.sku + " MS";
                        if (sku.Length > 40)
                            sku = variant.sku.Substring(0, 37) + " MS";
                    }


                    bool reqAjoute = true;

                    //on va voir si le produit existe dans la table stock avec l'id shopify
                    Entites.Stock currentStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(prod.id, boutiqueASynchroniser);
                    // A link to this store is looked up first. Failing that, an archived link is
                    // looked up by Shopify id alone. A hit on either lands in the else branch
                    // below, which skips the product as already connected.
                    if (currentStock == null)
                        currentStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyIdArchived(prod.id);
                    if (currentStock == null)
                    {
                        var produitLog = prod.title;

                        #region action2 - si le variant existe dans rensatix prends le premier qui match

                        string code = variant.sku;
                        // Local product numbers are compared on at most 40 characters and
                        // case-insensitively, so two SKUs that share their first 40 characters
                        // match the same local product.
                        if (code.Length > 40)
                            code = code.Substring(0, 40);
                        Entites.Produit idProduit = listAllProduct.Find(p => p.numero.ToUpper() == code.ToUpper());
                        // The first local product whose number matches is used for the master,
                        // combination and online stock checks below.
                        if (idProduit != null)
                        {
                            produitRensatix = idProduit;

                        }
                        #endregion
                    }
                    else
                    {
                        continue;
                    }

                    #region action produit rensatix trouve

                    if (produitRensatix != null)
                    {
                        // A matched local product is logged as an already-connected duplicate only
                        // if it is a variant of a master, has combinations, or already has an
                        // online stock row. Otherwise it is neither logged nor exported.
                        if (!String.IsNullOrWhiteSpace(Singleton.GetInstance.GetDatabase.GetProduit.GetCodeMasterParVariant(produitRensatix.id)) ||
                            Singleton.GetInstance.GetDatabase.GetProduit.GetNbreCombinaisonsParProduit(produitRensatix.id) > 0 ||
                            Singleton.GetInstance.GetDatabase.GetStock.StockEnLigneExisteParIdProduit(produitRensatix.id))
                        {
                            // Log lines here join SKU and title with " ----- ", for example ABC-1
                            // ----- Blue mug.
                            var skuBarreProduitsDejaConnecte = variant.sku + " ----- " + prod.title;
                            System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\produit doublons deja connectés dans rensatix.txt", skuBarreProduitsDejaConnecte + Environment.NewLine);
                        }
                    }
                    else if (listSkuSeUploaderPresenceDansPlusieursCategorie.Contains(variant.sku))
                    {
                        // Reached when no local product matched but this SKU was queued from an
                        // earlier product in this run. If two store products share SKU ABC-1, the
                        // first is queued and the second is written here.
                        var skuBarreProduitsMemeNom = variant.sku + " ----- " + prod.title;
                        System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\produit doublons non connectés.txt", skuBarreProduitsMemeNom + Environment.NewLine);
                    }
                    else
                    {
                        #region action categorie

                        //on va chercher la catégorie
                        //Premierement on va chercher la catégorie shopify en rapport au produit shopify
                        ShopifySync.Poco.CategorieRensatix tmpCatetegorieShopify = null;
                        // A product with no manual collect entry is categorised only through smart
                        // collections, fetched per product.
                        if (listCollect.Find(c => c.product_id == prod.id) == null)
                        {
                            // The half-second pause before each per-product call spaces out
                            // requests to the store API.
                            Sleep(500);
                            List<ShopifySync.Poco.Smart_Collections> listSmartCollect = new List<ShopifySync.Poco.Smart_Collections>();
                            // Smart collections are fetched by product id, and all of them are
                            // scanned in the order returned.
                            httpResponse = HttpClientGetAsync(clientRensatix, "smart_collections.json?product_id=" + prod.id.ToString());
                            var shopifySmartCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                            listSmartCollect.AddRange(shopifySmartCollectObject.smart_collections);
                            foreach (var sc in listSmartCollect)
                            {
                                // A category matches when its English or French description equals
                                // the collection title, ignoring case. The first matching smart
                                // collection wins.
                                tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                                if (tmpCatetegorieShopify != null)
                                {
                                    // The collection id is stored on the category only when none
                                    // is set for this shop yet, so an existing link is never
                                    // overwritten.
                                    if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                    {
                                        tmpCatetegorieShopify.SetShopifyID(sc.id, boutiqueASynchroniser);
                                    }
                                    break;
                                }

                            }
                            if (tmpCatetegorieShopify == null)
                            {
                                if (prod.status == "active")
                                {
                                    // The line is SKU - title - barcode. A null barcode prints as
                                    // nothing and leaves the trailing separator.
                                    var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                                    System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                                }


                                // continue skips the final no-category check below, so each
                                // uncategorised product is written to the log once on this path.
                                continue;
                            }
                        }
                        else
                        {
                            // Each manual collection of the product is fetched in turn until one
                            // title matches a category. Smart collections are tried only if none
                            // does.
                            foreach (ShopifySync.Poco.Product.Collect maColllecte in listCollect.FindAll(c => c.product_id == prod.id))
                            {
                                Sleep(500);

                                // This is one REST call per manual collection, each after a pause.
                                // A product in three unmatched manual collections therefore costs
                                // three calls, plus one smart collection call.
                                httpResponse = HttpClientGetAsync(clientRensatix, "collections/" + maColllecte.collection_id.ToString() + ".json");
                                ShopifySync.Synchronisation.Rootobject shopifyCollectionObject = null;

                                // Any exception while reading or matching this collection is
                                // swallowed, and the next manual collection is tried as if this
                                // one had not matched.
                                try
                                {
                                    shopifyCollectionObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                    // A body with no collection object leaves the category
                                    // unchanged and moves on to the next collect.
                                    if (shopifyCollectionObject.collection != null)
                                    {
                                        var titreCategorieShp = shopifyCollectionObject.collection.title;

                                        // Title matching ignores case and checks both
                                        // descriptions. A collection titled "MUGS" matches a
                                        // category described "Mugs" in either language.
                                        tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == titreCategorieShp.ToUpper() || c.DescriptionFr.ToUpper() == titreCategorieShp.ToUpper());
                                        if (tmpCatetegorieShopify != null)
                                        {
                                            if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                            {
                                                tmpCatetegorieShopify.SetShopifyID(maColllecte.collection_id, boutiqueASynchroniser);
                                            }
                                            // Stopping at the first manual collection that maps to
                                            // a category means the remaining collections of the
                                            // product cost no request.
                                            break;
                                        }
                                    }
                                }
                                catch
                                {

                                }

                            }

                            // Smart collections are the fallback when no manual collection title
                            // matched. They follow the same title matching and the same rule of
                            // never overwriting an id.
                            if (tmpCatetegorieShopify == null)
                            {
                                Sleep(500);
                                List<ShopifySync.Poco.Smart_Collections> listSmartCollect = new List<ShopifySync.Poco.Smart_Collections>();
                                httpResponse = HttpClientGetAsync(clientRensatix, "smart_collections.json?product_id=" + prod.id.ToString());
                                var shopifySmartCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                listSmartCollect.AddRange(shopifySmartCollectObject.smart_collections);
                                foreach (var sc in listSmartCollect)
                                {
                                    tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                                    if (tmpCatetegorieShopify != null)
                                    {
                                        if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                        {
                                            tmpCatetegorieShopify.SetShopifyID(sc.id, boutiqueASynchroniser);
                                        }
                                        break;
                                    }

                                }
                                if (tmpCatetegorieShopify == null)
                                {
                                    if (prod.status == "active")
                                    {
                                        var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                                        System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                                    }


                                    // Continuing here keeps the uncategorised product out of both
                                    // the spreadsheet and the list of queued SKUs.
                                    continue;
                                }
                            }

                        }
                        // This check is only reached with a category found, because every path
                        // that leaves it null has already continued.
                        if (tmpCatetegorieShopify == null)
                        {
                            if (prod.status == "active")
                            {
                                var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                                System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                            }
                        }
                        else
                        {
                            //on va generer le fichier excel pour voir les produits manquants
                            listSkuSeUploaderPresenceDansPlusieursCategorie.Add(variant.sku);

                            // Each entry carries the variant SKU, the Shopify product id as text
                            // and the title. The SKU was recorded just before, so a later product
                            // with the same SKU goes to the duplicate log.
                            ProduitDoublon2 produitDoublonAAjouter = new ProduitDoublon2(variant.sku, prod.id.ToString(), prod.title);
                            listSkuAUploader.Add(produitDoublonAAjouter);
                        }
                        #endregion action categorie


                    }


                    #endregion


                    #endregion

                }
            }

            // BaseDirectory already ends with a separator, so the extra backslash in the file path
            // below gives a doubled separator that Windows still accepts.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Logs"))
            {
                // The Logs folder is created when missing, so the save below has a directory to
                // write into.
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Logs");
            }
            var logDirectory = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\Produits a importer.xlsx";

            // The workbook is built from the queued entries, in the order the products were
            // processed.
            DevExpress.Spreadsheet.Workbook ouvrageExcel = GenererFichierExcelProduitAbsent(listSkuAUploader);
            // The spreadsheet is written even when no product was queued, and it replaces any
            // earlier file of the same name.
            ouvrageExcel.SaveDocument(logDirectory);
            // The REST client is disposed only after every request and the save have completed.
            clientRensatix.Dispose();
        }

        /// <summary>
        /// Variant of the method above that exports every active product whose SKU is not found in
        /// the local catalogue. It ignores stock links and duplicate SKUs, and uncategorised
        /// products are still exported.
        /// </summary>
        private void LogsImportationProduitACreerShopifyNonExistantDansRensatix(ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
        {
            // Setup and fetch follow the same pattern as in the export above, with synchronous
            // reads and a page size of 250.
            ShopifySync.Synchronisation shopifySync = new ShopifySync.Synchronisation(Util.GetConnectionString(null, true), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametreEnLigne = shopifySync.GetParametreEnLigne();
            HttpClient clientRensatix = shopifySync.BuildHttpClient(parametreEnLigne, boutiqueASynchroniser);
            HttpResponseMessage httpResponse = null;
            ShopifySync.Synchronisation.Rootobject shopifyObject = null;
            ShopifySync.Synchronisation.Rootobject shopifyCollectObject = null;
            List<ShopifySync.Poco.Product> listProduct = new List<ShopifySync.Poco.Product>();
            List<ShopifySync.Poco.Product.Collect> listCollect = new List<ShopifySync.Poco.Product.Collect>();
            List<ShopifySync.Poco.Collection> listCollection = new List<ShopifySync.Poco.Collection>();

            SetQuantite("Collecte de produits en cours...");

            var reqProduct = "products.json?limit=250";
            var reqString = "";
            do
            {
                httpResponse = HttpClientGetAsync(clientRensatix, reqProduct);
                shopifyObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                listProduct.AddRange(shopifyObject.products);
                if (shopifyObject.products.Length < 250)
                    break;

                //Essentiel pour le pagnation Shopify
                IEnumerable<string> headerValues = httpResponse.Headers.GetValues("link");
                // Here product paging also goes through LienSuivant, as the collect loop does,
                // rather than splitting the header on rel="next". A null result becomes an empty
                // string and ends the loop.
                string headerValue = LienSuivant(headerValues) ?? string.Empty;

                // The base address and brackets are stripped, and the loop repeats only while the
                // resulting path contains "next".
                reqProduct = headerValue.Replace(clientRensatix.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (!(reqProduct.IndexOf("next") < 0));
            // Collects are loaded in full so that each product's manual collections can be found
            // in memory.
            reqString = "collects.json?limit=250";
            SetQuantite("Collecte de Collections...");
            do
            {
                httpResponse = HttpClientGetAsync(clientRensatix, reqString);
                shopifyCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                listCollect.AddRange(shopifyCollectObject.collects);
                if (shopifyCollectObject.collects.Length < 250)
                    break;

                //Essentiel pour le pagnation Shopify
                IEnumerable<string> headerValues = httpResponse.Headers.GetValues("link");
                string headerValue = LienSuivant(headerValues) ?? string.Empty;

                reqString = headerValue.Replace(clientRensatix.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (!(reqString.IndexOf("next") < 0));
            // The category objects loaded here are shared across products, so an id set for one
            // product is visible to every later match.
            List<ShopifySync.Poco.CategorieRensatix> listCategorie = shopifySync.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> listLstUM = shopifySync.GetLstUMRensatix();
            List<int> listIdUpload = new List<int>();
            List<ProduitDoublon2> listSkuAUploader = new List<ProduitDoublon2>();
            if (listProduct.Count > 0)
            {

                string reqProductGraph = @"{ shopLocales { locale name primary published } }";
                HttpClient clientGraphQL = shopifySync.BuildHttpClientGraphQL(parametreEnLigne, boutiqueASynchroniser);
                httpResponse = shopifySync.GraphClientSendAsync(clientGraphQL, reqProductGraph);
                ShopifySync.Synchronisation.RootObjectGraphQL rootCategorieGraph = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                ShopifySync.Poco.Shoplocale langPrinc = null;
                var lang = "fr";
                if (rootCategorieGraph.data != null)
                {
                    langPrinc = rootCategorieGraph.data.shopLocales.ToList().Find(l => l.primary == true);
                    lang = langPrinc.locale;
                }
                else
                {
                    if (parametreEnLigne.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Francais || parametreEnLigne.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Les_Deux)
                        lang = "fr";
                    else
                        lang = "en";
                }
                var indexProduct = 0;
                SetMax(listProduct.Count);

                // The local catalogue is read once for the SKU lookups and the variant picker.
                List<Entites.Produit> listAllProduct = Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                var numeroLog = 1;
                List<string> listSkuSeUploaderPresenceDansPlusieursCategorie = new List<string>();
                foreach (ShopifySync.Poco.Product prod in listProduct)
                {
                    indexProduct += 1;
                    SetProgress(indexProduct);
                    SetQuantite(indexProduct.ToString() + " / " + listProduct.Count.ToString());
                    #region Action produit seulement pour produit actif
                    // Any status other than "active" skips the product before any request or log.
                    if (prod.status != "active")
                        continue;
                    //On prend le premier variant qui a un sku
                    var variant = GetPremierVariantAvecSkuProduit3(prod, listAllProduct);
                    #region action variant.sku
                    // Products with no usable variant are skipped here without being logged.
                    if (variant == null)
                    {
                        continue;
                    }

                    #endregion action variant.sku

                    if (prod.status != "active")
                        continue;
                    Entites.Stock produitExistantDansRensatix = null;
                    Entites.Produit produitRensatix = null;

                    string skuAVerifier = variant.sku;
                    string titreProduit = prod.title;

                    // No stock lookup by Shopify id is made here, so the SKU match alone decides.
                    // SKUs are compared on at most 40 characters, ignoring case.
                    string code = variant.sku;
                    if (code.Length > 40)
                        code = code.Substring(0, 40);
                    // Any local match by the first 40 characters of the SKU, ignoring case,
                    // excludes the product from the export.
                    Entites.Produit idProduit = listAllProduct.Find(p => p.numero.ToUpper() == code.ToUpper());
                    if (idProduit != null)
                    {
                        produitRensatix = idProduit;
                        // A matched product is skipped without any log, whatever its master,
                        // combination or stock state.
                        continue;
                    }

                    #region action1 - si le variant n'existe pas dans rensatix

                    #region action categorie

                    //on va chercher la catégorie
                    //Premierement on va chercher la catégorie shopify en rapport au produit shopify
                    ShopifySync.Poco.CategorieRensatix tmpCatetegorieShopify = null;
                    // Categories are looked for in the same order as above, manual collections
                    // first and then smart ones. Here the result only feeds the text log, because
                    // every product reaching this point is queued.
                    if (listCollect.Find(c => c.product_id == prod.id) == null)
                    {
                        // The pause before each per-product request spaces out calls to the store
                        // API.
                        Sleep(500);
                        List<ShopifySync.Poco.Smart_Collections> listSmartCollect = new List<ShopifySync.Poco.Smart_Collections>();
                        httpResponse = HttpClientGetAsync(clientRensatix, "smart_collections.json?product_id=" + prod.id.ToString());
                        var shopifySmartCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                        listSmartCollect.AddRange(shopifySmartCollectObject.smart_collections);
                        foreach (var sc in listSmartCollect)
                        {
                            // The first smart collection whose title matches an English or French
                            // category description, ignoring case, is kept.
                            tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                            if (tmpCatetegorieShopify != null)
                            {
                                if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                {
                                    tmpCatetegorieShopify.SetShopifyID(sc.id, boutiqueASynchroniser);
                                }
                                break;
                            }

                        }
                        // No continue follows this log line, so execution falls through to the
                        // check after the branch. An uncategorised product is logged twice and
                        // still exported.
                        if (tmpCatetegorieShopify == null)
                        {
                            if (prod.status == "active")
                            {
                                var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                                System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                            }
                        }
                    }
                    else
                    {
                        // Each manual collection of the product is fetched in turn until one title
                        // maps to a local category.
                        foreach (ShopifySync.Poco.Product.Collect maColllecte in listCollect.FindAll(c => c.product_id == prod.id))
                        {
                            Sleep(500);

                            httpResponse = HttpClientGetAsync(clientRensatix, "collections/" + maColllecte.collection_id.ToString() + ".json");
                            ShopifySync.Synchronisation.Rootobject shopifyCollectionObject = null;

                            // A failed read or match of a collection is swallowed, and the loop
                            // moves on to the next collect.
                            try
                            {
                                shopifyCollectionObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                if (shopifyCollectionObject.collection != null)
                                {
                                    var titreCategorieShp = shopifyCollectionObject.collection.title;

                                    tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == titreCategorieShp.ToUpper() || c.DescriptionFr.ToUpper() == titreCategorieShp.ToUpper());
                                    if (tmpCatetegorieShopify != null)
                                    {
                                        if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                        {
                                            tmpCatetegorieShopify.SetShopifyID(maColllecte.collection_id, boutiqueASynchroniser);
                                        }
                                        break;
                                    }
                                }
                            }
                            catch
                            {

                            }

                        }

                        // Smart collections are tried only when no manual collection title
                        // matched.
                        if (tmpCatetegorieShopify == null)
                        {
                            Sleep(500);
                            List<ShopifySync.Poco.Smart_Collections> listSmartCollect = new List<ShopifySync.Poco.Smart_Collections>();
                            httpResponse = HttpClientGetAsync(clientRensatix, "smart_collections.json?product_id=" + prod.id.ToString());
                            var shopifySmartCollectObject = httpResponse.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                            listSmartCollect.AddRange(shopifySmartCollectObject.smart_collections);
                            foreach (var sc in listSmartCollect)
                            {
                                tmpCatetegorieShopify = listCategorie.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                                if (tmpCatetegorieShopify != null)
                                {
                                    if (tmpCatetegorieShopify.GetShopifyID(boutiqueASynchroniser) == null)
                                    {
                                        tmpCatetegorieShopify.SetShopifyID(sc.id, boutiqueASynchroniser);
                                    }
                                    break;
                                }

                            }
                            // The same fall-through applies here: the final check below logs the
                            // product a second time.
                            if (tmpCatetegorieShopify == null)
                            {
                                if (prod.status == "active")
                                {
                                    var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                                    System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                                }
                            }
                        }

                    }
                    // This repeats the log line for any product left without a category, on both
                    // branches above.
                    if (tmpCatetegorieShopify == null)
                    {
                        if (prod.status == "active")
                        {
                            var skuBarreCategorie = variant.sku + " - " + prod.title + " - " + variant.barcode;
                            System.IO.File.AppendAllText(@"C:\Users\Utilisateur\Desktop\skus sans categories.txt", skuBarreCategorie + Environment.NewLine);
                        }
                    }

                    //on va generer le fichier excel pour voir les produits manquants
                    ProduitDoublon2 produitDoublonAAjouter = new ProduitDoublon2(variant.sku, prod.id.ToString(), prod.title);
                    // No duplicate SKU check is made, so two store products sharing an unmatched
                    // SKU give two rows.
                    listSkuAUploader.Add(produitDoublonAAjouter);
                    #endregion

                    #endregion


                    #endregion

                }
            }

            // The Logs folder beside the executable is created when missing.
            if (!Directory.Exists(AppDomain.CurrentDomain.BaseDirectory + "Logs"))
            {
                Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "Logs");
            }
            var logDirectory = AppDomain.CurrentDomain.BaseDirectory + "\\Logs\\Produits a importer.xlsx";

            DevExpress.Spreadsheet.Workbook ouvrageExcel = GenererFichierExcelProduitAbsent(listSkuAUploader);
            // The file name is the same as in the first export, so running one after the other
            // leaves only the latest result.
            ouvrageExcel.SaveDocument(logDirectory);
            // The REST client is disposed after the last request and the save.
            clientRensatix.Dispose();
        }

        #endregion
    }
}
