/*
 * Pulls product, collect and stock data from Shopify shops and the local database to find and
 * merge duplicate products, drop duplicate online stock links, copy each product's vendor into its
 * collection, and list active products with no matching SKU. The Shopify routines page through
 * REST results 250 at a time, following the "next" URL from the link header until a short page or
 * a missing link ends the loop. The duplicate routines load the duplicate rows once, take one row
 * per key and re-filter the full list for each key. Every routine reports progress through SetMax,
 * SetProgress and SetQuantite, using a 1-based counter and an "i / total" text.
 */
using Qios.DevSuite.Components.Ribbon;
using ShopifySync;
using ShopifySync.Poco;

using RENSATIX.Entites;
using static RENSATIX.Entites.GetDatabase;
using static RENSATIX.Entites.GetDatabase2;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using LocalisationStock = RENSATIX.Entites.LocalisationStock;

namespace RENSATIX
{
    public partial class frmScriptCloud : QRibbonForm
    {
        private void UpdateProduitShopify2()
        {
            Synchronisation sync = new Synchronisation(Util.GetConnectionString(null, true), Util.IdClientRensatix);

            ShopifySync.Poco.Parametre parametre = sync.GetParametreEnLigne();

            // The client targets the second online shop. Its BaseAddress is what gets stripped
            // from each "next" link below, so the next request stays relative to it.
            HttpClient client = sync.BuildHttpClient(parametre, Synchronisation.Boutique.EnLigne2);

            HttpResponseMessage response = null;
            Synchronisation.Rootobject root = null;

            Synchronisation.Rootobject rootCollect = null;

            List<Product> lstShopifyProduct = new List<Product>();
            List<Product.Collect> lstShopifyCollect = new List<Product.Collect>();
            List<Collection> lstCollection = new List<Collection>();

            SetQuantite("Collecte de produits en cours...");

            // The limit of 250 must match the page-size test in the loop: a page with fewer items
            // is taken as the last one.
            string requestUrl = "products.json?limit=250";

            do
            {
                response = HttpClientGetAsync(client, requestUrl);

                root = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                lstShopifyProduct.AddRange(root.products);

                // Example: with 600 products the pages hold 250, 250 and 100 items, so the third
                // page ends the loop without reading its link header.
                if (root.products.Length < 250)
                    break;

                IEnumerable<string> values = response.Headers.GetValues("link");
                string firstValue = LienSuivant(values) ?? string.Empty;
                // The link header's "next" entry is made relative to the client base address and
                // stripped of its angle brackets. The loop stops when the header has no "next"
                // entry.
                requestUrl = firstValue.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (requestUrl.IndexOf("next") >= 0);

            SetQuantite("Collecte de Collections...");

            // Collects are paged the same way as products, with the same limit of 250 and the same
            // short-page test.
            requestUrl = "collects.json?limit=250";

            do
            {
                response = HttpClientGetAsync(client, requestUrl);

                rootCollect = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                lstShopifyCollect.AddRange(rootCollect.collects);

                if (rootCollect.collects.Length < 250)
                    break;

                IEnumerable<string> values = response.Headers.GetValues("link");
                string firstValue = LienSuivant(values) ?? string.Empty;
                requestUrl = firstValue.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (requestUrl.IndexOf("next") >= 0);

            List<CategorieRensatix> lstCatRensatix = sync.GetLstToutesCategorieRensatix(new List<int>());
            List<UMRensatix> lstUmSurf = sync.GetLstUMRensatix();

            List<int> lstShopifyIdNoHeader = new List<int>();

            if (lstShopifyProduct.Count > 0)
            {
                // This GraphQL query asks for the shop's locales. The primary one sets the
                // language when the response has data.
                string jsonCommande = "{ shopLocales { locale name primary published } }";
                var httpClientGraphQL = sync.BuildHttpClientGraphQL(parametre, Synchronisation.Boutique.EnLigne2);
                response = sync.GraphClientSendAsync(httpClientGraphQL, jsonCommande);
                var root2a = response.Content.ReadAsAsync<Synchronisation.RootObjectGraphQL>().Result;

                Shoplocale shopLocale = null;
                string langue = "fr";

                if (root2a.data != null)
                {
                    // The locale flagged primary is used. When the response has no data, the
                    // language falls back to the shop setting, with English mapped to "en" and
                    // anything else to "fr".
                    shopLocale = root2a.data.shopLocales.ToList().Find(l => l.primary);
                    langue = shopLocale.locale;
                }
                else
                {
                    if (parametre.LangueBoutique2 == ShopifySync.Poco.Parametre.Langue.anglais)
                        langue = "en";
                    else
                        langue = "fr";
                }

                int i = 0;
                SetMax(lstShopifyProduct.Count);

                // Every local product is loaded once before the loop, so the per-product SKU
                // lookup searches this list instead of querying again.
                List<Entites.Produit> lstProduitAttibues = Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();

                foreach (Product product in lstShopifyProduct)
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + " / " + lstShopifyProduct.Count.ToString());

                    if (product.status != "active")
                    {

                    }
                    else
                    {
                        // For active products only, the first variant whose SKU matches a local
                        // product is looked up. A null result means no variant could be tied to
                        // the catalogue.
                        Product.Variant variant = GetPremierVariantAvecSkuProduit3(product, lstProduitAttibues);
                        if (variant == null)
                        {
                            string notSynchroLine = product.title;
                            // The title of each unmatched product is appended to a local text
                            // file, one per line, so the list builds up over repeated runs.
                            File.AppendAllText(@"C:\Users\Utilisateur\Desktop\produit sans skus.txt", notSynchroLine + Environment.NewLine);
                        }
                    }
                }
            }

            // The REST client is disposed only after both paging loops and the product scan have
            // finished.
            client.Dispose();
        }

        private void DesactiverDoublon()
        {
            List<ProduitDoublon> lstDoublon = ProduitDoublon.GetLstDoublonsCup();
            // One row is kept per distinct Cup value to drive the loop. The match below trims and
            // upper-cases both sides, so "ab1 " and "AB1" are separate keys here but each finds
            // both rows.
            List<ProduitDoublon> lstCupTemp = lstDoublon.GroupBy(h => h.Cup).Select(u => u.First()).ToList();

            int i = 0;
            SetMax(lstCupTemp.Count);

            foreach (ProduitDoublon cup in lstCupTemp)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstCupTemp.Count.ToString());

                List<ProduitDoublon> lstADesactiver = lstDoublon.FindAll(d => d.Cup.Trim().ToUpper() == 
                                                      cup.Cup.Trim().ToUpper());

                // A key with a single product has no duplicate, so nothing is changed for it.
                if (lstADesactiver.Count <= 1)
                    continue;

                // The product to keep is chosen in order: the first one sold online or a variant,
                // otherwise the first with a nonzero on-hand-and-ordered quantity, otherwise the
                // first row.
                ProduitDoublon produitAConserver = lstADesactiver.Find(d => d.VenduEnLigne || d.EstVariant);

                if (produitAConserver == null)
                {
                    produitAConserver = lstADesactiver.Find(d => d.QteEnMainEtComm != 0);
                }
                if (produitAConserver == null)
                {
                    produitAConserver = lstADesactiver[0];
                }

                List<ProduitDoublon> lstADesactiverTemp = lstADesactiver.FindAll(c => c.IdProduit !=
                                                          produitAConserver.IdProduit);

                // Only duplicates that are neither sold online nor variants are changed. Those
                // holding quantity first have their stock moved onto the kept product. The rest
                // are only passed to UpdateProduitInactifEtCup.
                foreach (ProduitDoublon produitADesactiver in lstADesactiverTemp)
                {
                    if (produitADesactiver.VenduEnLigne || produitADesactiver.EstVariant)
                    {

                    }
                    else if (produitADesactiver.QteEnMainEtComm != 0)
                    {
                        Categories categorieTemp = Singleton.GetInstance.GetDatabase.GetCategorie
                            .GetCategorieParIdProduit(produitADesactiver.IdProduit);

                        // Only the stock available at the current branch, Auth.IdSuccursale, is
                        // moved.
                        List<StructInventaire> lstStock = Singleton.GetInstance.GetDatabase.GetInventaire
                            .GetLstStockDisponibleParSucc(produitADesactiver.IdProduit, Auth.IdSuccursale, false);

                        foreach (StructInventaire inventaire in lstStock)
                        {
                            Entites.Stock ancienStock = Singleton.GetInstance.GetDatabase.GetStock
                                .GetStockParId(inventaire.idstock);

                            Entites.Stock newStock = ancienStock;
                            newStock.idProduit = produitAConserver.IdProduit;
                            // Setting the id to 0 and pointing the product id at the kept product
                            // makes EnregistrerStock store a stock row for the kept product. Its
                            // online flag is copied from the kept product.
                            newStock.id = 0;
                            newStock.VenduEnLigne = produitAConserver.VenduEnLigne;

                            // In categories that generate stock, the row gets the next stock
                            // number, which is also incremented. Otherwise it keeps the old
                            // number.
                            if (categorieTemp != null && categorieTemp.ModeDeReservation == Categories.ModeReservation.genereStock)
                                newStock.numero = Entites.Parametre.GetProchainNoStockEtIncrementer();

                            Entites.Stock.EnregistrerStock(newStock);

                            // The new id is read back by number and kept product id, because later
                            // localisation rows must reference it.
                            newStock.id = Entites.Stock.GetIdStockParNumeroStockEtIdProduit(newStock
                                          .numero, produitAConserver.IdProduit);

                            if (categorieTemp != null && categorieTemp.ModeDeReservation ==
                                Categories.ModeReservation.genereStock)
                            {
                                // In stock-generating categories, the new row's retail price is
                                // applied to every stock row of the kept product.
                                Entites.Stock.UpdatePrixDetailSurTousLesStock(produitAConserver.IdProduit, newStock.PrixDetail);
                            }

                            // The original stock is re-read by its own id, so its localisations
                            // with a nonzero quantity are the ones moved.
                            Entites.Stock completStock = Singleton.GetInstance.GetDatabase.GetStock.GetStockParId(inventaire.idstock);

                            List<LocalisationStock> lstLocalisationAncienStock = Singleton.GetInstance.GetDatabase
                                .GetLocalisationStock.GetListeLocParIdStock(completStock.id).FindAll(c => c.quantite != 0);

                            foreach (var localisationAn in lstLocalisationAncienStock)
                            {
                                decimal quantiteLoc = localisationAn.quantite;

                                // Quantities are merged per localisation. Example: 3 units on the
                                // old stock and 2 already on the new stock at the same
                                // localisation give 5 on the new stock and 0 on the old.
                                LocalisationStock localisation = LocalisationStock.GetLocalisationStockParLocalisationetStock
                                    (localisationAn.idLocalisation, newStock.id);

                                if (localisation == null)
                                {
                                    localisation = new LocalisationStock();
                                    localisation.idLocalisation = localisationAn.idLocalisation;
                                    localisation.idStock = newStock.id;
                                    localisation.quantite = quantiteLoc;
                                    // A new localisation row takes its branch from the
                                    // localisation record and gets its id assigned after creation.
                                    localisation.idSuccursale = Singleton.GetInstance.GetDatabase.GetLocalisation
                                        .GetLocalisation(localisation.idLocalisation).IdSuccursale;
                                    LocalisationStock.Enregistrer(localisation, localisation.idSuccursale);
                                    localisation.AttribuerIdApresCreation();
                                }
                                else
                                {
                                    localisation.quantite = localisation.quantite + quantiteLoc;
                                    LocalisationStock.Enregistrer(localisation, localisation.idSuccursale);
                                }

                                // The old row is zeroed rather than removed, saved under the
                                // branch of the target row for the same localisation.
                                localisationAn.quantite = 0;
                                LocalisationStock.Enregistrer(localisationAn, localisation.idSuccursale);
                            }
                        }

                        // The duplicate is passed to UpdateProduitInactifEtCup only after all its
                        // stock has been moved.
                        ProduitDoublon.UpdateProduitInactifEtCup(produitADesactiver.IdProduit);
                    }
                    else
                        ProduitDoublon.UpdateProduitInactifEtCup(produitADesactiver.IdProduit);
                }
            }
        }

        private void SupprimerDoublonEnLigne()
        {
            List<StockEnLigne> lstDoublon = StockEnLigne.GetLstDoublonsEnLigne();
            // Online stock rows are grouped by Shopify id. A group with more than one row means
            // several local stocks point to the same Shopify item.
            List<StockEnLigne> lstCupTemp = lstDoublon.GroupBy(h => h.ShopifyId).Select(u => u.First()).ToList();

            int i = 0;
            SetMax(lstCupTemp.Count);

            foreach (StockEnLigne cup in lstCupTemp)
            {
                i++;
                SetProgress(i);
                SetQuantite(i.ToString() + " / " + lstCupTemp.Count.ToString());

                List<StockEnLigne> lstADesactiver = lstDoublon.FindAll(d => d.ShopifyId == cup.ShopifyId);

                if (lstADesactiver.Count <= 1)
                    continue;

                // The row with the highest stock id is kept. Example: stock ids 10, 14 and 20 keep
                // 20, and 10 and 14 are the candidates for deletion.
                StockEnLigne produitAConserver = lstADesactiver.Find(c => c.IdStock == lstADesactiver.Max(d => d.IdStock));
                List<StockEnLigne> lstADesactiverTemp = lstADesactiver.FindAll(c => c.IdStock !=
                                                          produitAConserver.IdStock);

                foreach (StockEnLigne produitADesactiver in lstADesactiverTemp)
                {
                    // A candidate is deleted only when it belongs to a different product than the
                    // kept row. Rows of the same product are left in place.
                    if (produitADesactiver.IdProduit == produitAConserver.IdProduit)
                    {

                    }
                    else
                        StockEnLigne.DeleteStockEnLigne(produitADesactiver.IdStock, produitADesactiver.IdProduit);
                }
            }
        }

        private void UpdateCollectionDuProductVendor()
        {
            Synchronisation sync = new Synchronisation(Util.GetConnectionString(null, true), Util.IdClientRensatix);

            ShopifySync.Poco.Parametre parametre = sync.GetParametreEnLigne();

            // No shop is passed here, unlike the second-shop routine above. Only products are
            // paged, not collects.
            HttpClient client = sync.BuildHttpClient(parametre);
            HttpResponseMessage response = null;
            Synchronisation.Rootobject root = null;

            Synchronisation.Rootobject rootCollect = null;

            List<Product> lstShopifyProduct = new List<Product>();
            List<Product.Collect> lstShopifyCollect = new List<Product.Collect>();
            List<Collection> lstCollection = new List<Collection>();

            SetQuantite("Collecte de produits en cours...");

            string requestUrl = "products.json?limit=250";

            do
            {
                response = HttpClientGetAsync(client, requestUrl);

                root = response.Content.ReadAsAsync<Synchronisation.Rootobject>().Result;
                lstShopifyProduct.AddRange(root.products);

                if (root.products.Length < 250)
                    break;

                IEnumerable<string> values = response.Headers.GetValues("link");
                string firstValue = LienSuivant(values) ?? string.Empty;
                requestUrl = firstValue.Replace(client.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");

            } while (requestUrl.IndexOf("next") >= 0);

            List<CategorieRensatix> lstCatRensatix = sync.GetLstToutesCategorieRensatix(new List<int>());
            List<UMRensatix> lstUmSurf = sync.GetLstUMRensatix();

            List<int> lstShopifyIdNoHeader = new List<int>();

            if (lstShopifyProduct.Count > 0)
            {
                int i = 0;
                SetMax(lstShopifyProduct.Count);

                List<Entites.Produit> lstProduitAttibues = Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();

                // One database connection is opened for the whole loop. Every stock, combination
                // and collection call below reuses its command, and it is closed only after the
                // last product.
                Connexion connexion = new Connexion(true);
                connexion.MySqlCommande.Connection.Open();

                foreach (Product product in lstShopifyProduct)
                {
                    i++;
                    SetProgress(i);
                    SetQuantite(i.ToString() + " / " + lstShopifyProduct.Count.ToString());

                    // Products without variants or with a blank vendor are skipped, because there
                    // is nothing to map or no vendor to store as a collection.
                    if (product.variants.Length == 0)
                    {
                        continue;
                    }

                    if (string.IsNullOrWhiteSpace(product.vendor))
                    {
                        continue;
                    }

                    // The Shopify product is tied to local data through its stock row in the main
                    // shop. Products with no such row, or whose local product is not in the
                    // preloaded list, are skipped.
                    var senligne = Singleton.GetInstance.GetDatabase2.GetStock
                                .GetStockParShopifyId(connexion.MySqlCommande, product.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                    if (senligne != null)
                    {
                        var prod = lstProduitAttibues.Find(p => p.id == senligne.idProduit);

                        if (prod != null)
                        {
                            // "Default Title" on the first variant marks a product without real
                            // options. Only the main product is updated for it. Otherwise each
                            // variant's combination product also gets the vendor.
                            if (product.variants[0].title != "Default Title")
                            {
                                // The vendor is stored upper-cased, so "Nord" and "NORD" end up as
                                // the same collection value.
                                prod.UpdateCollection(connexion.MySqlCommande, product.vendor.ToUpper());

                                foreach (var variant in product.variants)
                                {
                                    var combinaison = Singleton.GetInstance.GetDatabase2.GetProduit.GetCombinaisonParShopifyId(connexion.MySqlCommande, variant.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);

                                    if (combinaison != null)
                                    {
                                        // Only combinations with a positive product id that is
                                        // also in the preloaded list are updated. Others are
                                        // skipped without error.
                                        if (combinaison.IdProduit.HasValue && combinaison.IdProduit.Value > 0)
                                        {
                                            var prodComb = lstProduitAttibues.Find(p => p.id == combinaison.IdProduit.Value);

                                            if (prodComb != null)
                                                prodComb.UpdateCollection(connexion.MySqlCommande, product.vendor.ToUpper());
                                        }
                                    }
                                }
                            }
                            else
                            {
                                prod.UpdateCollection(connexion.MySqlCommande, product.vendor.ToUpper());
                            }
                        }
                    }
                }

                connexion.MySqlCommande.Connection.Close();
                // The connection is closed and disposed only inside this branch, because it is
                // opened only when products were returned.
                connexion.Dispose();
            }

            client.Dispose();
        }
    }
}
