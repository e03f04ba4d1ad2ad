/*
 * Wraps the FENVEVIO supplier integration: it builds category labels, cleans purchase order
 * numbers, turns integration status codes into display text, fetches one product by SKU, builds
 * the category list, reads the supplier row from the database and obtains an API token. The HTTP
 * methods take their client from BuildHttpClientFenvevio and their paths from FenvevioEndPoints,
 * and each disposes the client when the call ends. The category list first walks the catalogue
 * endpoints and, if that yields nothing, falls back to sampling product listing pages. The shared
 * excluded-subcategory set is used in two ways: names in it are dropped from a product's category
 * label, and in the list they get their parent's name appended.
 */
using MySqlConnector;
using Newtonsoft.Json;
using static RENSATIX.Comptabilite.Fournisseur;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using static RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        #region FENVEVIO
        #region FENVEVIO (TERMINÉ)
        /// <summary>
        /// Generic subcategory names, compared case-insensitively. GetFenvevioSubCategoryName
        /// leaves them out of its parenthesised list. GetLstCategorieFenvevio keeps them but adds
        /// the parent name in parentheses, so the label shows which root they sit under.
        /// </summary>
        private static readonly HashSet<string> _fenvevioExcludedSubCats = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
{
		"Pièces internes du PC", "Alimentation", "Peripheriques", "Refroidissement", "Media",
		"Composants du boîtier", "Logiciels", "Sans fil", "Sous-systèmes Audio et Web-cam",
		"Boîtier", "Memoire", "Stockage", "Accessoires espace de travail"
	};

        /// <summary>
        /// Builds a label "Root (Sub1 - Sub2)" from a flat category list in which roots have no
        /// parent id or a parent id of 0. For example, a root "Ordinateurs" with children
        /// "Portables" (displayOrder 2), "Bureau" (displayOrder 1) and "Memoire" gives "Ordinateurs
        /// (Bureau - Portables)", because "Memoire" is in the excluded set.
        /// </summary>
        public static string GetFenvevioSubCategoryName(List<FenvevioCategoryInfo> categories, string mainCategory, string displayCategory)
        {
            // With no categories there is nothing to label, so the caller gets null rather than an
            // empty string.
            if (categories == null || categories.Count == 0) return null;

            // Trouver la catégorie parente par son nom
            string rootName = !string.IsNullOrWhiteSpace(mainCategory) ? mainCategory : displayCategory;

            // mainCategory takes priority and displayCategory is used only when it is blank. The
            // name comparison ignores case, and only root entries are considered.
            var rootEntry = categories.FirstOrDefault(c =>
                (!c.parentCategoryId.HasValue || c.parentCategoryId.Value == 0) &&
                string.Equals(c.name, rootName, StringComparison.OrdinalIgnoreCase));

            // The fallback takes the first root in list order, so the label may describe a
            // different root from the one that was asked for.
            if (rootEntry == null)
            {
                // Fallback : n'importe quelle catégorie racine
                rootEntry = categories.FirstOrDefault(c => !c.parentCategoryId.HasValue || c.parentCategoryId.Value == 0);
            }

            if (rootEntry == null) return null;

            // Only direct children of the chosen root are kept. Sorting by displayOrder and then
            // by name gives a stable order when two children share a displayOrder.
            var subCatNames = categories
                .Where(c => c.parentCategoryId.HasValue && c.parentCategoryId.Value == rootEntry.categoryId && !_fenvevioExcludedSubCats.Contains(c.name))
                .OrderBy(c => c.displayOrder)
                .ThenBy(c => c.name)
                .Select(c => c.name)
                .ToList();

            // A root with no kept children is returned as its bare name, with no empty
            // parentheses.
            if (subCatNames.Count == 0) return rootEntry.name;
            return rootEntry.name + " (" + string.Join(" - ", subCatNames) + ")";
        }

        /// <summary>
        /// Keeps letters and digits (char.IsLetterOrDigit, so accented letters pass) plus the space
        /// and - . # / @ ( ). The result is trimmed and then cut to 50 characters. For example,
        /// "PO#123\t/ é!" loses the tab and the "!" and becomes "PO#123/ é". Null or whitespace
        /// input is returned unchanged.
        /// </summary>
        private static string SanitizeFenvevioPoNo(string value)
        {
            if (string.IsNullOrWhiteSpace(value)) return value;
            var sb = new System.Text.StringBuilder(value.Length);
            foreach (char c in value)
            {
                if (char.IsLetterOrDigit(c) || c == ' ' || c == '-' || c == '.' || c == '#' || c == '/' || c == '@' || c == '(' || c == ')')
                    sb.Append(c);
            }
            string cleaned = sb.ToString().Trim();
            if (cleaned.Length > 50) cleaned = cleaned.Substring(0, 50);
            return cleaned;
        }

        /// <summary>
        /// Maps both snake_case status codes and their phrase forms to one display label per state,
        /// in English or French. Matching is exact and case-sensitive, so "Received" falls into the
        /// default branch. A blank status raises ArgumentException and an unknown one raises a
        /// plain Exception, so callers must catch both.
        /// </summary>
        public static string GetTransformedFenvevioStatus(string status, bool isEnglish)
        {
            if (string.IsNullOrWhiteSpace(status))
            {

                throw new ArgumentException(isEnglish
                    ? "FENVEVIO: The integration status cannot be null or empty."
                    : "FENVEVIO: Le statut d'intégration ne peut pas être null ou vide.", nameof(status));
            }

            switch (status)
            {
                case "received":
                    return isEnglish ? "RECEIVED" : "REÇU";
                case "placed_in_web":
                case "placed":
                case "Placed in the web":
                    return isEnglish ? "SENT NOT CONFIRMED" : "ENVOYÉ NON CONFIRMÉ";
                case "injected_in_erp":
                case "Injected in our ERP":
                // modification_requested is reported as in processing, the same as an order
                // injected into the ERP.
                case "modification_requested":
                    return isEnglish ? "BEING PROCESSED" : "EN COURS DE TRAITEMENT";
                case "approved_in_erp":
                case "Order approved":
                    return isEnglish ? "ORDER APPROVED" : "COMMANDE APPROUVÉE";
                case "shipped_in_erp":
                case "Order shipped":
                    return isEnglish ? "SHIPPING IN PROGRESS" : "EXPÉDITION EN COURS";
                case "canceled_in_erp":
                case "Order canceled":
                    return isEnglish ? "CANCELLED" : "ANNULÉ";
                case "failed":
                    return isEnglish ? "FAILED" : "ÉCHOUÉ";
                default:

                    throw new Exception(isEnglish
                        ? $"FENVEVIO: Unknown or unsupported integration status received: '{status}'."
                        : $"FENVEVIO: Statut d'intégration inconnu ou non pris en charge reçu de FENVEVIO : « {status} ».");
            }
        }

        /// <summary>
        /// Récupère un produit FENVEVIO spécifique par son SKU
        /// </summary>
        /// <param name="context">Contexte FENVEVIO</param>
        /// <param name="isEnglish">Langue (true=EN, false=FR)</param>
        /// <param name="sku">SKU du produit à récupérer</param>
        /// <returns>Produit FENVEVIO ou null si non trouvé</returns>
        public static FenvevioProduct GetProduitFenvevioParSku(FenvevioContext context, bool isEnglish, string sku)
        {
            // A blank SKU returns null without sending any HTTP request.
            if (string.IsNullOrWhiteSpace(sku))
                return null;

            using (var httpClient = BuildHttpClientFenvevio(context, isEnglish))
            {
                string endpoint = FenvevioEndPoints.GetProduct(isEnglish, sku);
                HttpResponseMessage response = httpClient.GetAsync(endpoint).Result;

                // Any non-success status gives null, the same result as a missing product, so the
                // caller cannot tell a 404 from a server error.
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }

                string content = response.Content.ReadAsStringAsync().Result;

                // Corriger la clé mal formée "sku " -> "sku" avant désérialisation
                content = content.Replace("\"sku \"", "\"sku\"");

                // Deserialisation can yield null, for example for a body of "null", which is why
                // the null-conditional check follows.
                FenvevioProduct result = JsonConvert.DeserializeObject<FenvevioProduct>(content);
                if (result?.productCode != null)
                {
                    // Surrounding whitespace is removed from productCode so that callers comparing
                    // codes get a bare value.
                    result.productCode = result.productCode.Trim();
                }
                return result;
            }
        }

        /// <summary>
        /// Récupère la liste des catégories FENVEVIO
        /// Essaie d'abord le catalogue des catégories,
        /// puis utilise les catégories embarquées dans les produits du listing.
        /// </summary>
        public static List<Categorie> GetLstCategorieFenvevio(FenvevioContext context, bool isEnglish)
        {
            // One list collects results from both the catalogue path and the listing fallback. It
            // stays empty while the catalogue path produces nothing, so the fallback starts clean.
            var lstCategorieFenvevio = new List<Categorie>();

            // Lecture du catalogue des catégories,
            // puis du détail de chaque catégorie pour obtenir ses sous-catégories
            using (var httpClient = BuildHttpClientFenvevio(context, isEnglish))
            {
                var catUri = FenvevioEndPoints.GetCatalog(isEnglish);
                var catResp = httpClient.GetAsync(catUri).Result;
                var catJson = catResp.Content.ReadAsStringAsync().Result;

                List<FenvevioCatalogItem> catalogItems = null;
                // The catalogue may come back as a bare JSON array or as an object wrapper. From
                // the wrapper, the first non-null of Items, Categories and Data wins, even if it
                // is an empty list.
                if (catResp.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(catJson))
                {
                    var trimmed = catJson.TrimStart();
                    if (trimmed.StartsWith("["))
                        catalogItems = JsonConvert.DeserializeObject<List<FenvevioCatalogItem>>(catJson);
                    else if (trimmed.StartsWith("{"))
                    {
                        var wrapper = JsonConvert.DeserializeObject<FenvevioCatalogWrapper>(catJson);
                        catalogItems = wrapper?.Items ?? wrapper?.Categories ?? wrapper?.Data;
                    }
                }

                if (catalogItems != null && catalogItems.Count > 0)
                {
                    foreach (var item in catalogItems)
                    {
                        // Entries whose ResolvedId is 0 are skipped, both here and for
                        // subcategories below, and no detail request is sent for them.
                        if (item.ResolvedId == 0) continue;

                        // Recuperer le detail du categorie (avec sub-categories)
                        var detailUri = FenvevioEndPoints.GetCatalogById(isEnglish, item.ResolvedId);
                        // One detail request is sent per root category on the same client, so a
                        // catalogue of N roots costs N + 1 calls.
                        var detailResp = httpClient.GetAsync(detailUri).Result;
                        var detailJson = detailResp.Content.ReadAsStringAsync().Result;

                        List<FenvevioCatalogItem> subCats = null;
                        if (detailResp.IsSuccessStatusCode && !string.IsNullOrWhiteSpace(detailJson))
                        {
                            var trimmed = detailJson.TrimStart();
                            if (trimmed.StartsWith("["))
                                subCats = JsonConvert.DeserializeObject<List<FenvevioCatalogItem>>(detailJson);
                            else if (trimmed.StartsWith("{"))
                            {
                                var wrapper = JsonConvert.DeserializeObject<FenvevioCatalogWrapper>(detailJson);
                                subCats = wrapper?.Items ?? wrapper?.Categories ?? wrapper?.Data;
                            }
                        }

                        // If the detail call fails or returns no children, the else branch adds
                        // the root itself, so no root is lost.
                        if (subCats != null && subCats.Count > 0)
                        {
                            foreach (var sub in subCats)
                            {
                                if (sub.ResolvedId == 0) continue;
                                // For example, "Memoire" under a root "Serveurs" becomes "Memoire
                                // (Serveurs)", while a non-generic name is kept as it is.
                                string subLabel = _fenvevioExcludedSubCats.Contains(sub.ResolvedName)
                                    ? sub.ResolvedName + " (" + item.ResolvedName + ")"
                                    : sub.ResolvedName;
                                lstCategorieFenvevio.Add(new Categorie(sub.ResolvedId, subLabel));
                            }
                        }
                        else
                        {
                            // Categorie sans sub-categories
                            lstCategorieFenvevio.Add(new Categorie(item.ResolvedId, item.ResolvedName));
                        }
                    }

                    // Results are returned only if something was added. Otherwise control leaves
                    // the using block and the listing fallback runs, even when the catalogue call
                    // itself succeeded.
                    if (lstCategorieFenvevio.Count > 0)
                        return lstCategorieFenvevio.OrderBy(c => c.Description).ToList();
                }
            }

            // Fallback : construire les categories depuis les embedded categories des produits du listing.
            // On prend les sous-categories (pas les categories racine) pour conserver le meme format.
            var listing = GetListingProduitFenvevio(context, isEnglish, page: 1, limit: 200);
            // If the first listing page has no items, the method returns an empty list.
            if (listing?.items != null)
            {
                // Collecter les categories mineures (sub-categories) depuis plusieurs pages
                // pour couvrir toutes les grandes categories FENVEVIO.
                int totalListingPages = listing.total > 0
                    ? (int)System.Math.Ceiling((double)listing.total / 200)
                    : 1;

                // Pages are sampled according to the total product count, at 200 per page. A total
                // of 950 gives 5 pages, so pages 1, 2 and 5 are read. A total of 500 gives 3 pages
                // and the list {1, 1}; page 1 is simply seen twice and deduplicated. A total of 0
                // is treated as a single page.
                var pagesToSample = new List<int> { 1 };
                if (totalListingPages >= 3) pagesToSample.Add(totalListingPages / 2);
                if (totalListingPages >= 5) pagesToSample.Add(totalListingPages);

                // One set holds both subcategory and root ids, so each id produces at most one
                // entry across all sampled pages.
                var seenSubCatIds = new HashSet<int>();
                foreach (int pg in pagesToSample)
                {
                    // Page 1 reuses the response already fetched instead of requesting it again.
                    var pgResult = (pg == 1) ? listing
                        : GetListingProduitFenvevio(context, isEnglish, page: pg, limit: 200);
                    if (pgResult?.items == null) continue;

                    foreach (var p in pgResult.items)
                    {
                        // Products without embedded categories add nothing.
                        if (p.categories == null || p.categories.Count == 0) continue;

                        // Trouver la sous-categorie
                        var rootCat = p.categories.FirstOrDefault(c => !c.parentCategoryId.HasValue || c.parentCategoryId.Value == 0);
                        // Only the first non-root entry of each product is taken, so further
                        // subcategories on the same product are ignored unless they appear first
                        // on another product.
                        var subCat  = p.categories.FirstOrDefault(c => c.parentCategoryId.HasValue && c.parentCategoryId.Value != 0);

                        // HashSet.Add returns false for an id already seen, which both tests for
                        // duplicates and records the id in one step.
                        if (subCat != null && seenSubCatIds.Add(subCat.categoryId))
                        {
                            // Unlike the catalogue path, the parent suffix is added only when the
                            // product also carries a root entry. Otherwise the generic name stays
                            // bare.
                            string subCatLabel = _fenvevioExcludedSubCats.Contains(subCat.name) && rootCat != null
                                ? subCat.name + " (" + rootCat.name + ")"
                                : subCat.name;
                            lstCategorieFenvevio.Add(new Categorie(subCat.categoryId, subCatLabel));
                        }
                        else if (subCat == null && rootCat != null && seenSubCatIds.Add(rootCat.categoryId))
                        {
                            // Produit sans sous-categorie : utiliser la categorie racine
                            lstCategorieFenvevio.Add(new Categorie(rootCat.categoryId, rootCat.name));
                        }
                    }
                }
            }

            // Both paths end sorted by Description, the label built above, using the default
            // string comparison.
            return lstCategorieFenvevio.OrderBy(c => c.Description).ToList();
        }

        /// <summary>
        /// Récupère la configuration FENVEVIO depuis la base de données
        /// </summary>
        /// <param name="compagnie">distinct_value commercant (peut être null, dans ce cas aucun filtre n'est appliqué)</param>
        /// <param name="dbContext">DBContext de connexion</param>
        /// <returns>Catalogue fournisseur FENVEVIO ou null</returns>
        private static CatalogueFournisseur GetFenvevioConfiguration(string compagnie, DBContext dbContext)
        {
            // Reads the FENVEVIO supplier row (type_fournisseur 11) through a connection built
            // from the given DBContext's database and IP address.
            using (var cnx = new Connexion(dbContext.Database, dbContext.IpAddress))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                // N'utiliser le filtre que si compagnie est fourni
                bool filtrerParCompagnie = !string.IsNullOrEmpty(compagnie) && !string.Equals(compagnie, "fenvevio", StringComparison.OrdinalIgnoreCase);
                // Without a company filter the query can match several rows and has no ORDER BY.
                // Only the first row read is used, and which row comes first is not fixed by the
                // query.
                cmd.CommandText = @"
                SELECT idfournisseur, cleactivation, type_fournisseur, db_compagnie,
                        username_fournisseur, password_fournisseur,
                        numero_client_fournisseur, numero_entrepot_fournisseur
                FROM fournisseur_s_catalogue
                WHERE type_fournisseur = 11" +
                    (filtrerParCompagnie ? " AND db_compagnie = @compagnie" : "");
                // The company value goes in as a parameter and is not concatenated into the SQL.
                if (filtrerParCompagnie)
                    cmd.Parameters.AddWithValue("@compagnie", compagnie);
                cmd.Connection.Open();

                var reader = cmd.ExecuteReader();

                // No matching row gives null. Callers must handle a missing configuration.
                if (!reader.Read())
                {
                    reader.Close();
                    return null;
                }

                int id = reader.GetInt32(0);
                // Columns 0 to 2 are read without a null check. Columns 3 to 7 map DB NULL to an
                // empty string.
                string cle = reader.GetString(1);
                int type = reader.GetInt32(2);
                string dbComp = reader.IsDBNull(3) ? "" : reader.GetString(3);
                string username = reader.IsDBNull(4) ? "" : reader.GetString(4);
                string password = reader.IsDBNull(5) ? "" : reader.GetString(5);
                string numClient = reader.IsDBNull(6) ? "" : reader.GetString(6);
                string numEntrepot = reader.IsDBNull(7) ? "" : reader.GetString(7);

                // The stored integer is cast directly to the enum, and no check is made that the
                // value is defined.
                CatalogueFournisseur.FournisseurType fournisseurType = (CatalogueFournisseur.FournisseurType)type;

                return new CatalogueFournisseur(
                    id, cle, fournisseurType, dbComp,
                    username, password, numClient, numEntrepot);
            }
        }

        /// <summary>
        /// Version simplifiée de GetFenvevioConfiguration utilisant la connexion globale
        /// </summary>
        /// <param name="compagnie">distinct_value commercant (peut être null, dans ce cas aucun filtre n'est appliqué)</param>
        /// <returns>Catalogue fournisseur FENVEVIO ou null</returns>
        private static CatalogueFournisseur GetFenvevioConfiguration(string compagnie)
        {
            // Utiliser la connexion globale
            using (var cnx = new Connexion(true))
            {
                MySqlCommand cmd = cnx.MySqlCommande;
                // Same company rule as the overload above: empty or "fenvevio" means no filter on
                // db_compagnie.
                bool filtrerParCompagnie = !string.IsNullOrEmpty(compagnie) && !string.Equals(compagnie, "fenvevio", StringComparison.OrdinalIgnoreCase);
                // Same query, filter and column mapping as the DBContext overload; only the
                // connection source differs.
                cmd.CommandText = @"
				SELECT idfournisseur, cleactivation, type_fournisseur, db_compagnie,
						username_fournisseur, password_fournisseur,
						numero_client_fournisseur, numero_entrepot_fournisseur
				FROM fournisseur_s_catalogue
				WHERE type_fournisseur = 11" +
                    (filtrerParCompagnie ? " AND db_compagnie = @compagnie" : "");
                if (filtrerParCompagnie)
                    cmd.Parameters.AddWithValue("@compagnie", compagnie);
                // The connection is opened only after the command text and parameter are set.
                cmd.Connection.Open();

                var reader = cmd.ExecuteReader();

                if (!reader.Read())
                {
                    reader.Close();
                    return null;
                }

                int id = reader.GetInt32(0);
                string cle = reader.GetString(1);
                int type = reader.GetInt32(2);
                string dbComp = reader.IsDBNull(3) ? "" : reader.GetString(3);
                string username = reader.IsDBNull(4) ? "" : reader.GetString(4);
                string password = reader.IsDBNull(5) ? "" : reader.GetString(5);
                string numClient = reader.IsDBNull(6) ? "" : reader.GetString(6);
                string numEntrepot = reader.IsDBNull(7) ? "" : reader.GetString(7);

                CatalogueFournisseur.FournisseurType fournisseurType = (CatalogueFournisseur.FournisseurType)type;

                return new CatalogueFournisseur(
                    id, cle, fournisseurType, dbComp,
                    username, password, numClient, numEntrepot);
            }
        }
        #endregion

        /// <summary>
        /// Obtient un token d'authentification Fenvevio
        /// </summary>
        public static async Task<string> GetFenvevioTokenAsync(CatalogueFournisseur cf)
        {
            // Builds a non-OAuth login body. Both username and apiKey carry the configured
            // username, and password carries the configured password.
            var requestBody = new
            {
                isOAuth = false,
                username = cf.UsernameFournisseur,
                apiKey = cf.UsernameFournisseur,
                password = cf.PasswordFournisseur
            };

            string requestJson = JsonConvert.SerializeObject(requestBody);

            // A new HttpClient is created for each token request, with its base address taken from
            // the supplier configuration.
            using (var client = new HttpClient())
            {
                client.BaseAddress = FenvevioEndPoints.GetBaseUri(cf);
                client.DefaultRequestHeaders.Accept.Add(
                    new MediaTypeWithQualityHeaderValue("application/json"));

                var content = new StringContent(requestJson, Encoding.UTF8, "application/json");
                var response = await client.PostAsync(FenvevioEndPoints.GetToken(), content);
                string responseBody = await response.Content.ReadAsStringAsync();

                // A 401 gets its own message pointing at the credentials, and the API's response
                // body is appended when there is one.
                if (response.StatusCode == System.Net.HttpStatusCode.Unauthorized)
                    throw new InvalidOperationException(
                        "Authentification Fenvevio échouée (401). " +
                        "Vérifiez le nom d'utilisateur et le mot de passe dans la configuration du fournisseur Fenvevio." +
                        (string.IsNullOrWhiteSpace(responseBody) ? string.Empty : "\nRéponse API : " + responseBody));

                // Any other non-success status throws with the numeric HTTP code and the body.
                if (!response.IsSuccessStatusCode)
                    throw new InvalidOperationException(
                        $"Impossible d'obtenir le token Fenvevio : HTTP {(int)response.StatusCode}" +
                        (string.IsNullOrWhiteSpace(responseBody) ? string.Empty : "\n" + responseBody));

                // Désérialiser le JSON récupéré de l'API pour obtenir la propriété "token"
                var result = JsonConvert.DeserializeObject<dynamic>(responseBody);

                // On vérifie explicitement la présence du compte client lié.
                if (result.customer_id == null || (int)result.customer_id <= 0)
                {
                    // A successful response is still rejected when customer_id is missing or not
                    // positive, so a token is returned only for an account linked to a B2B
                    // customer.
                    throw new InvalidOperationException(
                        "Le compte Fenvevio n'est pas lié à un compte client B2B. " +
                        "Veuillez contacter Fenvevio pour activer votre compte sur leur portail.");
                }

                // The dynamic token value is converted to string on return, so a missing "token"
                // property gives null instead of an exception.
                return result.token;
            }
        }
        #endregion
    }
}
