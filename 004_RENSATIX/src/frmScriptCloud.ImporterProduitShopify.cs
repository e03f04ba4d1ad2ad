/*
 * Reads every product and every collect from the Shopify store page by page over REST, then checks
 * each active product against Rensatix data and writes each unmatched one to a text log. A
 * Synchronisation object built from the connection string supplies the online parameters, from
 * which the REST client and, later, a GraphQL client are made. A product is matched first to local
 * stock by its Shopify id, trying active stock and then archived stock, and failing that to a
 * local product by SKU. The REST client is disposed only after all pages and products are
 * processed.
 */
#region Includes
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

using RENSATIX.Entites;

using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;

#endregion
namespace RENSATIX
{
    #region Class frmScriptCloud ***********************************************************
    public partial class frmScriptCloud : QRibbonForm
    {
        private void ImporterProduitShopify()
        {
            #region Déclaration variables
            // The online parameters read here feed both the REST client below and the GraphQL
            // client built later, so they must be fetched first.
            ShopifySync.Synchronisation shopifySync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre parametre = shopifySync.GetParametreEnLigne();
            HttpClient client = shopifySync.BuildHttpClient(parametre);
            HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject rootobject = null;
            ShopifySync.Synchronisation.Rootobject rootCollects = null;
            List<ShopifySync.Poco.Product> lstProductShopify = new List<ShopifySync.Poco.Product>();
            List<ShopifySync.Poco.Product.Collect> lstShopifyCollect = new List<ShopifySync.Poco.Product.Collect>();
            List<ShopifySync.Poco.Collection> lstShopifyCustomCollection = new List<ShopifySync.Poco.Collection>();
            #endregion
            #region GetAllProduits

            SetQuantite("Collecte de produits en cours...");

            string requestUri = "products.json?limit=250";
            #region Boucle sur les produits
            // A page holding fewer than 250 items is taken as the last one. With 600 products, the
            // loop reads 250, then 250, then 100, and stops without reading the link header again.
            do
            {
                response = HttpClientGetAsync(client, requestUri);
                rootobject = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                lstProductShopify.AddRange(rootobject.products);
                if (rootobject.products.Length < 250)
                    break;
                var liens = response.Headers.GetValues("link");
                // The null coalescing keeps the split below from failing when no next link is
                // returned. An empty link then fails the "next" check and ends the loop.
                var lien = LienSuivant(liens) ?? "";
                // The link header's "next" entry has the base address and angle brackets stripped,
                // leaving a relative path the same client can request.
                requestUri = lien.Split(';')[0].Trim().Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

                // The rebuilt requestUri is only requested on the next pass when the link actually
                // names a next page. Otherwise the loop stops here.
                if (lien.IndexOf("next") < 0)
                    break;
            }
            while (true);
            #endregion
            #endregion
            #region Get Collects

            SetQuantite("Collecte de Collections...");

            // Collects are paged exactly like products, with the same 250-item cutoff and the same
            // walk along the link header.
            requestUri = "collects.json?limit=250";
            #region Boucle sur les collects
            do
            {
                response = HttpClientGetAsync(client, requestUri);
                rootCollects = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                lstShopifyCollect.AddRange(rootCollects.collects);
                if (rootCollects.collects.Length < 250)
                    break;
                var liens = response.Headers.GetValues("link");
                var lien = LienSuivant(liens) ?? "";
                requestUri = lien.Split(';')[0].Trim().Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

                if (lien.IndexOf("next") < 0)
                    break;
            }
            while (true);
            #endregion
            #endregion
            #region Get Categories et UM
            // Categories and units of measure are loaded once for the whole run, before the
            // per-product loop.
            List<ShopifySync.Poco.CategorieRensatix> lstCategorieRensatix = shopifySync.GetLstToutesCategorieRensatix(new List<int>());
            List<ShopifySync.Poco.UMRensatix> lstUMRensatix = shopifySync.GetLstUMRensatix();
            List<int> lstModeleActuel = new List<int>();
            #endregion

            #region Sync Produits
            // Nothing below runs when the store returned no products.
            if (lstProductShopify.Count > 0)
            {
                #region Get langue principale Shopify
                // The GraphQL shop locales are queried so the primary one can be chosen. When the
                // response carries no data, the language in the online parameters decides instead:
                // French or both gives "fr", anything else gives "en".
                string req = @"{ shopLocales { locale name primary published } }";
                HttpClient clientGraphQL = shopifySync.BuildHttpClientGraphQL(parametre);
                response = shopifySync.GraphClientSendAsync(clientGraphQL, req);
                ShopifySync.Synchronisation.RootObjectGraphQL rootGraphQL = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                ShopifySync.Poco.Shoplocale shopLocale = null;
                string primLocale = "fr";
                if (rootGraphQL.data != null)
                {
                    shopLocale = rootGraphQL.data.shopLocales.ToList().Find(e => e.primary == true);
                    primLocale = shopLocale.locale;
                }
                else
                {
                    if (parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Francais || parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.LesDeux)
                        primLocale = "fr";
                    else
                        primLocale = "en";
                }
                #endregion

                // compter counts every product, including those skipped below, so the progress bar
                // reaches the total given to SetMax, for example "120 / 120".
                int compter = 0;
                SetMax(lstProductShopify.Count);
                // All local products are read once and then searched in memory for each store
                // product.
                var lstProdSurfa = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                // Maps supplier names as spelled in the store to Rensatix supplier ids. Each
                // spelling is its own key, so two spellings of one supplier point to the same id
                // and Add never meets a duplicate key.
                Dictionary<string, int> dictIdFournOldAvecIdFournRensatix = new Dictionary<string, int>();
                #region Fournisseurs
                dictIdFournOldAvecIdFournRensatix.Add("ArtBéton", 89);
                dictIdFournOldAvecIdFournRensatix.Add("BEAULIEU", 15);
                dictIdFournOldAvecIdFournRensatix.Add("BEAVER", 163);
                dictIdFournOldAvecIdFournRensatix.Add("BMB", 50);
                dictIdFournOldAvecIdFournRensatix.Add("CENTURA", 26);
                dictIdFournOldAvecIdFournRensatix.Add("CERABORD", 27);
                dictIdFournOldAvecIdFournRensatix.Add("CERODEM", 29);
                dictIdFournOldAvecIdFournRensatix.Add("CaliBamboo", 12);
                dictIdFournOldAvecIdFournRensatix.Add("DUBEAU", 86);
                dictIdFournOldAvecIdFournRensatix.Add("GOODFELLOW", 68);
                dictIdFournOldAvecIdFournRensatix.Add("LUSIMAT", 81);
                dictIdFournOldAvecIdFournRensatix.Add("MOHAWK GROUP", 104);
                dictIdFournOldAvecIdFournRensatix.Add("MONO SERRA", 105);
                dictIdFournOldAvecIdFournRensatix.Add("MONOSERRA", 105);
                dictIdFournOldAvecIdFournRensatix.Add("OLYMPIA", 170);
                dictIdFournOldAvecIdFournRensatix.Add("PAVIGRÈS", 33);
                dictIdFournOldAvecIdFournRensatix.Add("QUICKSTYLE", 135);
                dictIdFournOldAvecIdFournRensatix.Add("STEVEN OMNI", 159);
                dictIdFournOldAvecIdFournRensatix.Add("STEVENS OMNI", 159);
                dictIdFournOldAvecIdFournRensatix.Add("Schluter", 26);
                dictIdFournOldAvecIdFournRensatix.Add("TECHNOFIX", 130);
                dictIdFournOldAvecIdFournRensatix.Add("VENTURE", 26);
                dictIdFournOldAvecIdFournRensatix.Add("transiplast", 49);
                #endregion
                int np = 1;
                foreach (var prod in lstProductShopify)
                {
                    compter++;
                    SetProgress(compter);
                    SetQuantite(compter.ToString() + " / " + lstProductShopify.Count.ToString());

                    // Any product whose status is not "active" is skipped, although it still
                    // advances the progress count.
                    if (prod.status != "active")
                        continue;

                    #region PRODUITS
                    // When no suitable first variant is found, the product is only logged by title
                    // and skipped.
                    ShopifySync.Poco.Product.Variant premierVariant = GetPremierVariantAvecSkuProduit3(prod, lstProdSurfa);
                    if (premierVariant == null)
                    {
                        File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit sans skus.txt", prod.title + Environment.NewLine);
                        continue;
                    }

                    string codeproduit = premierVariant.sku;
                    // A first variant not titled "Default Title" marks a product with variants, so
                    // its code gets a master suffix kept within 40 characters. For a 38-character
                    // SKU, " MASTER" makes 45 characters and " MS" makes 41, so the first 37
                    // characters plus " MS" give exactly 40.
                    if (premierVariant.title != "Default Title")
                    {
                        codeproduit = codeproduit + " MASTER";
                        if (codeproduit.Length > 40)
                            codeproduit = premierVariant.sku + " MS";
                        if (codeproduit.Length > 40)
                            codeproduit = premierVariant.sku.Substring(0, 37) + " MS";
                    }

                    // Stock is looked up by Shopify product id with the default Boutique value,
                    // then among archived stock. A product found either way gets no log entry.
                    Entites.Stock stockShopify = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(prod.id, default(ShopifySync.Synchronisation.Boutique));
                    if (stockShopify == null)
                        stockShopify = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyIdArchived(prod.id);

                    if (stockShopify == null)
                    {
                        string titre = prod.title;
                        string code = premierVariant.sku;
                        // The SKU is cut to 40 characters before matching, so a longer SKU matches
                        // only a local number equal to its first 40 characters, compared without
                        // regard to case.
                        if (code.Length > 40)
                            code = code.Substring(0, 40);
                        Entites.Produit produitSurfa = lstProdSurfa.Find(p => p.numero.ToUpper() == code.ToUpper());
                        // Unmatched SKUs go to the to-import log. A matched product goes to the
                        // no-SKU log when it has a master code, any combinations or online
                        // parameters. Only a plain product with none of these goes to the
                        // online-not-linked log.
                        if (produitSurfa == null)
                        {
                            File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\Produit a importer.txt", premierVariant.sku + " ----- " + titre + Environment.NewLine);
                        }
                        else if (!(string.IsNullOrWhiteSpace(Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCodeMasterParVariant(produitSurfa.id, null, null))
                                   && Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNbreCombinaisonsParProduit(produitSurfa.id) <= 0)
                                 || Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produitSurfa.id, null, null) != null)
                        {
                            File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit sans skus.txt", premierVariant.sku + " ----- " + titre + Environment.NewLine);
                        }
                        else
                        {
                            File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit en ligne non linked.txt", premierVariant.sku + " ----- " + titre + Environment.NewLine);
                        }
                    }
                    #endregion

                }
            }
            #endregion
            // The REST client is released here, after the last page request and the product loop.
            client.Dispose();
        }
    }
    #endregion
}
