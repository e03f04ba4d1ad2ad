/*
 * Reads the products and collects of the main Shopify store and reconciles them with the local
 * Rensatix product, stock, option and combination tables. Products and collects are fetched page
 * by page over REST, the shop's primary language is read over GraphQL, and each Shopify product is
 * then matched to a local product by a derived code and checked against the local categories.
 * Matched products get their descriptions, status, weight, tax flag and stock online settings
 * refreshed. Products with real options also have their sub-option names, child products and
 * combinations brought up to date. Progress goes through SetMax, SetProgress and SetQuantite, and
 * lstProduitSur is the in-memory product list that all matching reads and grows.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using ShopifySync.Poco;
using static ShopifySync.Poco.GraphQL;
using RENSATIX.Entites;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {

        /// <summary>
        /// Runs entirely on the calling thread: each response body is read by blocking on .Result,
        /// so the method returns only after all pages, products and variants are processed. It
        /// returns no value; its effects are database writes, text-file appends and progress
        /// updates.
        /// </summary>
        private void UpdateProduitShopifyZenveVelBoutiquePrincipale()
        {
            // The connection string and client id tie this Synchronisation object to the local
            // database. The same sftySync instance supplies the REST and GraphQL clients, the
            // category and unit lists, and the Shopify id writes used through the rest of the
            // method.
            ShopifySync.Synchronisation sftySync = new ShopifySync.Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            // param carries the online-store settings. It is passed to both client builders, and
            // its LangueBoutique is the language fallback when the GraphQL locale query returns no
            // data.
            ShopifySync.Poco.Parametre param = sftySync.GetParametreEnLigne();

            // Lecture des produits
            HttpClient client = sftySync.BuildHttpClient(param);
            // response is reused for every REST and GraphQL call below, so it only ever holds the
            // latest reply.
            HttpResponseMessage response = null;
            // dataProduit and dataCollect hold one deserialized page at a time. Their arrays are
            // copied into the lists below before the next page replaces them.
            Synchronisation.Rootobject dataProduit = null;
            Synchronisation.Rootobject dataCollect = null;

            // lstProduct accumulates every page of products and is the list the main loop
            // iterates.
            List<ShopifySync.Poco.Product> lstProduct = new List<ShopifySync.Poco.Product>();
            List<ShopifySync.Poco.Product.Collect> lstCollect = new List<ShopifySync.Poco.Product.Collect>();
            List<ShopifySync.Poco.Collection> lstColction = new List<ShopifySync.Poco.Collection>();

            // Collecte des produits
            SetQuantite("Collecte de produits en cours...");
            // limit=250 matches the page-size test below, where a page shorter than 250 is taken
            // as the last one. For example, 600 products arrive as pages of 250, 250 and 100, and
            // the third page ends the loop through the break.
            string urlString = "products.json?limit=250";
            do
            {
                // HttpClientGetAsync hands back the response itself, and the body is read by
                // blocking on .Result, so pages are fetched strictly one after another.
                response = HttpClientGetAsync(client, urlString);
                dataProduit = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                lstProduct.AddRange(dataProduit.products);
                // fin de la collecte
                if (dataProduit.products.Length < 250) break;

                // The link header's "next" entry holds the URL for the next page. Removing the base
                // address and the angle brackets leaves a relative path that HttpClientGetAsync
                // can request against the same client.
                IEnumerable<string> values = response.Headers.GetValues("link");
                // A null result from LienSuivant becomes an empty string. That string contains no
                // "next", so the loop ends at the while test.
                string result = (LienSuivant(values) ?? string.Empty).Trim();
                urlString = result.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            }
            while (urlString.IndexOf("next") >= 0);

            // Collecte des collections
            SetQuantite("Collecte de Collections...");
            // Collects are paged the same way as products, with the same 250 limit, short-page
            // break and link-header continuation.
            urlString = "collects.json?limit=250";
            do
            {
                response = HttpClientGetAsync(client, urlString);
                dataCollect = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                lstCollect.AddRange(dataCollect.collects);
                // fin de la collecte
                if (dataCollect.collects.Length < 250) break;

                IEnumerable<string> values = response.Headers.GetValues("link");
                string result = (LienSuivant(values) ?? string.Empty).Trim();
                // As for products, the cleaned link becomes the next relative request path, and
                // the loop stops once it no longer contains "next".
                urlString = result.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            }
            while (urlString.IndexOf("next") >= 0);

            // All local categories and units of measure are loaded once, before the loop, so the
            // per-product category and unit lookups are in-memory Find calls.
            List<CategorieRensatix> lstToutesCategories = sftySync.GetLstToutesCategorieRensatix(new List<int>());
            List<UMRensatix> lstToutesUnitesMesure = sftySync.GetLstUMRensatix();
            // lstCategSurUpdate holds the ids of local products already handled in this run. A
            // second Shopify product that resolves to the same local product is logged as a
            // duplicate and skipped.
            var lstCategSurUpdate = new List<int>();
            // When no products were fetched, nothing below runs and the method goes straight to
            // disposing the REST client.
            if (lstProduct.Count > 0)
            {
                // The GraphQL query asks for every shop locale with its primary flag. The primary
                // locale decides which language the product's own fields are in and which language
                // must be fetched as a translation.
                string requestContent = "{ shopLocales { locale name primary published } }";

                HttpClient clientGraphiQl = sftySync.BuildHttpClientGraphQL(param);
                response = sftySync.GraphClientSendAsync(clientGraphiQl, requestContent);
                Synchronisation.RootObjectGraphQL shopLangue = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;
                Shoplocale shopLocaleDefaut = null;
                string langueDefautProduit = "fr";
                // When data is null the primary locale cannot be read, so the store language from
                // param is used instead: Fr or FrCa gives "fr", and any other value gives "en".
                if (shopLangue.data != null)
                {
                    // Find returns the locale flagged primary, and its locale string is used as
                    // is. Later branches compare langueDefautProduit to "fr" exactly, so any other
                    // value takes the branches where the product's own fields are stored as
                    // English.
                    shopLocaleDefaut = shopLangue.data.shopLocales.ToList().Find(l => l.primary);
                    langueDefautProduit = shopLocaleDefaut.locale;

                } else
                {
                    // fichier de langue du produit = fichier de langue de la boutique
                    if (param.LangueBoutique == ShopifySync.Poco.Parametre.Langue.FrCa || param.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Fr)
                        langueDefautProduit = "fr";
                    else
                        langueDefautProduit = "en";
                }

                // progress counts every Shopify product visited, including skipped ones, so the
                // bar reaches lstProduct.Count at the end.
                int progress = 0;

                SetMax(lstProduct.Count);

                // lstProduitSur is the in-memory copy of the local products. Matching by code
                // reads it, and products saved in the loop are appended so that later Shopify
                // products can find them.
                var lstProduitSur = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();

                var lstCombinaisonSur = new List<Entites.Produit.Option.Combinaison>();
                // codeSkuDiff numbers replacement codes for the whole run. Parent and child
                // products share it, so each collision gets a distinct "CODE N/A #n".
                var codeSkuDiff = 1;
                foreach (var prod in lstProduct)
                {
                    progress++;
                    SetProgress(progress);
                    SetQuantite(progress.ToString() + " / " + lstProduct.Count.ToString());
                    // The returned variant supplies the SKU, title, barcode, weight, price, tax
                    // and inventory fields that stand for the whole product. A null result skips
                    // the product entirely.
                    var codeProd = GetPremierVariantAvecSkuProduit3(prod, lstProduitSur);

                    if (codeProd == null) continue;

                    Entites.Stock stock = null;

                    Entites.Produit produit = null;

                    // codeproduit is the local code this Shopify product is matched under. A
                    // variant title of "Default Title" marks a product without real options, and
                    // its SKU is then used unchanged; otherwise a suffix marks the master product.
                    var codeproduit = codeProd.sku;
                    if (codeProd.title != "Default Title")
                    {
                        codeproduit = codeProd.sku + " MASTER";

                        // The suffix is shortened to stay within 40 characters. A 10-character SKU
                        // gives a 17-character code with " MASTER". A 35-character SKU would reach
                        // 42, so " MS" is used for 38. A 39-character SKU still reaches 42 with "
                        // MS", so it is cut to 37 characters plus " MS", exactly 40.
                        if (codeproduit.Length > 40)
                            codeproduit = codeProd.sku + " MS";

                        if (codeproduit.Length > 40)
                            codeproduit = codeProd.sku.Substring(0, 37) + " MS";
                    }
                    var produitExiste = true;
                    // Both sides are upper-cased, so matching ignores case. produitExiste starts
                    // true and is set to false only inside this block, so from here on true means
                    // no local product carries this code.
                    if (lstProduitSur.Find(p => p.numero.ToUpper() == codeproduit.ToUpper()) != null)
                    {
                        var prodEnMemoire = lstProduitSur.Find(p => p.numero.ToUpper() == codeproduit.ToUpper());

                        if (prodEnMemoire is not null)
                        {
                            // The local active flag is brought in line with the Shopify status at
                            // once and saved. Only the status "active" counts as active, so any
                            // other status deactivates the product.
                            if (prodEnMemoire.actif && prod.status != "active")
                            {
                                prodEnMemoire.actif = false;
                                Entites.Produit.EnregistrerProduit(prodEnMemoire);

                            }
                            else if (!prodEnMemoire.actif && prod.status == "active")
                            {
                                prodEnMemoire.actif = true;
                                Entites.Produit.EnregistrerProduit(prodEnMemoire);
                            }


                        }

                        // produit refers to the same object held in lstProduitSur, so the changes
                        // made below also show in the in-memory list.
                        produit = prodEnMemoire;
                        produitExiste = false;
                    }

                    // A local product already in lstCategSurUpdate was handled by an earlier
                    // Shopify product with the same code. This one is appended to the duplicates
                    // text file with its SKU, title and barcode and is not processed further.
                    if (produit != null && lstCategSurUpdate.Contains(produit.id))
                    {
                        var msg = codeProd.sku + " - " + prod.title + " - " + codeProd.barcode;
                        // CreateDirectory does nothing when the folder already exists, and
                        // AppendAllText creates the file on first use, so the log keeps growing
                        // across runs.
                        System.IO.Directory.CreateDirectory(@"C:\Users\Administrator\Desktop");
                        System.IO.File.AppendAllText(@"C:\Users\Administrator\Desktop\skus en doubles.txt", msg + Environment.NewLine);
                        continue;
                    }
                    CategorieRensatix categorieParent = null;

                    // Only products that already exist locally go further; a null produit ends
                    // this iteration through the else branch.
                    if (produit is not null)
                    {
                        // categorieParent decides stock numbering and is copied to child products,
                        // so the product's category must be among the loaded ones. Without a match
                        // the product is skipped, and only active products are written to the
                        // missing-category text file.
                        categorieParent = lstToutesCategories.Find(c => c.CategorieID == produit.categorie);

                        if (categorieParent == null)
                        {
                            if (prod.status == "active")
                            {
                                var msg = codeProd.sku + " - " + prod.title + " - " + codeProd.barcode;
                                System.IO.Directory.CreateDirectory(@"C:\Users\Administrator\Desktop");
                                System.IO.File.AppendAllText(@"C:\Users\Administrator\Desktop\skus sans categories.txt", msg + Environment.NewLine);
                            }
                            continue;
                        }
                    }
                    else
                        continue;


                    // These eight texts start empty, so any text that neither the GraphQL product
                    // nor its translation supplies stays empty.
                    var descFr = string.Empty;
                    var descAn = string.Empty;

                    var detailFr = string.Empty;
                    var detailAn = string.Empty;

                    var seoFrTitre = string.Empty;
                    var seoAnTitre = string.Empty;

                    var seoFrDesc = string.Empty;
                    var seoAnDesc = string.Empty;

                    ShopifySync.Poco.GraphQL.Product produitGraphiQL = null;
                    // This branch refreshes a local product that already exists. The texts fetched
                    // here feed its descriptions and, if it has none yet, its online parameters.
                    if (produit != null)
                    {
                        // Recording the id marks this local product as handled for the duplicate
                        // test above.
                        lstCategSurUpdate.Add(produit.id);
                        // The GraphQL product supplies the title, description and SEO fields in
                        // the primary language. If it comes back null, neither language branch
                        // runs and every text stays empty.
                        produitGraphiQL = GetProduitGraphiQL(prod.id, sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                        Translation[] tls = null;
                        // With French as the primary language, the GraphQL fields fill the French
                        // texts and the English ones come from the "en" translation. The else
                        // branch mirrors this with the languages swapped.
                        if (langueDefautProduit == "fr" && produitGraphiQL != null)
                        {
                            descFr = produitGraphiQL.title;
                            detailFr = produitGraphiQL.description;
                            if (produitGraphiQL.seo != null)
                            {
                                if (produitGraphiQL.seo.title != null)
                                    seoFrTitre = Convert.ToString(produitGraphiQL.seo.title);

                                if (produitGraphiQL.seo.description != null)
                                    seoFrDesc = Convert.ToString(produitGraphiQL.seo.description);
                            }

                            // Récupère traduction anglaise.
                            tls = GetTranslationProductGraphiQl(prod.id, "en", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (tls != null)
                            {
                                // Translations are matched by key: title, body_html, meta_title
                                // and meta_description map to description, detail, SEO title and
                                // SEO description. Any other key is ignored, and a later duplicate
                                // key overwrites an earlier one.
                                for (int i = 0; i < tls.Length; i++)
                                {
                                    if (tls[i].key == "title") descAn = tls[i].value;
                                    else if (tls[i].key == "body_html") detailAn = tls[i].value;
                                    else if (tls[i].key == "meta_title") seoAnTitre = tls[i].value;
                                    else if (tls[i].key == "meta_description") seoAnDesc = tls[i].value;
                                }

                            }
                        }
                        else if (produitGraphiQL != null)
                        {
                            descAn = produitGraphiQL.title;
                            detailAn = produitGraphiQL.description;
                            if (produitGraphiQL.seo != null)
                            {
                                if (produitGraphiQL.seo.title != null)
                                    seoAnTitre = Convert.ToString(produitGraphiQL.seo.title);

                                if (produitGraphiQL.seo.description != null)
                                    seoAnDesc = Convert.ToString(produitGraphiQL.seo.description);
                            }

                            // Récupère traduction française.
                            tls = GetTranslationProductGraphiQl(prod.id, "fr", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (tls != null)
                            {
                                for (int i = 0; i < tls.Length; i++)
                                {
                                    if (tls[i].key == "title") descFr = tls[i].value;
                                    else if (tls[i].key == "body_html") detailFr = tls[i].value;
                                    else if (tls[i].key == "meta_title") seoFrTitre = tls[i].value;
                                    else if (tls[i].key == "meta_description") seoFrDesc = tls[i].value;
                                }

                            }

                        }

                        // Each description falls back to the other language when its own is blank.
                        // For example, descFr "Chandail" with an empty descAn stores "Chandail" in
                        // both; when both are blank, both are stored as they are.
                        produit.descriptionFr = descFr;
                        if (string.IsNullOrWhiteSpace(descFr) && !string.IsNullOrWhiteSpace(descAn))
                            produit.descriptionFr = descAn;
                        produit.descriptionAn = descAn;
                        if (string.IsNullOrWhiteSpace(descAn) && !string.IsNullOrWhiteSpace(descFr))
                            produit.descriptionAn = descFr;

                        // Actif/Inactif
                        produit.actif = true;
                        // The active flag is set again from the Shopify status, so the value saved
                        // at the end of the iteration matches it even when the earlier immediate
                        // save did not run.
                        if (prod.status != "active")
                        {
                            produit.actif = false;
                        }

                        // The barcode becomes the product's CUP only for a product without
                        // options. For products with variants, each child product gets its own
                        // barcode below.
                        if (codeProd.title == "Default Title")
                            produit.CUP = codeProd.barcode;

                        // The variant weight becomes the product weight, and the weight unit
                        // changes only when Shopify sends one.
                        produit.Poid = Convert.ToDecimal(codeProd.weight);
                        if (!string.IsNullOrWhiteSpace(codeProd.weight_unit))
                        {
                            var uniteMesurePoid = Produit.MesurePoid.kg;
                            // Enum.TryParse<TEnum> with no ignoreCase argument is case-sensitive,
                            // so the Shopify unit text must equal a MesurePoid member name exactly
                            // to be recognized.
                            Enum.TryParse(codeProd.weight_unit, out uniteMesurePoid);
                            produit.UniteMesurePoid = uniteMesurePoid;
                        }

                        produit.EstNonTaxable = !codeProd.taxable;


                        // The existing stock row is loaded so the stock block below only flags it
                        // as sold online. A null result sends this product through the new-stock
                        // path instead.
                        stock = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParIdProduit(produit.id);
                    }
                    else
                    {
                        // This branch builds a new local product when produit is null at this
                        // point. Its code starts as the SKU cut to 40 characters and is replaced
                        // by the master code further down when the variant has real options.
                        produit = new Entites.Produit();

                        produit.DateCreation = DateTime.Now;
                        produit.numero = codeProd.sku;
                        if (produit.numero.Length > 40)
                            produit.numero = codeProd.sku.Substring(0, 40);

                        // Texts are fetched and resolved here exactly as in the branch above, with
                        // the same key mapping and language fallbacks.
                        produitGraphiQL = GetProduitGraphiQL(prod.id, sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                        Translation[] tls = null;
                        if (langueDefautProduit == "fr" && produitGraphiQL != null)
                        {
                            descFr = produitGraphiQL.title;
                            detailFr = produitGraphiQL.description;
                            if (produitGraphiQL.seo != null)
                            {
                                if (produitGraphiQL.seo.title != null)
                                    seoFrTitre = Convert.ToString(produitGraphiQL.seo.title);

                                if (produitGraphiQL.seo.description != null)
                                    seoFrDesc = Convert.ToString(produitGraphiQL.seo.description);
                            }

                            // Récupère traduction anglaise.
                            tls = GetTranslationProductGraphiQl(prod.id, "en", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (tls != null)
                            {
                                for (int i = 0; i < tls.Length; i++)
                                {
                                    if (tls[i].key == "title") descAn = tls[i].value;
                                    else if (tls[i].key == "body_html") detailAn = tls[i].value;
                                    else if (tls[i].key == "meta_title") seoAnTitre = tls[i].value;
                                    else if (tls[i].key == "meta_description") seoAnDesc = tls[i].value;
                                }

                            }
                        }
                        else if (produitGraphiQL != null)
                        {
                            descAn = produitGraphiQL.title;
                            detailAn = produitGraphiQL.description;
                            if (produitGraphiQL.seo != null)
                            {
                                if (produitGraphiQL.seo.title != null)
                                    seoAnTitre = Convert.ToString(produitGraphiQL.seo.title);

                                if (produitGraphiQL.seo.description != null)
                                    seoAnDesc = Convert.ToString(produitGraphiQL.seo.description);
                            }

                            // Récupère traduction française.
                            tls = GetTranslationProductGraphiQl(prod.id, "fr", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (tls != null)
                            {
                                for (int i = 0; i < tls.Length; i++)
                                {
                                    if (tls[i].key == "title") descFr = tls[i].value;
                                    else if (tls[i].key == "body_html") detailFr = tls[i].value;
                                    else if (tls[i].key == "meta_title") seoFrTitre = tls[i].value;
                                    else if (tls[i].key == "meta_description") seoFrDesc = tls[i].value;
                                }

                            }

                        }

                        produit.descriptionFr = descFr;
                        if (string.IsNullOrWhiteSpace(descFr) && !string.IsNullOrWhiteSpace(descAn))
                            produit.descriptionFr = descAn;
                        produit.descriptionAn = descAn;
                        if (string.IsNullOrWhiteSpace(descAn) && !string.IsNullOrWhiteSpace(descFr))
                            produit.descriptionAn = descFr;

                        Sleep(500);
                        // The product's metafields are read over REST to find its base unit. A
                        // reply without metafields leaves the list empty.
                        response = HttpClientGetAsync(client, "products/" + prod.id + "/metafields.json");
                        Synchronisation.Rootobject dataBaseUnit = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                        var lstMetaFieldProduit = new List<Metafield>();
                        if (dataBaseUnit.metafields != null)
                            lstMetaFieldProduit.AddRange(dataBaseUnit.metafields);

                        UMRensatix surfUm = null;
                        // The base-unit metafield may be stored under either the French or the
                        // English key constant, and the first match is used.
                        var metaChampUmBase = lstMetaFieldProduit.Find(m => m.key == METAFIELD_KEY_BASE_UNIT_FR || m.key == METAFIELD_KEY_BASE_UNIT_AN);
                        if (metaChampUmBase is not null && metaChampUmBase.value is not null)
                        {
                            var value = Convert.ToString(metaChampUmBase.value);
                            if (!string.IsNullOrWhiteSpace(value))
                            {
                                // The metafield value is upper-cased and compared with the
                                // upper-cased Code and with CodeAn as stored.
                                surfUm = lstToutesUnitesMesure.Find(u => u.Code.ToUpper() == value.ToUpper() || u.CodeAn == value.ToUpper());
                            }
                        }

                        // Without a usable metafield, the unit with code "CH" is the default. If
                        // that unit is missing too, uniteMesure is left unset.
                        if (surfUm is null)
                        {
                            surfUm = lstToutesUnitesMesure.Find(u => u.Code.ToUpper() == "CH" || u.CodeAn == "CH");
                        }

                        if (surfUm != null)
                            produit.uniteMesure = surfUm.IDUM;

                        produit.categorie = categorieParent.CategorieID;

                        // Both costs start at zero. The average cost may be replaced below by the
                        // stock's purchase cost, depending on the category's reservation mode.
                        produit.coutMoyen = 0.00;
                        produit.coutCatalogue = 0.00;

                        // Produit Actif/Inactif
                        produit.actif = true;
                        if (prod.status != "active")
                        {
                            produit.actif = false;
                        }
                        if (codeProd.title == "Default Title")
                            produit.CUP = codeProd.barcode;

                        produit.Poid = Convert.ToDecimal(codeProd.weight);
                        if (!string.IsNullOrWhiteSpace(codeProd.weight_unit))
                        {
                            var uniteMesurePoid = Produit.MesurePoid.kg;
                            Enum.TryParse(codeProd.weight_unit, out uniteMesurePoid);
                            produit.UniteMesurePoid = uniteMesurePoid;
                        }

                        produit.EstNonTaxable = !codeProd.taxable;

                        // The master code is applied after the other fields, with the same
                        // 40-character shortening as codeproduit above, so a new master product
                        // gets the code that matching looks for.
                        if (codeProd.title != "Default Title")
                        {
                            produit.numero = codeProd.sku + " MASTER";

                            if (produit.numero.Length > 40)
                                produit.numero = codeProd.sku + " MS";

                            if (produit.numero.Length > 40)
                                produit.numero = codeProd.sku.Substring(0, 37) + " MS";
                        }
                    }

                    // stock is null either because a new product was built or because the existing
                    // product has no stock row yet. In both cases the stock is created from the
                    // representative variant.
                    if (stock == null)
                    {
                        stock = new Entites.Stock();
                        stock.dateDebut = DateTime.Now;

                        // The variant price arrives as a decimal (Poco.Product).
                        stock.PrixDetail = Convert.ToDouble(codeProd.price);
                        stock.VenduEnLigne = true;

                        Sleep(500);
                        // The purchase cost is stored on the Shopify inventory item, so it is
                        // fetched separately by the variant's inventory_item_id. Only the first
                        // returned item is read.
                        response = HttpClientGetAsync(client, "inventory_items.json?ids=" + codeProd.inventory_item_id);
                        var dataCost = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;

                        if (dataCost.inventory_items != null && dataCost.inventory_items.Length > 0)
                            if (!string.IsNullOrWhiteSpace(dataCost.inventory_items[0].cost))
                            {
                                stock.coutAchat = Convert.ToDouble(dataCost.inventory_items[0].cost.Replace('.', ',')); ;
                                stock.DernierCout = stock.coutAchat;
                            }

                        // The vendor is looked up first as a supplier name and then as a supplier
                        // number. When neither matches, the stock keeps no supplier.
                        if (!string.IsNullOrWhiteSpace(prod.vendor))
                        {
                            var fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNom(prod.vendor);
                            if (fournisseur == null)
                                fournisseur = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(prod.vendor);

                            if (fournisseur != null)
                                stock.fournisseur = fournisseur.Numero;
                        }

                        // Categories whose mode is not genereStock copy the purchase cost into the
                        // product's average cost and number the stock 0; genereStock categories
                        // number it 1.
                        if (categorieParent.ModeDeReservation != CategorieRensatix.ModeReservation.genereStock)
                        {
                            produit.coutMoyen = stock.coutAchat;
                            stock.numero = 0;
                        }
                        else
                        {
                            stock.numero = 1;
                        }
                    }
                    else
                    {
                        // An existing stock row is only flagged as sold online, and its price,
                        // cost and supplier are left as they are.
                        stock.VenduEnLigne = true;
                    }

                    // produitExiste is true only for a product with no local match, so only such
                    // products are checked for a code already taken in the database. A taken code
                    // is replaced using the run counter, for example "CODE N/A #1" and then "CODE
                    // N/A #2".
                    if (produitExiste)
                    {
                        // Vérifie si le code sku est déjà utilisé.
                        if (Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(produit.numero) != null)
                        {
                            produit.numero = "CODE N/A #" + codeSkuDiff.ToString();
                            codeSkuDiff++;
                        }
                    }

                    // The product is saved before the stock, so stock.idProduit reads its id after
                    // the save. Adding it to lstProduitSur lets later Shopify products match it by
                    // code.
                    Entites.Produit.EnregistrerProduit(produit);
                    if (!lstProduitSur.Contains(produit)) lstProduitSur.Add(produit);

                    stock.idProduit = produit.id;

                    Entites.Stock.EnregistrerStockDB(stock, Util.DatabaseLoggedOn, Util.IPMobile);

                    // Gestion des paramètres sur le stock
                    var stockEnLigne = Entites.Singleton.GetInstance.GetDatabase.GetStock.GetParametreEnLigne(stock.id);
                    // A stock without online parameters gets a default row: no delivery delays,
                    // not shown on the home page and quantity hidden. Backorders follow the
                    // inventory policy, and any policy other than "continue" or "deny" leaves the
                    // new object's default.
                    if (stockEnLigne == null)
                    {
                        stockEnLigne = new Entites.Stock.EnLigne(stock.id);
                        stockEnLigne.IdDelaiLivraisonSansQteEnMain = null;
                        stockEnLigne.IdDelaiLivraisonAvecQteEnMain = null;
                        stockEnLigne.ShowOnHomePage = false;
                        stockEnLigne.ShowQuantity = false;

                        if (codeProd.inventory_policy == "continue")
                            stockEnLigne.AllowBackorder = true;
                        else if (codeProd.inventory_policy == "deny")
                            stockEnLigne.AllowBackorder = false;

                        stockEnLigne.Insert();

                        // The Shopify product id is linked to the stock only when its online row
                        // is first created.
                        sftySync.UpdateProductShopifyID(stock.id, prod.id);
                    }
                    else
                    {
                        // For an existing online row, only the backorder flag is refreshed from
                        // the inventory policy.
                        if (codeProd.inventory_policy == "continue")
                            stockEnLigne.AllowBackorder = true;
                        else if (codeProd.inventory_policy == "deny")
                            stockEnLigne.AllowBackorder = false;

                        stockEnLigne.Update();
                    }

                   // Gestion des paramétres Produit
                    var produitEnLigne = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produit.id);
                    // Product online parameters are written only when none exist yet, so an
                    // existing row keeps its detail and SEO texts. Each text falls back to the
                    // other language when blank, as the descriptions do.
                    if (produitEnLigne == null)
                    {
                        produitEnLigne = new Entites.Produit.EnLigne(0, produit.id);
                        produitEnLigne.DetailFr = detailFr;
                        if (string.IsNullOrWhiteSpace(detailFr) && !string.IsNullOrWhiteSpace(detailAn))
                            produitEnLigne.DetailFr = detailAn;
                        produitEnLigne.DetailAn = detailAn;
                        if (string.IsNullOrWhiteSpace(detailAn) && !string.IsNullOrWhiteSpace(detailFr))
                            produitEnLigne.DetailAn = detailFr;
                        produitEnLigne.SEODescriptionAnglais = seoAnDesc;
                        if (string.IsNullOrWhiteSpace(seoAnDesc) && !string.IsNullOrWhiteSpace(seoFrDesc))
                            produitEnLigne.SEODescriptionAnglais = seoFrDesc;
                        produitEnLigne.SEODescriptionFrancais = seoFrDesc;
                        if (string.IsNullOrWhiteSpace(seoFrDesc) && !string.IsNullOrWhiteSpace(seoAnDesc))
                            produitEnLigne.SEODescriptionFrancais = seoAnDesc;
                        produitEnLigne.SEOTitreAnglais = seoAnTitre;
                        if (string.IsNullOrWhiteSpace(seoAnTitre) && !string.IsNullOrWhiteSpace(seoFrTitre))
                            produitEnLigne.SEOTitreAnglais = seoFrTitre;
                        produitEnLigne.SEOTitreFrancais = seoFrTitre;
                        if (string.IsNullOrWhiteSpace(seoFrTitre) && !string.IsNullOrWhiteSpace(seoAnTitre))
                            produitEnLigne.SEOTitreFrancais = seoAnTitre;

                        produitEnLigne.Insert();
                    }

                    // dictImages maps Shopify image ids to local image ids so that variant images
                    // can be attached to new combinations further down. It stays empty unless
                    // produitExiste is true.
                    var dictImages = new Dictionary<long, int>();
                    if (produitExiste)
                    {
                        if (prod.images!=null)
                        {
                            foreach (var img in prod.images)
                            {
                                if (string.IsNullOrWhiteSpace(img.src))
                                    continue;

                                using (WebClient ws = new WebClient())
                                {
                                    // Each image is downloaded in full and decoded only to learn
                                    // its format. The downloaded bytes themselves are what gets
                                    // stored.
                                    byte[] imgByte = ws.DownloadData(img.src);

                                    using (MemoryStream mStream = new MemoryStream(imgByte))
                                    {
                                        using (System.Drawing.Image imgS = System.Drawing.Image.FromStream(mStream))
                                        {
                                            ImageFormat formatImg = imgS.RawFormat;

                                            // The MIME type comes from the installed decoder whose
                                            // FormatID equals the image's RawFormat GUID, and
                                            // First throws when no decoder matches.
                                            var codec = ImageCodecInfo.GetImageDecoders().First(c =>
                                                          c.FormatID == formatImg.Guid);

                                            string mimeType = codec.MimeType;

                                            // The image is stored as a blob for the product
                                            // entity, and Shopify's alt text and position go into
                                            // the constructor with it.
                                            var imageBD = new Entites.Image(0, produit.id, Entites.Image.Entite.produit,
                                                Convert.ToString(img.alt), img.position, Entites.Image.TypeImage.blob);

                                            imageBD.ByteImage = imgByte;
                                            imageBD.MimeType = mimeType;
                                            imageBD.Insert();

                                            // The Shopify image id is linked to the stock and the
                                            // new local image, and it is recorded in dictImages
                                            // for the combination images below.
                                            sftySync.InsertImageShopifyIDStock(stock.id, img.id, null, imageBD.IdImage);
                                            dictImages.Add(img.id, imageBD.IdImage);
                                        }
                                    }
                                }
                            }
                        }
                        
                    }

                    // Options, sub-options, child products and combinations are handled only for
                    // products with real options, when Shopify sends options and GraphQL data is
                    // available.
                    if (codeProd.title != "Default Title" && prod.options != null && produitGraphiQL != null)
                    {
                        List<Entites.Produit.Option> lstOptions = new List<Entites.Produit.Option>();
                        var lstSousOptions = new List<Entites.Produit.Option.SousOption>();

                        // When produitExiste is true, local options and sub-options are created
                        // from the Shopify ones. Otherwise the product's existing options and all
                        // their sub-options are loaded from the database for matching.
                        if (produitExiste)
                        {
                            foreach (var option in prod.options)
                            {
                                if (string.IsNullOrWhiteSpace(option.name))
                                    continue;

                                var nomOptionfr = string.Empty;
                                var nomOptionAn = string.Empty;

                                // The GraphQL option at the same position supplies the option name
                                // and the id used to fetch its translation.
                                var optionProdGraphiQl = produitGraphiQL.options.ToList().Find(p => p.position == option.position);

                                // The language split is the same as for products: the
                                // primary-language name comes from GraphQL and the other from the
                                // translation's "name" key, and each falls back to the other when
                                // blank.
                                if (langueDefautProduit == "fr")
                                {
                                    // get Translation
                                    nomOptionfr = optionProdGraphiQl.name;
                                    var tls = GetTranslationOptionGraphiQl(optionProdGraphiQl.id, "en", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                    if (tls != null)
                                    {
                                        for (int i = 0; i < tls.Length; i++)
                                        {
                                            if (tls[i].key == "name") nomOptionAn = tls[i].value;
                                        }
                                    }
                                }
                                else
                                {
                                    nomOptionAn = optionProdGraphiQl.name;
                                    var tls = GetTranslationOptionGraphiQl(optionProdGraphiQl.id, "fr", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                    if (tls != null)
                                    {
                                        for (int i = 0; i < tls.Length; i++)
                                        {
                                            if (tls[i].key == "name") nomOptionfr = tls[i].value;
                                        }
                                    }
                                }

                                if (string.IsNullOrWhiteSpace(nomOptionfr) && !string.IsNullOrWhiteSpace(nomOptionAn))
                                    nomOptionfr = nomOptionAn;
                                if (string.IsNullOrWhiteSpace(nomOptionAn) && !string.IsNullOrWhiteSpace(nomOptionfr))
                                    nomOptionAn = nomOptionfr;

                                // Each option is inserted with its Shopify position as order and
                                // its Shopify id. The id is then also recorded through sftySync.
                                var opt = new Entites.Produit.Option(0, produit.id);
                                opt.NomFr = nomOptionfr;
                                opt.NomAn = nomOptionAn;
                                opt.Ordre = option.position;
                                opt.IdShopifyOption = Convert.ToInt64(option.id);
                                opt.Insert();

                                sftySync.UpdateOptionShopifyID(opt.IdOption, option.id);

                                lstOptions.Add(opt);

                                // Each option value becomes a sub-option with the same text in
                                // both languages and an order counting from 1. The names are
                                // translated later, when a variant carrying that value is
                                // processed.
                                int compteurPercalage = 1;
                                foreach (var val in option.values)
                                {
                                    var txtValeurOption = val;
                                    var opSousOption = new Entites.Produit.Option.SousOption(0, opt.IdOption);
                                    opSousOption.NomFr = opSousOption.NomAn = txtValeurOption;
                                    opSousOption.Ordre = compteurPercalage;
                                    opSousOption.Insert();
                                    lstSousOptions.Add(opSousOption);
                                    compteurPercalage++;
                                }
                            }
                        }
                        else
                        {
                            lstOptions = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetOptionsParProduit(produit.id);
                            lstOptions.ForEach(o => lstSousOptions.AddRange(Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetSousOptionsParOption(o.IdOption)));
                        }

                        // Each Shopify variant is resolved to up to three sub-option ids, an
                        // optional child product, and a combination linked to the master product.
                        foreach (var variant in prod.variants)
                        {
                            int idProduitMaitre = produit.id;

                            // Idcomb1 to Idcomb3 stay 0 for any option position that finds no
                            // sub-option.
                            int Idcomb1=0;
                            int Idcomb2=0; 
                            int Idcomb3=0;

                            int idProduitEnfant = 0;
                            // A missing compare-at price stays null here.
                            decimal prix = variant.price;
                            decimal? prixComparer = null;
                            if (variant.compare_at_price.HasValue)
                                prixComparer = variant.compare_at_price;

                            // The weight unit starts as kg and is replaced by the parsed Shopify
                            // unit when one is sent; as above, the parse is case-sensitive.
                            decimal poids = Convert.ToDecimal(variant.weight);
                            var mesurePoids = Produit.MesurePoid.kg;
                            if (!string.IsNullOrWhiteSpace(variant.weight_unit))
                            {
                                Enum.TryParse(variant.weight_unit, out mesurePoids);
                            }

                            // The variant's cost is read from its own inventory item, the same way
                            // as the stock cost above. It stays 0 when no item is returned or the
                            // cost is blank.
                            decimal cout = 0.00M;
                            Sleep(500);
                            response = HttpClientGetAsync(client, "inventory_items.json?ids=" + variant.inventory_item_id);
                            var dataCost = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;

                            if (dataCost.inventory_items != null && dataCost.inventory_items.Length > 0)
                                if (!string.IsNullOrWhiteSpace(dataCost.inventory_items[0].cost))
                                {
                                    cout = Convert.ToDecimal(dataCost.inventory_items[0].cost.Replace('.', ','));
                                }

                            var idOptionFr1 = 0;
                            var idOptionFr2 = 0;
                            var idOptionFr3 = 0;
                            var txtNomFr1 = string.Empty;
                            var txtNomFr2 = string.Empty;
                            var txtNomFr3 = string.Empty;

                            Productvariant variantGraphiQL = null;

                            // The GraphQL variant supplies the title in the primary language, the
                            // selected option values and the id used for its translations.
                            variantGraphiQL = GetProduitVariantGraphiQL(variant.id, sftySync, langueDefautProduit, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                            var variantTitle = variantGraphiQL.title;
                            Translation[] tls = null;
                            // Whichever language is primary, txtNomFr1 ends up with the French
                            // variant title and txtNomFr2 with the English one. tls is kept for
                            // the option-value translations below.
                            if (langueDefautProduit == "fr")
                            {
                                txtNomFr1 = variantTitle;
                                tls = GetTranslationProductVariantGraphiQl(variantGraphiQL.id, "en", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                txtNomFr2 = GetTranslatedOptionValue("title", tls);
                            }
                            else
                            {
                                txtNomFr2 = variantTitle;
                                tls = GetTranslationProductVariantGraphiQl(variantGraphiQL.id, "fr", sftySync, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                txtNomFr1 = GetTranslatedOptionValue("title", tls);
                            }

                            // Each title falls back to the other language when blank. These titles
                            // feed the child product descriptions.
                            if (string.IsNullOrWhiteSpace(txtNomFr1) && !string.IsNullOrWhiteSpace(txtNomFr2))
                                txtNomFr1 = txtNomFr2;
                            if (string.IsNullOrWhiteSpace(txtNomFr2) && !string.IsNullOrWhiteSpace(txtNomFr1))
                                txtNomFr2 = txtNomFr1;


                            // The whole variant title is first tried as a single sub-option name
                            // in either language, ignoring case and outer spaces. This covers
                            // one-option variants such as "Red".
                            if (lstSousOptions.Find(u => u.NomAn.ToUpper() == variantTitle.Trim().ToUpper() || u.NomFr.ToUpper() == variantTitle.Trim().ToUpper()) != null)
                            {
                                var sousOption = lstSousOptions.Find(u => u.NomAn.ToUpper() == variantTitle.Trim().ToUpper() || u.NomFr.ToUpper() == variantTitle.Trim().ToUpper());
                                Idcomb1 = sousOption.IdSousOption;

                                // Traduit marks a sub-option whose names were already set from
                                // Shopify. Only the first variant that reaches it while
                                // produitExiste is true rewrites its names and saves it.
                                if (!sousOption.Traduit && produitExiste)
                                {
                                    sousOption.Traduit = true;

                                    if (variantGraphiQL.selectedOptions != null)
                                    {
                                        // selectedOptions[0] carries the first option's value in
                                        // the primary language. The "option1" translation key
                                        // gives the other language, which falls back to the
                                        // primary value when blank.
                                        var opt = variantGraphiQL.selectedOptions[0];
                                        if (langueDefautProduit == "fr")
                                        {
                                            sousOption.NomFr = opt.value;
                                            sousOption.NomAn = GetTranslatedOptionValue("option1", tls);
                                            if (string.IsNullOrWhiteSpace(sousOption.NomAn)) sousOption.NomAn = sousOption.NomFr;
                                        }
                                        else
                                        {
                                            sousOption.NomAn = opt.value;
                                            sousOption.NomFr = GetTranslatedOptionValue("option1", tls);
                                            if (string.IsNullOrWhiteSpace(sousOption.NomFr)) sousOption.NomFr = sousOption.NomAn;
                                        }

                                        sousOption.Update();
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the title is split on '/' and each part is matched to
                                // a sub-option at the same position. For example, "Red / Large"
                                // gives "Red " and " Large", which after trimming and upper-casing
                                // are matched as "RED" and "LARGE".
                                var arrOption = variantTitle.Split('/');
                                // A part is considered only when the variant has a value for that
                                // option and the split produced enough parts.
                                if (!string.IsNullOrWhiteSpace(variant.option1) && arrOption.Length > 0)
                                {
                                    var ssOption = lstSousOptions.Find(o => o.NomAn.ToUpper() == arrOption[0].ToUpper().Trim() || o.NomFr.ToUpper() == arrOption[0].ToUpper().Trim());
                                    if (ssOption != null)
                                    {
                                        Idcomb1 = ssOption.IdSousOption;
                                        if (!ssOption.Traduit && produitExiste)
                                        {
                                            ssOption.Traduit = true;
                                            if (variantGraphiQL.selectedOptions != null)
                                            {
                                                var opt = variantGraphiQL.selectedOptions[0];
                                                if (langueDefautProduit == "fr")
                                                {
                                                    ssOption.NomFr = opt.value;
                                                    ssOption.NomAn = GetTranslatedOptionValue("option1", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomAn)) ssOption.NomAn = ssOption.NomFr;
                                                }
                                                else
                                                {
                                                    ssOption.NomAn = opt.value;
                                                    ssOption.NomFr = GetTranslatedOptionValue("option1", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomFr)) ssOption.NomFr = ssOption.NomAn;
                                                }

                                                ssOption.Update();
                                            }
                                        }
                                    }

                                }

                                // The second and third parts follow the same rule, using
                                // selectedOptions[1] or [2] and the option2 or option3 translation
                                // keys.
                                if (variant.option2 != null && !string.IsNullOrWhiteSpace(Convert.ToString(variant.option2)) && arrOption.Length > 1)
                                {
                                    var ssOption = lstSousOptions.Find(o => o.NomAn.ToUpper() == arrOption[1].ToUpper().Trim() || o.NomFr.ToUpper() == arrOption[1].ToUpper().Trim());
                                    if (ssOption != null)
                                    {
                                        Idcomb2 = ssOption.IdSousOption;
                                        if (!ssOption.Traduit && produitExiste)
                                        {
                                            ssOption.Traduit = true;
                                            if (variantGraphiQL.selectedOptions != null)
                                            {
                                                var opt = variantGraphiQL.selectedOptions[1];
                                                if (langueDefautProduit == "fr")
                                                {
                                                    ssOption.NomFr = opt.value;
                                                    ssOption.NomAn = GetTranslatedOptionValue("option2", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomAn)) ssOption.NomAn = ssOption.NomFr;
                                                }
                                                else
                                                {
                                                    ssOption.NomAn = opt.value;
                                                    ssOption.NomFr = GetTranslatedOptionValue("option2", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomFr)) ssOption.NomFr = ssOption.NomAn;
                                                }

                                                ssOption.Update();
                                            }
                                        }
                                    }
                                }

                                if (variant.option3 != null && !string.IsNullOrWhiteSpace(Convert.ToString(variant.option3)) && arrOption.Length > 2)
                                {
                                    var ssOption = lstSousOptions.Find(o => o.NomAn.ToUpper() == arrOption[2].ToUpper().Trim() || o.NomFr.ToUpper() == arrOption[2].ToUpper().ToUpper().Trim());
                                    if (ssOption != null)
                                    {
                                        Idcomb3 = ssOption.IdSousOption;
                                        if (!ssOption.Traduit && produitExiste)
                                        {
                                            ssOption.Traduit = true;
                                            if (variantGraphiQL.selectedOptions != null)
                                            {
                                                var opt = variantGraphiQL.selectedOptions[2];
                                                if (langueDefautProduit == "fr")
                                                {
                                                    ssOption.NomFr = opt.value;
                                                    ssOption.NomAn = GetTranslatedOptionValue("option3", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomAn)) ssOption.NomAn = ssOption.NomFr;
                                                }
                                                else
                                                {
                                                    ssOption.NomAn = opt.value;
                                                    ssOption.NomFr = GetTranslatedOptionValue("option3", tls);
                                                    if (string.IsNullOrWhiteSpace(ssOption.NomFr)) ssOption.NomFr = ssOption.NomAn;
                                                }

                                                ssOption.Update();
                                            }
                                        }
                                    }
                                }
                            }


                            // Insert du produit enfant
                            if (!string.IsNullOrWhiteSpace(variant.sku))
                            {

                                // A variant with a SKU gets a child product whose code is the SKU
                                // cut to 40 characters. A variant without one leaves
                                // idProduitEnfant at 0.
                                var numeroProduit = variant.sku;
                                if (numeroProduit.Length > 40)
                                    numeroProduit = variant.sku.Substring(0, 40);

                                // An existing child with that code is updated in place. Its
                                // descriptions are the master's plus the variant title, so
                                // "Chandail" and "Rouge" give "Chandail - Rouge", and unit,
                                // category, status, barcode and weight are copied over.
                                var produitEnfant = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(numeroProduit);
                                if (produitEnfant != null) // update
                                {
                                    idProduitEnfant = produitEnfant.id;

                                    produitEnfant.descriptionFr = produit.descriptionFr + " - " + txtNomFr1;
                                    produitEnfant.descriptionAn = produit.descriptionAn + " - " + txtNomFr2;
                                    produitEnfant.uniteMesure = produit.uniteMesure;
                                    produitEnfant.categorie = categorieParent.CategorieID;
                                    produitEnfant.actif = produit.actif;
                                    produitEnfant.CUP = variant.barcode;
                                    produitEnfant.Poid = poids;
                                    if (!string.IsNullOrWhiteSpace(variant.weight_unit))
                                        produitEnfant.UniteMesurePoid = mesurePoids;

                                    Entites.Produit.EnregistrerProduit(produitEnfant);
                                }
                                else
                                {
                                    // A new child also gets its own stock, priced and costed from
                                    // this variant. The stock is numbered by the same category
                                    // rule as the master stock and uses the same supplier lookup.
                                    Entites.Stock stockEnfant = null;

                                    produitEnfant = new Entites.Produit();
                                    produitEnfant.DateCreation = DateTime.Now;
                                    produitEnfant.numero = variant.sku;
                                    if (produitEnfant.numero.Length > 40)
                                        produitEnfant.numero = variant.sku.Substring(0, 40);
                                    produitEnfant.descriptionFr = produit.descriptionFr + " - " + txtNomFr1;
                                    produitEnfant.descriptionAn = produit.descriptionAn + " - " + txtNomFr2;
                                    produitEnfant.uniteMesure = produit.uniteMesure;
                                    produitEnfant.categorie = categorieParent.CategorieID;
                                    produitEnfant.coutMoyen = 0.00;
                                    produitEnfant.coutCatalogue = 0.00;
                                    produitEnfant.actif = produit.actif;
                                    produitEnfant.CUP = variant.barcode;
                                    produitEnfant.Poid = poids;
                                    if (!string.IsNullOrWhiteSpace(variant.weight_unit))
                                        produitEnfant.UniteMesurePoid = mesurePoids;

                                    stockEnfant = new Entites.Stock();
                                    stockEnfant.dateDebut = DateTime.Now;

                                    stockEnfant.PrixDetail = (double)prix;
                                    stockEnfant.coutAchat = (double)cout;
                                    stockEnfant.DernierCout = stockEnfant.coutAchat;

                                    if (categorieParent.ModeDeReservation != CategorieRensatix.ModeReservation.genereStock)
                                    {
                                        produitEnfant.coutMoyen = stockEnfant.coutAchat;
                                        stockEnfant.numero = 0;
                                    }
                                    else
                                    {
                                        stockEnfant.numero = 1;
                                    }

                                    if (!string.IsNullOrWhiteSpace(prod.vendor))
                                    {
                                        var fourni = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNom(prod.vendor);
                                        if (fourni == null)
                                            fourni = Entites.Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(prod.vendor);

                                        if (fourni != null)
                                            stockEnfant.fournisseur = fourni.Numero;
                                    }

                                    // Vérifie si le code sku est déjà utilisé.
                                    if (produitExiste)
                                    {
                                        // The code collision check shares the run counter with the
                                        // master products.
                                        if (Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(produitEnfant.numero) != null)
                                        {
                                            produitEnfant.numero = "CODE N/A #" + codeSkuDiff.ToString();
                                            codeSkuDiff++;
                                        }
                                    }
                                    // The child is saved before its stock, so
                                    // stockEnfant.idProduit reads the child's id after the save,
                                    // and the child is added to lstProduitSur.
                                    Entites.Produit.EnregistrerProduit(produitEnfant);
                                    lstProduitSur.Add(produitEnfant);
                                    stockEnfant.idProduit = produitEnfant.id;
                                    idProduitEnfant = produitEnfant.id;

                                    Entites.Stock.EnregistrerStockDB(stockEnfant, Util.DatabaseLoggedOn, Util.IPMobile);

                                }

                            }

                            // Insert des combinaisons
                            var combinaison = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonParShopifyId(variant.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            // A combination already linked to this Shopify variant only gets its
                            // child product, cost and price refreshed. A null child is stored when
                            // the variant has no SKU.
                            if (combinaison != null)
                            {
                                if (idProduitEnfant == 0)
                                {
                                    combinaison.IdProduit = null;
                                }
                                else
                                    combinaison.IdProduit = idProduitEnfant;

                                combinaison.Cout = Convert.ToDecimal(cout);
                                combinaison.Prix = Convert.ToDecimal(prix);
                                combinaison.Update();
                            }
                            else
                            {
                                // Otherwise, a combination with the same three sub-option ids is
                                // reused: it is moved to this master product and the variant id is
                                // recorded for it.
                                var comb = Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonParIdSousOptions(Idcomb1, Idcomb2, Idcomb3);
                                if (comb != null)
                                {
                                    comb.IdProduitMaitre = idProduitMaitre;
                                    comb.UpdateProduitMaitre();
                                    sftySync.UpdateCombinaisonShopifyID(idProduitMaitre, Idcomb1, Idcomb2, Idcomb3, variant.id);
                                }
                                else
                                {
                                    // With no match, a new combination is built from the three
                                    // sub-option ids and the master. A null compare-at price
                                    // becomes 0 through Convert.ToDecimal.
                                    combinaison = new Entites.Produit.Option.Combinaison(Idcomb1, Idcomb2, Idcomb3, idProduitMaitre);

                                    if (idProduitEnfant == 0)
                                        combinaison.IdProduit = null;
                                    else
                                        combinaison.IdProduit = idProduitEnfant;

                                    combinaison.Cout = Convert.ToDecimal(cout);
                                    combinaison.Prix = Convert.ToDecimal(prix);
                                    combinaison.PrixComparer = Convert.ToDecimal(prixComparer);
                                    combinaison.Poid = poids;
                                    if (!string.IsNullOrWhiteSpace(variant.weight_unit))
                                        combinaison.UniteMesurePoid = mesurePoids;

                                    combinaison.Insert();
                                    // Image

                                    if (variant.image_id != null && Convert.ToInt64(variant.image_id)>0)
                                    {
                                        // The variant's image is attached only if it was imported
                                        // into dictImages earlier in this product's pass.
                                        int imageId = 0;
                                        if (dictImages.TryGetValue((long)variant.image_id, out imageId))
                                        {
                                            combinaison.InsertImage(imageId, 1);
                                        }
                                    }
                                    // The Shopify variant id is recorded for the new combination
                                    // after its insert.
                                    sftySync.UpdateCombinaisonShopifyID(idProduitMaitre, Idcomb1, Idcomb2, Idcomb3, variant.id);
                                }
                            }
                        }
                    }
                }
            }

            // The REST client is disposed once every product has been handled.
            client.Dispose();
        }

       
    }
}
