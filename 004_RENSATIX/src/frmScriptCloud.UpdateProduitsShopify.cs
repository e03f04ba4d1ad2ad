/*
 * Imports the online store's catalogue into Rensatix once the user confirms. It pages through all
 * products and all collects from the Shopify REST API. For each product already linked to a local
 * stock record, it finds the local category through the product's collections and copies the
 * category's and product's titles, descriptions and SEO text in French and English. It then
 * renames matching options and sub-options and links variant images to option combinations. One
 * HttpClient built from the online parameters serves every REST call, while a GraphQL client reads
 * the shop's primary locale, which decides which language comes straight from Shopify and which
 * comes from translations. Local records are saved product by product, so a run that stops midway
 * leaves the earlier products already updated.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using System.Drawing;

using System.Windows.Forms;
using System.IO;
using System.Net;
using RENSATIX.Entites;
using System.Linq;
using System.Net.Http;
using ShopifySync;
using System.Security.Authentication;
using System.Net.Http.Headers;
using ShopifySync.Poco;
using Microsoft.VisualBasic;
using System.Drawing.Imaging;
using RENSATIX;
using Qios.DevSuite.Components.Ribbon;
using System.Runtime.InteropServices;
using Poco = ShopifySync.Poco;
using Parametre = ShopifySync.Poco.Parametre;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        #region Boutons

        /// <summary>
        /// Runs the whole import inside the click handler. Every response body is read by blocking
        /// on .Result, and progress is reported through SetMax, SetProgress and SetQuantite, with
        /// one progress step for each fetched product, whether or not that product is then skipped.
        /// </summary>
        private void btnUpdateProduitsShopify_Click(object sender, EventArgs e)
        {


            string strMsg = "Désirez-vous vraiment mettre à jours les produits Shopify dans Rensatix?";
            // Answering No returns before any client is built, so nothing is fetched and no local
            // record is touched.
            if (MessageBox.Show(strMsg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.No))
                return;

            // The service object reads the online parameters from the Rensatix connection for the
            // current client. Those parameters configure both the REST client here and the GraphQL
            // client later, so they must be read first.
            Synchronisation serviceUpdate = new Synchronisation(Util.GetConnectionString(), Util.IdClientRensatix);
            Parametre shopifyParametres = serviceUpdate.GetParametreEnLigne();
            HttpClient sharedClient = serviceUpdate.BuildHttpClient(shopifyParametres);


            // These response and body holders are reused by both paging loops and by the category
            // image request further down.
            HttpResponseMessage responseMessage = null;
            ShopifySync.Synchronisation.Rootobject dataJson = null;
            ShopifySync.Synchronisation.Rootobject dataJsonCollects = null;

            // Products, collects and collections are all gathered in memory before any local
            // record is written. A failure during paging therefore changes nothing locally.
            var lstProduits = new List<ShopifySync.Poco.Product>();
            var lstCollects = new List<ShopifySync.Poco.Product.Collect>();
            var lstCollections = new List<ShopifySync.Poco.Collection>();


            // PRODUITS
            SetQuantite("Collecte de produits en cours...");
            // The first page asks for 250 items, the same size the loop compares against to detect
            // the last page. Changing the limit means changing the 250 checks as well.
            string url = "products.json?limit=250";

            // Cursor paging: each pass adds one page of products. A page shorter than 250 ends the
            // loop without reading headers. For example, 600 products arrive as pages of 250, 250
            // and 100, and the third page breaks out.
            do
            {

                responseMessage = HttpClientGetAsync(sharedClient, url);
                dataJson = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result; //Read output asynchronously
                lstProduits.AddRange(dataJson.products);
                if (dataJson.products.Length < 250)
                    break;
                // On a full page, the next address comes from the Link header, which holds an
                // absolute URL wrapped in angle brackets.
                IEnumerable<string> headerValues = responseMessage.Headers.GetValues("link");
                var linkValue = LienSuivant(headerValues) ?? string.Empty;
                // Stripping the base address and the brackets leaves a relative path that the
                // shared client resolves against its BaseAddress. When LienSuivant returns null,
                // the empty string has no "next" in it, so the while test ends the loop.
                url = linkValue.Replace(sharedClient.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (url.IndexOf("next") >= 0);


            // COLLECTS
            SetQuantite("Collecte de Collections...");
            // Collects pair a product id with a custom collection id. Only custom collections are
            // reached this way; smart collections are looked up per product inside the main loop.
            string urlCollect = "collects.json?limit=250";
            // This loop has the same paging rules as the product loop: a short page or a missing
            // next link ends it.
            do
            {
                responseMessage = HttpClientGetAsync(sharedClient, urlCollect);
                dataJsonCollects = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result; //Read output asynchronously
                lstCollects.AddRange(dataJsonCollects.collects);
                if (dataJsonCollects.collects.Length < 250)
                    break;
                IEnumerable<string> headerValues = responseMessage.Headers.GetValues("link");
                var linkValue = LienSuivant(headerValues) ?? string.Empty;
                urlCollect = linkValue.Replace(sharedClient.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            }
            while (urlCollect.IndexOf("next") >= 0);


            // All local categories are loaded once before the product loop, so every title match
            // below searches this in-memory list in its stored order.
            List<CategorieRensatix> lstCategRensatix = serviceUpdate.GetLstToutesCategorieRensatix(new List<int>());
            List<UMRensatix> lstUMRensatix = serviceUpdate.GetLstUMRensatix();


            // Ids of categories already synchronized during this run. Each category is updated,
            // has its SEO copied and has its image fetched only once, even when many products
            // share it.
            List<int> lstIdCategSynchro = new List<int>();

            // With no fetched product, the GraphQL client is never built and the method goes
            // straight to disposing the REST client.
            if (lstProduits.Count > 0)
            {

                // This query lists the shop's locales. The one flagged primary is the language in
                // which Shopify returns titles, descriptions and SEO text directly; the other
                // language comes from translation queries.
                string queryGraphQL = "{ shopLocales { locale name primary published } }";

                HttpClient sharedClientGraphQL = serviceUpdate.BuildHttpClientGraphQL(shopifyParametres);

                responseMessage = serviceUpdate.GraphClientSendAsync(sharedClientGraphQL, queryGraphQL);
                ShopifySync.Synchronisation.RootObjectGraphQL dataJsonGraphQL = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result; //Read output synchronously
                // Later branches compare this locale to "fr" only, so any primary locale other
                // than "fr" is treated as the English side.
                Poco.Shoplocale primaryLanguage = dataJsonGraphQL.data.shopLocales.ToList().Find(l => l.primary);


                // i counts the products reached in the loop and drives the progress bar, which
                // runs from 1 to lstProduits.Count.
                int i = 0;
                SetMax(lstProduits.Count);
                int max = 1;
                foreach (Poco.Product prod in lstProduits)
                {
                    
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + " / " + lstProduits.Count.ToString());
                    // If the helper returns null for this product, the product is skipped before
                    // any database lookup or extra request is made.
                    Poco.Product.Variant firstVariant = GetPremierVariantAvecSkuProduit(prod);
                    if (firstVariant == null)
                        continue;

                    // Only products whose Shopify id is already stored on a local stock record for
                    // the main store are handled. Products with no such record are skipped.
                    Entites.Stock stock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(prod.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                    if (stock == null)
                        continue;
                    // This may be null. It is checked only after category synchronization, so a
                    // stock without a local product can still cause its category to be
                    // synchronized.
                    Produit produitRensatix = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(stock.id);
                    CategorieRensatix categRensatix = null;

                    // A product with no collect is not in any custom collection, so its category
                    // can only be found among the smart collections that contain it.
                    if (lstCollects.Find(c => c.product_id == prod.id) == null)
                    {

                        // Sleep(500) is called before each extra collection request made for a
                        // single product.
                        Sleep(500);

                        List<Poco.Smart_Collections> lstSmart_Collections = new List<Poco.Smart_Collections>();
                        // The product_id filter on smart_collections returns only the smart
                        // collections that contain this product.
                        HttpResponseMessage responseMessageCateg = HttpClientGetAsync(sharedClient, "smart_collections.json?product_id=" + prod.id.ToString());
                        ShopifySync.Synchronisation.Rootobject dataJsonCateg = responseMessageCateg.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result; //Read output asynchronously
                        lstSmart_Collections.AddRange(dataJsonCateg.smart_collections);
                        foreach (Poco.Smart_Collections sc in lstSmart_Collections)
                        {
                            // The match compares the whole collection title, ignoring case, with
                            // either the English or the French description, and the first category
                            // in list order wins. For example, a smart collection titled "CHAISES"
                            // matches a category whose DescriptionFr is "Chaises".
                            categRensatix = lstCategRensatix.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() ||
                                                                                         c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                            if (categRensatix != null)
                            {
                                // The Shopify id is filled in only when the category has none. An
                                // id already held is kept, even if a different collection title
                                // matches.
                                if (!categRensatix.GetShopifyID().HasValue)
                                    categRensatix.SetShopifyID(sc.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                break;
                            }
                        }
                        // If none of the smart collections matches a local category, the product
                        // is skipped.
                        if (categRensatix == null)
                            continue;

                    }
                    else
                    {
                        // A product can sit in several custom collections. Each one is fetched in
                        // collect order, and the break below stops further requests as soon as one
                        // title matches.
                        List<Poco.Product.Collect> lstColCol = lstCollects.FindAll(c => c.product_id == prod.id);
                        foreach (Poco.Product.Collect prodCol in lstColCol)
                        {
                            Sleep(500);

                            HttpResponseMessage responseMessageCateg = HttpClientGetAsync(sharedClient, "collections/" + prodCol.collection_id.ToString() + ".json");
                            ShopifySync.Synchronisation.Rootobject dataJsonCateg = responseMessageCateg.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result; //Read output asynchronously
                            // When the response has no collection, that collect is passed over and
                            // the next one is tried.
                            if (dataJsonCateg.collection != null)
                            {
                                string title = dataJsonCateg.collection.title;
                                categRensatix = lstCategRensatix.Find(c => c.DescriptionAn.ToUpper() == title.ToUpper() ||
                                                                                         c.DescriptionFr.ToUpper() == title.ToUpper());
                                if (categRensatix != null)
                                {
                                    if (!categRensatix.GetShopifyID().HasValue)
                                        categRensatix.SetShopifyID(prodCol.collection_id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                    break;
                                }
                            }
                        }
                    }
                    // If neither branch found a category, the product is skipped entirely,
                    // including its texts, options and images.
                    if (categRensatix == null)
                        continue;

                    // SYNCHRONISATION CATÉGORIE -- UNE SEULE FOIS
                    if (!lstIdCategSynchro.Contains(categRensatix.CategorieID))
                    {
                        // Writes the category's Shopify id through the service, including an id
                        // that was just set on the in-memory category above.
                        serviceUpdate.UpdateCategoryShopifyID(categRensatix.CategorieID, categRensatix.GetShopifyID());
                        Entites.Categories categorieRensatix = Singleton.GetInstance.GetDatabase.GetCategorie.GetCategorieParId(categRensatix.CategorieID);
                        // Marks the category as online. This flag is saved together with the SEO
                        // fields by the single Update call after both languages are filled.
                        categorieRensatix.EnLigne = true;

                        Poco.GraphQL.Collection proOrCustColl = GetCollectionGraphiQL((long)categRensatix.GetShopifyID(), serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                        // When the shop's primary language is French, the collection's own SEO
                        // fields are the French ones. The English SEO comes from the "en"
                        // translations, where meta_title and meta_description are the only keys
                        // used.
                        if (primaryLanguage.locale == "fr" && proOrCustColl != null)
                        {
                            // A null SEO object or a null field leaves the category's existing
                            // value untouched. Only values that are present overwrite it.
                            if (proOrCustColl.seo != null)
                            {
                                if (proOrCustColl.seo.title != null)
                                    categorieRensatix.ESEOTitleFrancais = Convert.ToString(proOrCustColl.seo.title);
                                if (proOrCustColl.seo.description != null)
                                    categorieRensatix.ESEODescriptionFrancais = Convert.ToString(proOrCustColl.seo.description);
                            }

                            Poco.GraphQL.Translation[] lstTrans = GetTranslationCollectionGraphiQl((long)categRensatix.GetShopifyID(), "en", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (lstTrans != null)
                            {
                                for (int j = 0; j < lstTrans.Length; j++)
                                {
                                    if (lstTrans[j].key == "meta_title")
                                        categorieRensatix.ESEOTitleAnglais = lstTrans[j].value;
                                    else if (lstTrans[j].key == "meta_description")
                                        categorieRensatix.ESEODescriptionAnglais = lstTrans[j].value;
                                }
                            }
                        }
                        else if (proOrCustColl != null)
                        {
                            // In the other primary language the roles swap: the collection's own
                            // SEO fields become the English values, and the French values come
                            // from the "fr" translations.
                            if (proOrCustColl.seo != null)
                            {
                                if (proOrCustColl.seo.title != null)
                                    categorieRensatix.ESEOTitleAnglais = Convert.ToString(proOrCustColl.seo.title);
                                if (proOrCustColl.seo.description != null)
                                    categorieRensatix.ESEODescriptionAnglais = Convert.ToString(proOrCustColl.seo.description);
                            }

                            Poco.GraphQL.Translation[] lstTrans = GetTranslationCollectionGraphiQl((long)categRensatix.GetShopifyID(), "fr", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (lstTrans != null)
                            {
                                for (int j = 0; j < lstTrans.Length; j++)
                                {
                                    if (lstTrans[j].key == "meta_title")
                                        categorieRensatix.ESEOTitleFrancais = lstTrans[j].value;
                                    else if (lstTrans[j].key == "meta_description")
                                        categorieRensatix.ESEODescriptionFrancais = lstTrans[j].value;
                                }
                            }
                        }
                        // The category is saved once, after the online flag and the SEO text in
                        // both languages have been set.
                        categorieRensatix.Update();

                        // The image is fetched only when the category has no stored image of the
                        // category type. An existing image is never replaced.
                        Entites.Image imgCategEnLigneRensatix = Singleton.GetInstance.GetDatabase.GetImage.GetImageParIdEntiteEtType(categRensatix.CategorieID, Entites.Image.Entite.categorie);
                        if (imgCategEnLigneRensatix == null)
                        {
                            // The REST collection endpoint is called again to read the image
                            // address, because the GraphQL collection read earlier is used only
                            // for its SEO fields.
                            responseMessage = HttpClientGetAsync(sharedClient, "collections/" + categRensatix.GetShopifyID().ToString() + ".json");
                            ShopifySync.Synchronisation.Rootobject dataJsonCategory = responseMessage.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result; //Read output asynchronously
                            if (dataJsonCategory.collection != null)
                            {
                                Poco.Collection.Image imgCategEnLigne = dataJsonCategory.collection.image;
                                if (imgCategEnLigne != null && !string.IsNullOrWhiteSpace(imgCategEnLigne.src))
                                {
                                    using (WebClient client = new WebClient())
                                    {
                                        // The downloaded bytes are stored exactly as received.
                                        // Decoding them with Image.FromStream only serves to
                                        // identify their format.
                                        byte[] bytes = client.DownloadData(imgCategEnLigne.src);

                                        using (System.IO.MemoryStream stream = new System.IO.MemoryStream(bytes))
                                        {
                                            using (var image = System.Drawing.Image.FromStream(stream))
                                            {
                                                var format = image.RawFormat;
                                                // The MIME type is taken from the decoder whose
                                                // FormatID equals the image's RawFormat GUID; for
                                                // example, a JPEG file yields "image/jpeg".
                                                var codec = ImageCodecInfo.GetImageDecoders().First(c => c.FormatID == format.Guid);
                                                string mimeType = codec.MimeType;

                                                // The new record is built with the category id, the
                                                // category entity type, the collection image's alt
                                                // text and blob storage, and then receives the bytes
                                                // and MIME type before it is inserted.
                                                var imgCateg = new Entites.Image(0, categRensatix.CategorieID, Entites.Image.Entite.categorie, Convert.ToString(imgCategEnLigne.alt), 0, Entites.Image.TypeImage.blob);

                                                imgCateg.ByteImage = bytes;
                                                imgCateg.MimeType = mimeType;
                                                imgCateg.Insert();
                                            }
                                        }
                                    }

                                }
                            }

                        }
                        // The id is recorded only after the category block finishes, so later
                        // products in the same category skip all of the work above.
                        lstIdCategSynchro.Add(categRensatix.CategorieID);
                    }

                    // Every text starts empty so that a missing GraphQL product or missing
                    // translation leaves blanks, which the fallbacks below then fill from the
                    // other language when possible.
                    string productTitleFr = string.Empty;
                    string productTitleAn = string.Empty;
                    string productBodyFr = string.Empty;
                    string productBodyAn = string.Empty;
                    string seoTitleFr = string.Empty;
                    string seoTitleAn = string.Empty;
                    string seoDescriptionFr = string.Empty;
                    string seoDescriptionAn = string.Empty;

                    Poco.GraphQL.Product proOrCust = null;

                    // Products with no local Produit record stop here. Their category has already
                    // been handled above.
                    if (produitRensatix == null)
                        continue;
                    else
                    {
                        

                        // If this returns null, neither language branch runs and all eight texts
                        // stay empty.
                        proOrCust = GetProduitGraphiQL( prod.id, serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                        Poco.GraphQL.Translation[] translatedFields = null;

                        

                        // PRIMARY LANGUAGE = FR
                        if (primaryLanguage.locale == "fr" && proOrCust != null)
                        {
                            // With French as the primary language, the GraphQL title and
                            // description are the French texts. The English texts are then read
                            // from the "en" translations.
                            productTitleFr = proOrCust.title;
                            productBodyFr = proOrCust.description;
                            if (proOrCust.seo != null)
                            {
                                if (proOrCust.seo.title != null)
                                    seoTitleFr = Convert.ToString(proOrCust.seo.title);
                                if (proOrCust.seo.description != null)
                                    seoDescriptionFr = Convert.ToString(proOrCust.seo.description);
                            }

                            // The translation keys title, body_html, meta_title and
                            // meta_description fill the four English fields, and any other key is
                            // ignored. If a key appears twice, its last value wins.
                            translatedFields = GetTranslationProductGraphiQl(prod.id, "en", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (translatedFields != null)
                            {
                                for (int j = 0; j < translatedFields.Length; j++)
                                {
                                    if (translatedFields[j].key == "title")
                                        productTitleAn = translatedFields[j].value;
                                    else if (translatedFields[j].key == "body_html")
                                        productBodyAn = translatedFields[j].value;
                                    else if (translatedFields[j].key == "meta_title")
                                        seoTitleAn = translatedFields[j].value;
                                    else if (translatedFields[j].key == "meta_description")
                                        seoDescriptionAn = translatedFields[j].value;
                                }
                            }

                        }
                        else if (proOrCust != null)
                        {
                            // In the other primary language the GraphQL fields are the English
                            // texts, and the French texts come from the "fr" translations using
                            // the same four keys.
                            productTitleAn = proOrCust.title;
                            productBodyAn = proOrCust.description;
                            if (proOrCust.seo != null)
                            {
                                if (proOrCust.seo.title != null)
                                    seoTitleAn = Convert.ToString(proOrCust.seo.title);
                                if (proOrCust.seo.description != null)
                                    seoDescriptionAn = Convert.ToString(proOrCust.seo.description);
                            }

                            translatedFields = GetTranslationProductGraphiQl(prod.id, "fr", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (translatedFields != null)
                            {
                                for (int j = 0; j < translatedFields.Length; j++)
                                {
                                    if (translatedFields[j].key == "title")
                                        productTitleFr = translatedFields[j].value;
                                    else if (translatedFields[j].key == "body_html")
                                        productBodyFr = translatedFields[j].value;
                                    else if (translatedFields[j].key == "meta_title")
                                        seoTitleFr = translatedFields[j].value;
                                    else if (translatedFields[j].key == "meta_description")
                                        seoDescriptionFr = translatedFields[j].value;
                                }
                            }

                        }


                        // PERSONNALISER LA DESCRIPTION DES PRODUITS RENSATIX
                        produitRensatix.descriptionFr = productTitleFr;
                        // Each language falls back to the other when it is blank. For example, a
                        // French title of "Chaise" with a blank English title gives "Chaise" for
                        // both descriptions.
                        if (string.IsNullOrWhiteSpace(productTitleFr) && !string.IsNullOrWhiteSpace(productTitleAn))
                            produitRensatix.descriptionFr = productTitleAn;


                        produitRensatix.descriptionAn = productTitleAn;
                        if (string.IsNullOrWhiteSpace(productTitleAn) && !string.IsNullOrWhiteSpace(productTitleFr))
                            produitRensatix.descriptionAn = productTitleFr;



                        // The product record is saved here with only its two titles changed. The
                        // longer texts go to the online parameters record below.
                        Produit.EnregistrerProduit(produitRensatix);

                        Produit.EnLigne parametreEnLigne = Singleton.GetInstance.GetDatabase.GetProduit.GetParametreEnLigne(produitRensatix.id);
                        // A product with no online parameters record keeps its updated titles, but
                        // its details and SEO fields are not written.
                        if (parametreEnLigne != null)
                        {
                            // The details, the SEO descriptions and the SEO titles each follow the
                            // same rule as the titles: keep the value for its own language, or
                            // take the other language's value when the own one is blank.
                            parametreEnLigne.DetailFr = productBodyFr;
                            if (string.IsNullOrWhiteSpace(productBodyFr) && !string.IsNullOrWhiteSpace(productBodyAn))
                                parametreEnLigne.DetailFr = productBodyAn;

                            parametreEnLigne.DetailAn = productBodyAn;
                            if (string.IsNullOrWhiteSpace(productBodyAn) && !string.IsNullOrWhiteSpace(productBodyFr))
                                parametreEnLigne.DetailAn = productBodyFr;

                            parametreEnLigne.SEODescriptionAnglais = seoDescriptionAn;
                            if (string.IsNullOrWhiteSpace(seoDescriptionAn) && !string.IsNullOrWhiteSpace(seoDescriptionFr))
                                parametreEnLigne.SEODescriptionAnglais = seoDescriptionFr;

                            parametreEnLigne.SEODescriptionFrancais = seoDescriptionFr;
                            if (string.IsNullOrWhiteSpace(seoDescriptionFr) && !string.IsNullOrWhiteSpace(seoDescriptionAn))
                                parametreEnLigne.SEODescriptionFrancais = seoDescriptionAn;

                            parametreEnLigne.SEOTitreAnglais = seoTitleAn;
                            if (string.IsNullOrWhiteSpace(seoTitleAn) && !string.IsNullOrWhiteSpace(seoTitleFr))
                                parametreEnLigne.SEOTitreAnglais = seoTitleFr;

                            parametreEnLigne.SEOTitreFrancais = seoTitleFr;
                            if (string.IsNullOrWhiteSpace(seoTitleFr) && !string.IsNullOrWhiteSpace(seoTitleAn))
                                parametreEnLigne.SEOTitreFrancais = seoTitleAn;

                            parametreEnLigne.Update();
                        }
                    }

                    // Maps each Shopify image id to the id of the local image for this stock. Only
                    // images already stored locally, with an id above 0, are included, so a
                    // variant whose image was never imported gets no image link.
                    Dictionary<long, int> dicIdImg = new Dictionary<long, int>();
                    if (prod.images != null)
                    {
                        foreach (Poco.Product.Image1 img1 in prod.images)
                        {
                            if (string.IsNullOrWhiteSpace(img1.src))
                                continue;

                            int imageId = Singleton.GetInstance.GetDatabase.GetImage.GetIdImageParStockEtShopifyID(stock.id, img1.id);
                            if (imageId > 0)
                                dicIdImg.Add(img1.id, imageId);
                        }
                    }

                    // Shopify names the single variant of a product without options "Default
                    // Title". Such products, products without options, and products with no
                    // GraphQL data skip option and variant work entirely.
                    if (firstVariant.title != "Default Title" && prod.options != null && proOrCust != null)
                    {

                        // lstSousOptions collects only the sub-options of local options matched in
                        // the loop below. Variant values are later searched in this list alone.
                        List<Entites.Produit.Option> lstOptionsProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetOptionsParProduit(produitRensatix.id);
                        List<Produit.Option.SousOption> lstSousOptions = new List<Produit.Option.SousOption>();

                        foreach (Poco.Product.Option option in prod.options)
                        {
                            //LA NOPTION EST EXCLUE DE L'EXPORT RENSATIX = NE PAS INCLURE
                            if (string.IsNullOrWhiteSpace(option.name))
                                continue;


                            string namefr = string.Empty;
                            string namean = string.Empty;


                            // REST options and GraphQL options are paired by position, the same
                            // number that is later stored as the local option order.
                            Poco.GraphQL.Option prodOption = proOrCust.options.ToList().Find(p => p.position == option.position);

                            Produit.Option optionRensatix;

                            // PRIMARY LANGUAGE = FR
                            if (primaryLanguage.locale == "fr")
                            {

                                namefr = prodOption.name;
                                // Option name translations use the single key "name". A blank
                                // result falls back to the primary-language name a few lines
                                // further down.
                                Poco.GraphQL.Translation[] translatedFields = GetTranslationOptionGraphiQl(prodOption.id, "en", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                                if (translatedFields != null)
                                {
                                    for (int j = 0; j < translatedFields.Length; j++)
                                    {
                                        if (translatedFields[j].key == "name")
                                            namean = translatedFields[j].value;
                                    }
                                }

                            }
                            else
                            {
                                namean = prodOption.name;
                                Poco.GraphQL.Translation[] translatedFields = GetTranslationOptionGraphiQl(prodOption.id, "fr", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                                if (translatedFields != null)
                                {
                                    for (int j = 0; j < translatedFields.Length; j++)
                                    {
                                        if (translatedFields[j].key == "name")
                                            namefr = translatedFields[j].value;
                                    }
                                }

                            }

                            if (string.IsNullOrWhiteSpace(namefr) && !string.IsNullOrWhiteSpace(namean))
                                namefr = namean;

                            if (string.IsNullOrWhiteSpace(namean) && !string.IsNullOrWhiteSpace(namefr))
                                namean = namefr;

                            // A local option matches when its trimmed French name equals the
                            // French name, or its trimmed English name equals the English name,
                            // ignoring case. For example, "Couleur" matches a stored NomFr of
                            // "couleur ". The first match in list order wins.
                            optionRensatix = lstOptionsProduit.Find(o => o.NomFr.Trim().ToUpper() == namefr.Trim().ToUpper() || o.NomAn.Trim().ToUpper() == namean.Trim().ToUpper());


                            if (optionRensatix == null)
                                continue;

                            // The matched option takes the store's names in both languages and the
                            // store's position as its Ordre. The local order then follows
                            // Shopify's option order.
                            optionRensatix.NomFr = namefr;
                            optionRensatix.NomAn = namean;

                            optionRensatix.Ordre = option.position;


                            optionRensatix.Update();

                            // The Shopify option id is saved on the local option through the
                            // service, keyed by the local option id.
                            serviceUpdate.UpdateOptionShopifyID(optionRensatix.IdOption, option.id);

                            // Sub-options are loaded only for options that matched, so an option
                            // that is not found locally contributes no values to variant matching.
                            lstSousOptions.AddRange(Singleton.GetInstance.GetDatabase.GetProduit.GetSousOptionsParOption(optionRensatix.IdOption));

                        }

                        // The product's combinations are loaded once and then searched for each
                        // variant.
                        List<Produit.Option.Combinaison> lstCombinaisons = Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonsParProduit(produitRensatix.id);

                        foreach (Poco.Product.Variant var in prod.variants)
                        {
                            int productIdSelonSku = produitRensatix.id;
                            int imageID = 0;
                            int idsousoption1 = 0;
                            int idsousoption2 = 0;
                            int idsousoption3 = 0;

                            string productTitleFrVariant = string.Empty;
                            string productTitleAnVariant = string.Empty;

                            // Each variant costs one GraphQL read for the variant and one more for
                            // its translations, and both run even when no combination ends up
                            // matching.
                            Poco.GraphQL.Productvariant proOrCustVariant = GetProduitVariantGraphiQL(var.id, serviceUpdate, primaryLanguage.locale, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            string title = proOrCustVariant.title;
                            Poco.GraphQL.Translation[] translatedFields = null;

                            // PRIMARY LANGUAGE = FR
                            if (primaryLanguage.locale == "fr")
                            {
                                productTitleFrVariant = title;
                                translatedFields = GetTranslationProductVariantGraphiQl(proOrCustVariant.id, "en", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                // The translated variant title is read under the key "title". The
                                // same translation array is reused below for the option1, option2
                                // and option3 values.
                                productTitleAnVariant = GetTranslatedOptionValue("title", translatedFields);

                            }
                            else
                            {
                                productTitleAnVariant = title;
                                translatedFields = GetTranslationProductVariantGraphiQl(proOrCustVariant.id, "fr", serviceUpdate, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                productTitleFrVariant = GetTranslatedOptionValue("title", translatedFields);
                            }


                            // The variant titles use the same fallback between languages as the
                            // product titles, which matters for the SKU descriptions built below.
                            if (string.IsNullOrWhiteSpace(productTitleFrVariant) && !string.IsNullOrWhiteSpace(productTitleAnVariant))
                                productTitleFrVariant = productTitleAnVariant;

                            if (string.IsNullOrWhiteSpace(productTitleAnVariant) && !string.IsNullOrWhiteSpace(productTitleFrVariant))
                                productTitleAnVariant = productTitleFrVariant;


                            // The first attempt treats the whole variant title as one sub-option
                            // name. This covers single-option variants, where the title equals the
                            // option value, for example "Rouge".
                            Produit.Option.SousOption sousOption01 = lstSousOptions.Find(u => u.NomAn.ToUpper() == title.Trim().ToUpper() ||
                                                                                              u.NomFr.ToUpper() == title.Trim().ToUpper());

                            if (sousOption01 != null)
                            {
                                idsousoption1 = sousOption01.IdSousOption;
                                // Traduit marks a sub-option already renamed in this list. The
                                // first variant that names it sets both names, and later variants
                                // only reuse its id.
                                if (!sousOption01.Traduit)
                                {
                                    sousOption01.Traduit = true;
                                    if (proOrCustVariant.selectedOptions != null)
                                    {

                                        // selectedOptions[0] holds the option1 value in the
                                        // primary language, and the translation key option1 gives
                                        // the other language. A blank translation copies the
                                        // primary value.
                                        Poco.GraphQL.Selectedoption opt1 = proOrCustVariant.selectedOptions[0];
                                        if (primaryLanguage.locale == "fr")
                                        {
                                            sousOption01.NomFr = opt1.value;
                                            sousOption01.NomAn = GetTranslatedOptionValue("option1", translatedFields);

                                            if (string.IsNullOrWhiteSpace(sousOption01.NomAn))
                                                sousOption01.NomAn = sousOption01.NomFr;
                                        }
                                        else
                                        {
                                            sousOption01.NomAn = opt1.value;
                                            sousOption01.NomFr = GetTranslatedOptionValue("option1", translatedFields);

                                            if (string.IsNullOrWhiteSpace(sousOption01.NomFr))
                                                sousOption01.NomFr = sousOption01.NomAn;
                                        }
                                        sousOption01.Update();
                                    }

                                }


                            }
                            else
                            {

                                // Otherwise the title is split on '/'. For example, "Rouge / L /
                                // Coton" gives "Rouge ", " L " and " Coton"; each part is trimmed
                                // and upper-cased before comparison. Part k is used only when the
                                // variant's option k+1 is not blank and the title has that many
                                // parts.
                                string[] strTitle = title.Split('/');


                                if (!string.IsNullOrWhiteSpace(var.option1) && strTitle.Length > 0)
                                {
                                    Produit.Option.SousOption sousOption1 = lstSousOptions.Find(o => o.NomAn.ToUpper() == strTitle[0].ToUpper().Trim() ||
                                                                                                     o.NomFr.ToUpper() == strTitle[0].ToUpper().Trim());
                                    if (sousOption1 != null)
                                    {
                                        idsousoption1 = sousOption1.IdSousOption;
                                        if (!sousOption1.Traduit)
                                        {
                                            sousOption1.Traduit = true;
                                            if (proOrCustVariant.selectedOptions != null)
                                            {

                                                Poco.GraphQL.Selectedoption opt1 = proOrCustVariant.selectedOptions[0];
                                                if (primaryLanguage.locale == "fr")
                                                {
                                                    sousOption1.NomFr = opt1.value;
                                                    sousOption1.NomAn = GetTranslatedOptionValue("option1", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption1.NomAn))
                                                        sousOption1.NomAn = sousOption1.NomFr;
                                                }
                                                else
                                                {
                                                    sousOption1.NomAn = opt1.value;
                                                    sousOption1.NomFr = GetTranslatedOptionValue("option1", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption1.NomFr))
                                                        sousOption1.NomFr = sousOption1.NomAn;
                                                }
                                                sousOption1.Update();
                                            }

                                        }
                                    }
                                }
                                
                                // option2 is converted with Convert.ToString before the blank
                                // test. The second title part is compared with the sub-option
                                // names in either language.
                                if (var.option2 != null && !string.IsNullOrWhiteSpace(Convert.ToString(var.option2)) && strTitle.Length > 1)
                                {
                                    Produit.Option.SousOption sousOption2 = lstSousOptions.Find(o => o.NomAn.ToUpper() == strTitle[1].ToUpper().Trim() || 
                                                                                                     o.NomFr.ToUpper() == strTitle[1].ToUpper().Trim());
                                    if (sousOption2 != null)
                                    {
                                        idsousoption2 = sousOption2.IdSousOption;
                                        if (!sousOption2.Traduit)
                                        {
                                            sousOption2.Traduit = true;
                                            if (proOrCustVariant.selectedOptions != null)
                                            {

                                                // selectedOptions[1] pairs with the option2
                                                // translation key, in the same way index 0 pairs
                                                // with option1.
                                                Poco.GraphQL.Selectedoption opt2 = proOrCustVariant.selectedOptions[1];
                                                if (primaryLanguage.locale == "fr")
                                                {
                                                    sousOption2.NomFr = opt2.value;
                                                    sousOption2.NomAn = GetTranslatedOptionValue("option2", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption2.NomAn))
                                                        sousOption2.NomAn = sousOption2.NomFr;
                                                }
                                                else
                                                {
                                                    sousOption2.NomAn = opt2.value;
                                                    sousOption2.NomFr = GetTranslatedOptionValue("option2", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption2.NomFr))
                                                        sousOption2.NomFr = sousOption2.NomAn;
                                                }
                                                sousOption2.Update();
                                            }

                                        }
                                    }
                                }

                                if (var.option3 != null && !string.IsNullOrWhiteSpace(Convert.ToString(var.option3)) && strTitle.Length > 2)
                                {
                                    Produit.Option.SousOption sousOption3 = lstSousOptions.Find(o => o.NomAn.ToUpper() == strTitle[2].ToUpper().Trim() || 
                                                                                                     o.NomFr.ToUpper() == strTitle[2].ToUpper().ToUpper().Trim());
                                    if (sousOption3 != null)
                                    {
                                        idsousoption3 = sousOption3.IdSousOption;
                                        if (!sousOption3.Traduit)
                                        {
                                            sousOption3.Traduit = true;
                                            if (proOrCustVariant.selectedOptions != null)
                                            {

                                                // The third title part pairs with selectedOptions[2]
                                                // and the option3 translation key.
                                                Poco.GraphQL.Selectedoption opt3 = proOrCustVariant.selectedOptions[2];
                                                if (primaryLanguage.locale == "fr")
                                                {
                                                    sousOption3.NomFr = opt3.value;
                                                    sousOption3.NomAn = GetTranslatedOptionValue("option3", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption3.NomAn))
                                                        sousOption3.NomAn = sousOption3.NomFr;
                                                }
                                                else
                                                {
                                                    sousOption3.NomAn = opt3.value;
                                                    sousOption3.NomFr = GetTranslatedOptionValue("option3", translatedFields);

                                                    if (string.IsNullOrWhiteSpace(sousOption3.NomFr))
                                                        sousOption3.NomFr = sousOption3.NomAn;
                                                }
                                                sousOption3.Update();
                                            }

                                        }
                                    }
                                }
                            }

                            // When the variant's SKU matches a local product number, that
                            // product's descriptions become the parent's description, " - " and
                            // the variant title. For example, "Chaise" and "Rouge / L" give
                            // "Chaise - Rouge / L".
                            if (!string.IsNullOrWhiteSpace(var.sku))
                            {
                                Produit produitSelonSku = Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParNumero(var.sku);
                                if (produitSelonSku != null)
                                {
                                    productIdSelonSku = produitSelonSku.id;
                                    produitSelonSku.descriptionFr = produitRensatix.descriptionFr + " - " + productTitleFrVariant;
                                    produitSelonSku.descriptionAn = produitRensatix.descriptionAn + " - " + productTitleAnVariant;
                                    Produit.EnregistrerProduit(produitSelonSku);
                                }
                            }


                            // The combination must match all three sub-option ids, with 0 standing
                            // for positions that were not found. For example, ids 12 and 30 with
                            // no third value look for (12, 30, 0). When nothing matches, the
                            // variant's image is skipped.
                            Produit.Option.Combinaison combi = lstCombinaisons.Find(c => c.IdSousOption01 == idsousoption1 && c.IdSousOption02 == idsousoption2 && c.IdSousOption03 == idsousoption3);
                            if (combi == null)
                                continue;


                            // Only a positive image id that maps to a local image through dicIdImg
                            // is attached to the combination.
                            if (var.image_id != null && Convert.ToInt64(var.image_id) > 0)
                            {
                                int idImage = 0;
                                if (dicIdImg.TryGetValue((long)var.image_id, out idImage))
                                {
                                    combi.InsertImage(idImage, 1);
                                }
                            }
                        }

                    }
                }
            }
            // The shared REST client is disposed once, after every REST call that uses it has been
            // made.
            sharedClient.Dispose();
        }
        #endregion

    }
}
