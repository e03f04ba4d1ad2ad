using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;

namespace RENSATIX
{
    partial class frmScriptCloud : QRibbonForm
    {
        private void ImporterProduitShopifyZenveVel()
        {
            // ─── 1. Synchronisation Cloud ─────────────────────────────────────
            ShopifySync.Synchronisation Sync = new ShopifySync.Synchronisation(
                Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre Parametre = Sync.GetParametreEnLigne();
            var httpClient = Sync.BuildHttpClient(Parametre);

            // ─── 2. Fetch tous les produits et collects Shopify (pagination) ──
            System.Net.Http.HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject result = null;
            ShopifySync.Synchronisation.Rootobject resultCollect = null;

            var lstProduit = new System.Collections.Generic.List<ShopifySync.Poco.Product>();
            var lstCollect = new System.Collections.Generic.List<ShopifySync.Poco.Product.Collect>();
            SetQuantite("Collecte de produits en cours...");

            string _UrlRooted = "products.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClient, _UrlRooted);
                result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                lstProduit.AddRange(result.products);
                if (result.products.Length < 250) break;
                var linkValues = response.Headers.GetValues("link");
                var linkvalue = LienSuivant(linkValues) ?? string.Empty;
                _UrlRooted = linkvalue.Replace(httpClient.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            } while (_UrlRooted.IndexOf("next") >= 0);

            SetQuantite("Collecte de Collections...");
            string _UrlCollect = "collects.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClient, _UrlCollect);
                resultCollect = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                lstCollect.AddRange(resultCollect.collects);
                if (resultCollect.collects.Length < 250) break;
                var linkValues = response.Headers.GetValues("link");
                var linkvalue = LienSuivant(linkValues) ?? string.Empty;
                _UrlCollect = linkvalue.Replace(httpClient.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            } while (_UrlCollect.IndexOf("next") >= 0);

            // ─── 3. Catégories et unités Rensatix ───────────────────────────
            var lstCategorieRensatix = Sync.GetLstToutesCategorieRensatix(new System.Collections.Generic.List<int>());
            var lstUMRensatix = Sync.GetLstUMRensatix();

            // ─── 4. Boucle produits ──────────────────────────────────────────
            if (lstProduit.Count > 0)
            {
                // Langue courante
                string _Query = "{ shopLocales { locale name primary published } }";
                var clientGql = Sync.BuildHttpClientGraphQL(Parametre);
                response = Sync.GraphClientSendAsync(clientGql, _Query);
                var resultLocale = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                ShopifySync.Poco.Shoplocale locale = null;
                string langue = "fr";
                if (resultLocale.data != null)
                {
                    locale = resultLocale.data.shopLocales.ToList().Find(l => l.primary == true);
                    langue = locale.locale;
                }
                else
                {
                    if (Parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Francais || Parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Inconnue)
                        langue = "fr";
                    else
                        langue = "en";
                }

                int numbre = 0;
                SetMax(lstProduit.Count);

                // Charge tous les produits Rensatix en mémoire pour éviter N requêtes DB
                var lstProduitRensatix = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();
                var lstSkuTraites = new System.Collections.Generic.List<string>();

                foreach (ShopifySync.Poco.Product produit in lstProduit)
                {
                    numbre++;
                    SetProgress(numbre);
                    SetQuantite(numbre.ToString() + " / " + lstProduit.Count.ToString());

                    if (produit.status != "active") continue;

                    ShopifySync.Poco.Product.Variant variant = GetPremierVariantAvecSkuProduit3(produit, lstProduitRensatix);
                    if (variant == null)
                    {
                        System.IO.File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit sans skus.txt", produit.title + Environment.NewLine);
                        continue;
                    }

                    // Produit déjà connecté (actif ou archivé) : rien à faire
                    var stock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyId(produit.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                    if (stock == null)
                        stock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetStockParShopifyIdArchived(produit.id);
                    if (stock != null) continue;

                    string code = variant.sku;
                    if (code.Length > 40) code = code.Substring(0, 40);
                    RENSATIX.Entites.Produit produitRensatix = lstProduitRensatix.Find(p => p.numero.ToUpper() == code.ToUpper());

                    if (produitRensatix != null)
                    {
                        bool estMasterOuCombinaison = !string.IsNullOrWhiteSpace(RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCodeMasterParVariant(produitRensatix.id, null, null))
                            || RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetNbreCombinaisonsParProduit(produitRensatix.id) > 0;
                        if (estMasterOuCombinaison || RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.StockEnLigneExisteParIdProduit(produitRensatix.id))
                            System.IO.File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit doublons deja connectés dans rensatix.txt", variant.sku + " ----- " + produit.title + Environment.NewLine);
                    }
                    else if (lstSkuTraites.Contains(variant.sku))
                    {
                        System.IO.File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\produit doublons non connectés.txt", variant.sku + " ----- " + produit.title + Environment.NewLine);
                    }
                    else
                    {
                        lstSkuTraites.Add(variant.sku);
                        ShopifySync.Poco.CategorieRensatix categorie = null;

                        if (lstCollect.Find(c => c.product_id == produit.id) == null)
                        {
                            // ── Aucune collection manuelle : recherche dans les smart collections
                            Sleep(500);
                            var lstSmart = new System.Collections.Generic.List<ShopifySync.Poco.Smart_Collections>();
                            response = HttpClientGetAsync(httpClient, "smart_collections.json?product_id=" + produit.id.ToString());
                            var resultSmart = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                            lstSmart.AddRange(resultSmart.smart_collections);
                            foreach (ShopifySync.Poco.Smart_Collections sc in lstSmart)
                            {
                                categorie = lstCategorieRensatix.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                                if (categorie != null)
                                {
                                    if (!categorie.GetShopifyID().HasValue)
                                        categorie.SetShopifyID(sc.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                    break;
                                }
                            }
                            if (categorie == null)
                            {
                                System.IO.File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\skus sans categories.txt", variant.sku + " - " + produit.title + " - " + variant.barcode + Environment.NewLine);
                                continue;
                            }
                        }
                        else
                        {
                            // ── Collections manuelles du produit
                            foreach (ShopifySync.Poco.Product.Collect collect in lstCollect.FindAll(c => c.product_id == produit.id))
                            {
                                Sleep(500);
                                response = HttpClientGetAsync(httpClient, "collections/" + collect.collection_id.ToString() + ".json");
                                ShopifySync.Synchronisation.Rootobject resultCollection = null;
                                try
                                {
                                    resultCollection = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                    if (resultCollection.collection != null)
                                    {
                                        string title = resultCollection.collection.title;
                                        categorie = lstCategorieRensatix.Find(c => c.DescriptionAn.ToUpper() == title.ToUpper() || c.DescriptionFr.ToUpper() == title.ToUpper());
                                        if (categorie != null)
                                        {
                                            if (!categorie.GetShopifyID().HasValue)
                                                categorie.SetShopifyID(collect.collection_id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                            break;
                                        }
                                    }
                                }
                                catch
                                {
                                }
                            }

                            if (categorie == null)
                            {
                                // ── Repli sur les smart collections
                                Sleep(500);
                                var lstSmart = new System.Collections.Generic.List<ShopifySync.Poco.Smart_Collections>();
                                response = HttpClientGetAsync(httpClient, "smart_collections.json?product_id=" + produit.id.ToString());
                                var resultSmart = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                                lstSmart.AddRange(resultSmart.smart_collections);
                                foreach (ShopifySync.Poco.Smart_Collections sc in lstSmart)
                                {
                                    categorie = lstCategorieRensatix.Find(c => c.DescriptionAn.ToUpper() == sc.title.ToUpper() || c.DescriptionFr.ToUpper() == sc.title.ToUpper());
                                    if (categorie != null)
                                    {
                                        if (!categorie.GetShopifyID().HasValue)
                                            categorie.SetShopifyID(sc.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                                        break;
                                    }
                                }
                                if (categorie == null)
                                {
                                    System.IO.File.AppendAllText("C:\\Users\\Utilisateur\\Desktop\\skus sans categories.txt", variant.sku + " - " + produit.title + " - " + variant.barcode + Environment.NewLine);
                                    continue;
                                }
                            }
                        }
                    }
                }
            }
            httpClient.Dispose();
        }

        /// <summary>
        /// Script correctif : synchronisation de EstNonTaxable de chaque produit Rensatix
        /// avec le champ "taxable" des variants Shopify.
        ///
        /// Flux :
        ///  1. Fetch tous les produits + variants depuis Shopify REST (pagination).
        ///  2. Fetch les produits Rensatix.
        ///  3. Pour chaque variant enfant : trouver le produit via la combinaison (ShopifyId du variant);
        ///     si EstNonTaxable n'est pas l'inverse de taxable → EstNonTaxable = !taxable.
        ///  4. Pour chaque produit-parent ("Default Title") : trouver le produit via le stock en ligne,
        ///     même comparaison et même mise à jour.
        /// </summary>
        private void UpdateValeurTaxable()
        {
            // ─── 1. Synchronisation Cloud ─────────────────────────────────────
            ShopifySync.Synchronisation Sync = new ShopifySync.Synchronisation(
                Util.GetConnectionString(), Util.IdClientRensatix);
            ShopifySync.Poco.Parametre Parametre = Sync.GetParametreEnLigne();
            var httpClient = Sync.BuildHttpClient(Parametre);

            // ─── 2. Fetch tous les produits Shopify (pagination) ──────────────
            System.Net.Http.HttpResponseMessage response = null;
            ShopifySync.Synchronisation.Rootobject result = null;

            var lstProduit = new System.Collections.Generic.List<ShopifySync.Poco.Product>();
            SetQuantite("Collecte de produits en cours...");

            string _UrlRooted = "products.json?limit=250";
            do
            {
                response = HttpClientGetAsync(httpClient, _UrlRooted);
                result = response.Content.ReadAsAsync<ShopifySync.Synchronisation.Rootobject>().Result;
                lstProduit.AddRange(result.products);
                if (result.products.Length < 250) break;
                var linkValues = response.Headers.GetValues("link");
                var linkvalue = LienSuivant(linkValues) ?? string.Empty;
                _UrlRooted = linkvalue.Replace(httpClient.BaseAddress.ToString(), "").Replace("<", "").Replace(">", "");
            } while (_UrlRooted.IndexOf("next") >= 0);

            // ─── 3. Catégories et unités Rensatix ───────────────────────────
            var lstCategorieRensatix = Sync.GetLstToutesCategorieRensatix(new System.Collections.Generic.List<int>());
            var lstUMRensatix = Sync.GetLstUMRensatix();

            // ─── 4. Boucle produits ──────────────────────────────────────────
            if (lstProduit.Count > 0)
            {
                // Langue courante
                string _Query = "{ shopLocales { locale name primary published } }";
                var clientGql = Sync.BuildHttpClientGraphQL(Parametre);
                response = Sync.GraphClientSendAsync(clientGql, _Query);
                var resultLocale = response.Content.ReadAsAsync<ShopifySync.Synchronisation.RootObjectGraphQL>().Result;
                ShopifySync.Poco.Shoplocale locale = null;
                string langue = "fr";
                if (resultLocale.data != null)
                {
                    locale = resultLocale.data.shopLocales.ToList().Find(l => l.primary == true);
                    langue = locale.locale;
                }
                else
                {
                    if (Parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Francais || Parametre.LangueBoutique == ShopifySync.Poco.Parametre.Langue.Inconnue)
                        langue = "fr";
                    else
                        langue = "en";
                }

                int numbre = 0;
                SetMax(lstProduit.Count);

                // Charge tous les produits Rensatix en mémoire pour éviter N requêtes DB
                var lstProduitRensatix = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetLstTousProduits();

                foreach (ShopifySync.Poco.Product produit in lstProduit)
                {
                    numbre++;
                    SetProgress(numbre);
                    SetQuantite(numbre.ToString() + " / " + lstProduit.Count.ToString());

                    if (produit.variants.Length == 0) continue;

                    foreach (ShopifySync.Poco.Product.Variant variant in produit.variants)
                    {
                        // Score sync + update: variants enfants + produits-parents
                        if (variant.title != "Default Title")
                        {
                            // ── Variant enfant : lookup via ProduitOptionCombinaison ─
                            if (string.IsNullOrWhiteSpace(variant.sku)) continue;

                            var combinaison = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetCombinaisonParShopifyId(variant.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (combinaison == null || !combinaison.IdProduit.HasValue || combinaison.IdProduit.Value <= 0) continue;

                            RENSATIX.Entites.Produit produitRensatix = lstProduitRensatix.Find(p => p.id == combinaison.IdProduit.Value);
                            if (produitRensatix == null) continue;

                            if (produitRensatix.EstNonTaxable != variant.taxable) continue;

                            produitRensatix.EstNonTaxable = !variant.taxable;
                            produitRensatix.UpdateNonTaxable();
                        }
                        else
                        {
                            // ── Produit-parent : lookup via le stock en ligne ───────
                            var infoStock = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetStock.GetParametreEnLigneParShopifyId(produit.id, ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                            if (infoStock == null) continue;

                            var produitRensatix = RENSATIX.Entites.Singleton.GetInstance.GetDatabase.GetProduit.GetProduitParIdStck(infoStock.IdStock, null, null, 0, null, null);
                            if (produitRensatix == null) continue;

                            if (produitRensatix.EstNonTaxable != variant.taxable) continue;

                            produitRensatix.EstNonTaxable = !variant.taxable;
                            produitRensatix.UpdateNonTaxable();
                        }
                    }
                }
            }
            httpClient.Dispose();
        }
    }
}
