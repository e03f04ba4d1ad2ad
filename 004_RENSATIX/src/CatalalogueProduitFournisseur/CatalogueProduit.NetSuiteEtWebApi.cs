/*
 * Fetches product data from NetSuite and from a supplier catalogue API, and calls the RensaTix Web
 * API for subscription, order-status and company checks. For NetSuite, GetNetSuiteStockBatch and
 * GetNetSuiteMsrpBatch each send one or two signed SuiteQL POSTs and return maps keyed by internal
 * item ID, while MapNetSuiteItemToProduct turns one inventory item into a Product using the
 * unit-code helpers. The GetGrandeurFlooringConfiguration overloads read the supplier credentials
 * row from the catalogue database. The Web API helpers build a client, append an endpoint name to
 * its base address and block on the response. The remaining static helpers translate order
 * statuses and shipping labels into fixed strings.
 */
using MySqlConnector;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        // VERSION NETSUITE - Grandeur Flooring
        // =====================================================================

        /// <summary>
        /// Récupère les quantités disponibles NetSuite via SuiteQL pour une liste d'IDs.
        /// </summary>
        private static Dictionary<string, decimal> GetNetSuiteStockBatch(
            string accountId, string consumerKey, string consumerSecret,
            string tokenId, string tokenSecret, bool isSandbox,
            IEnumerable<string> nsIds)
        {
            // Builds a map from NetSuite internal item ID to available quantity summed over all
            // locations, with case-insensitive keys. IDs with no returned row are absent, and any
            // exception is swallowed, leaving whatever was collected so far, often nothing.
            var result = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // Only IDs made solely of ASCII digits are kept, because they are written directly
                // into the SQL text. For example, ["12", "A7", " ", "34"] keeps "12" and "34",
                // giving the IN list "12, 34".
                var ids = nsIds.Where(id => !string.IsNullOrWhiteSpace(id) && id.All(ch => ch >= '0' && ch <= '9')).ToList();
                if (ids.Count == 0) return result;

                string idList = string.Join(", ", ids);
                // Fallback: GROUP BY item sans filtre
                string sqlStockFiltered = $"SELECT item, SUM(quantityavailable) AS quantityavailable FROM inventoryitemlocations WHERE item.id IN ({idList}) GROUP BY item";
                // The unfiltered query sums quantityavailable for every item in the account, so
                // its rows must be cut back to the requested IDs by lookupSet below.
                string sqlStockAll      = "SELECT item, SUM(quantityavailable) AS quantityavailable FROM inventoryitemlocations GROUP BY item";

                // Set of requested IDs, used to drop rows that the unfiltered fallback returns for
                // items nobody asked for.
                var lookupSet = new HashSet<string>(ids, StringComparer.OrdinalIgnoreCase);
                string url = $"https://{accountId}.suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                using (var client = CatalogueProduit.BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    // The POST is signed with an OAuth header built for this method and URL, and
                    // the SuiteQL text travels in the JSON body as the q property.
                    string oauthHeader = CatalogueProduit.GenerateNetSuiteOAuthHeader("POST", url, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                    string requestBody = JsonConvert.SerializeObject(new { q = sqlStockFiltered });
                    bool ok;
                    string json = CatalogueProduit.ExecuteSuiteQL(client, url, oauthHeader, requestBody, out ok);

                    // If the filtered query reports failure, the unfiltered query is tried. A
                    // fresh header is generated for it rather than reusing the first request's
                    // header.
                    if (!ok)
                    {
                        // fallback sans filtre IN
                        requestBody = JsonConvert.SerializeObject(new { q = sqlStockAll });
                        oauthHeader = CatalogueProduit.GenerateNetSuiteOAuthHeader("POST", url, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                        json = CatalogueProduit.ExecuteSuiteQL(client, url, oauthHeader, requestBody, out ok);
                    }

                    // When both queries fail, the empty map is returned without throwing.
                    if (!ok) return result;

                    var response = JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(json);
                    if (response?.items != null)
                    {
                        foreach (var row in response.items)
                        {
                            object itemVal = null;
                            row.TryGetValue("item", out itemVal);
                            // Rows missing either the item column or the quantity column are
                            // skipped.
                            if (itemVal != null && row.TryGetValue("quantityavailable", out object qtyVal))
                            {
                                // NetSuite retourne item comme objet JSON {"id":"...","refName":"..."} ou string
                                string itemId = null;
                                if (itemVal is Newtonsoft.Json.Linq.JObject jObj)
                                    itemId = jObj["id"]?.ToString();
                                else
                                    itemId = itemVal?.ToString();

                                // Blank IDs and IDs outside the request are dropped. With the
                                // filtered query this changes nothing, but with the fallback it
                                // discards every other item.
                                if (string.IsNullOrWhiteSpace(itemId) || !lookupSet.Contains(itemId)) continue;

                                // qte starts at 0, and decimal.TryParse also writes 0 on failure,
                                // so a null or unreadable quantity is stored as 0 rather than
                                // skipped. NumberStyles.Any with the invariant culture accepts
                                // text such as "1,250.5" or "-3".
                                decimal qte = 0;
                                if (qtyVal != null)
                                    decimal.TryParse(qtyVal.ToString(),
                                        NumberStyles.Any,
                                        CultureInfo.InvariantCulture, out qte);
                                // Assigning through the indexer means a repeated item ID keeps the
                                // quantity from the last row.
                                result[itemId] = qte;
                            }
                        }
                    }
                }
            }
            catch { /* Le stock reste à 0 si API non disponible */ }
            return result;
        }

        /// <summary>
        /// Récupère les MSRP (prix de détail recommandé) via SuiteQL itemprice.
        /// </summary>
        private static Dictionary<string, decimal> GetNetSuiteMsrpBatch(
            string accountId, string consumerKey, string consumerSecret,
            string tokenId, string tokenSecret, bool isSandbox,
            IEnumerable<string> nsIds)
        {
            // Maps each item ID to the highest price found in itemprice for that item. Items
            // without price rows are absent, and exceptions are swallowed, so failure yields an
            // empty or partial map.
            var result = new Dictionary<string, decimal>(StringComparer.OrdinalIgnoreCase);
            try
            {
                // Same digit-only filter as the stock batch, because the IDs are interpolated into
                // the SQL text.
                var ids = nsIds.Where(id => !string.IsNullOrWhiteSpace(id) && id.All(ch => ch >= '0' && ch <= '9')).ToList();
                if (ids.Count == 0) return result;

                string idList = string.Join(", ", ids);
                // MAX takes the highest of an item's price rows. For example, rows priced 19.99
                // and 24.99 give msrp 24.99.
                string sql = $"SELECT item, MAX(price) AS msrp FROM itemprice WHERE item IN ({idList}) GROUP BY item";

                string url = $"https://{accountId}.suitetalk.api.netsuite.com/services/rest/query/v1/suiteql";
                // Unlike the stock batch, this method has no fallback query: it sends one request,
                // and a failure returns the empty map.
                string oauthHeader = CatalogueProduit.GenerateNetSuiteOAuthHeader("POST", url, accountId, consumerKey, consumerSecret, tokenId, tokenSecret);
                string requestBody = JsonConvert.SerializeObject(new { q = sql });

                using (var client = CatalogueProduit.BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                {
                    bool ok;
                    string json = CatalogueProduit.ExecuteSuiteQL(client, url, oauthHeader, requestBody, out ok);
                    if (!ok) return result;

                    var response = JsonConvert.DeserializeObject<NetSuiteSuiteQLResponse>(json);
                    if (response?.items != null)
                    {
                        foreach (var row in response.items)
                        {
                            row.TryGetValue("item", out var itemVal);
                            if (itemVal == null) continue;
                            string itemId = null;
                            if (itemVal is Newtonsoft.Json.Linq.JObject jo) itemId = jo["id"]?.ToString();
                            else itemId = itemVal.ToString();
                            // Items are not checked against the requested ID list here, so every
                            // row the query returns is kept.
                            if (string.IsNullOrWhiteSpace(itemId)) continue;
                            if (row.TryGetValue("msrp", out object msrpVal) && msrpVal != null)
                            {
                                // A present but unparseable msrp is still stored as 0, because
                                // TryParse sets its out value to 0 on failure.
                                decimal.TryParse(msrpVal.ToString(), NumberStyles.Any,
                                    CultureInfo.InvariantCulture, out decimal msrp);
                                result[itemId] = msrp;
                            }
                        }
                    }
                }
            }
            catch { /* MSRP reste 0 si non disponible */ }
            return result;
        }

        /// <summary>
        /// Convertit un item NetSuite InventoryItem vers le POCO interne Product.
        /// </summary>
        private static Product MapNetSuiteItemToProduct(NetSuiteInventoryItem item)
        {
            // A null item yields null, so callers must skip null results.
            if (item == null) return null;

            // Unité de mesure : salesUnit donne l'unité de vente réelle
            string rawUnit = !string.IsNullOrWhiteSpace(item.salesUnit) ? item.salesUnit : !string.IsNullOrWhiteSpace(item.baseUnit) ? item.baseUnit : "ea";
            string mappedUnit = rawUnit.ToLower();

            // Description FR/EN depuis les custom fields ou fallback
            string descFr = item.custitem_description_fr ?? item.salesDescription ?? item.displayName ?? item.itemId;
            string descEn = item.custitem_description_en ?? item.salesDescription ?? item.displayName ?? item.itemId;

            // isInactive, when set, decides on its own even when it is false. discontinued is
            // consulted only when isInactive is null.
            bool discontinued = item.isInactive ?? item.discontinued ?? false;
            // The code prefers itemId, then externalId, and treats whitespace-only values as
            // missing. The internal id is the last resort and is not checked.
            string code = !string.IsNullOrWhiteSpace(item.itemId) ? item.itemId
                        : !string.IsNullOrWhiteSpace(item.externalId) ? item.externalId
                        : item.id;

            // parent.refName = "Parent Collection : ItemName" → on extrait la collection
            string collection = item.parent?.refName ?? string.Empty;
            // Only the text after the first " : " is kept. For example, "Oak Series : Plank 7"
            // becomes "Plank 7", "A : B : C" becomes "B : C", and a refName without the separator
            // is kept whole.
            int idx = collection.IndexOf(" : ", StringComparison.Ordinal);
            if (idx >= 0) collection = collection.Substring(idx + 3);

            // IdProduit is 0 and CodeBarre holds the NetSuite internal id. The same collection
            // text fills all three category fields.
            var product = new Product
            {
                IdProduit = 0,
                CodeProduit = code,
                CodeProduitCompagnie = code,
                CodeBarre = item.id,
                TitleFr = descFr,
                TitleAn = descEn,
                CategorieFr = collection,
                CategorieAn = collection,
                CategorieDescription = collection,
                Discontinue = discontinued,
                UniteMesure = mappedUnit,
                CodeUmFr = MapNetSuiteUnitToFr(mappedUnit),
                CodeUmAn = MapNetSuiteUnitToEn(mappedUnit),
                UmDescriptionFr = MapNetSuiteUnitDescFr(mappedUnit),
                UmDescriptionAn = MapNetSuiteUnitDescEn(mappedUnit),
            };
            // CodeUM follows the current UI language, and TypeMesure is then derived from it. This
            // order only works because the language-specific unit codes are already set in the
            // initializer.
            product.CodeUM = Langue.IsAnglais() ? product.CodeUmAn : product.CodeUmFr;
            product.TypeMesure = Product.GetTypeParCodeUM(product.CodeUM);

            // Coût : cost → averageCost → lastPurchasePrice → purchasePrice
            decimal cout = 0m;
            // Cost takes the first strictly positive value among cost, averageCost and
            // lastPurchasePrice. Failing those, it takes purchasePrice whatever its sign, and
            // otherwise stays 0. For example, cost 0 with averageCost 3.25 gives 3.25.
            if (item.cost.HasValue && item.cost.Value > 0) cout = Convert.ToDecimal(item.cost.Value);
            else if (item.averageCost.HasValue && item.averageCost.Value > 0) cout = Convert.ToDecimal(item.averageCost.Value);
            else if (item.lastPurchasePrice.HasValue && item.lastPurchasePrice.Value > 0) cout = Convert.ToDecimal(item.lastPurchasePrice.Value);
            else if (item.purchasePrice.HasValue) cout = Convert.ToDecimal(item.purchasePrice.Value);
            product.Cout = cout;

            // MSRP = basePrice (prix de vente de base), sinon 0
            if (item.basePrice.HasValue && item.basePrice.Value > 0)
                product.MSRP = Convert.ToDecimal(item.basePrice.Value);
            else
                product.MSRP = 0m;

            // quantityAvailable is used only when it is positive. Otherwise quantityOnHand is
            // taken as is, even when zero or negative, and when both are null QteDisponible keeps
            // the Product default.
            if (item.quantityAvailable.HasValue && item.quantityAvailable.Value > 0)
                product.QteDisponible = Convert.ToDecimal(item.quantityAvailable.Value);
            else if (item.quantityOnHand.HasValue)
                product.QteDisponible = Convert.ToDecimal(item.quantityOnHand.Value);

            // The text form is filled only for positive stock, so zero or negative quantities
            // leave it unset.
            if (product.QteDisponible > 0)
                product.QteDisponibleToString = Methodes.DecimalToString(product.QteDisponible);

            // Attributs (custom fields) et dimensions
            if (!string.IsNullOrWhiteSpace(item.custitem_collection)) product.Collection = item.custitem_collection;
            if (!string.IsNullOrWhiteSpace(item.custitem_style)) product.Style = item.custitem_style;
            if (!string.IsNullOrWhiteSpace(item.custitem_color)) product.Couleur = item.custitem_color;
            if (item.length.HasValue && item.length.Value > 0)
            {
                product.Longueur = Convert.ToDecimal(item.length.Value);
                product.LongueurString = Methodes.DecimalToString(product.Longueur);
            }
            if (item.width.HasValue && item.width.Value > 0)
            {
                product.Largeur = Convert.ToDecimal(item.width.Value);
                product.LargeurString = Methodes.DecimalToString(product.Largeur);
            }
            if (item.height.HasValue && item.height.Value > 0)
            {
                product.Epaisseur = Convert.ToDecimal(item.height.Value);
                product.EpaisseurString = Methodes.DecimalToString(product.Epaisseur);
            }
            if (item.weight.HasValue && item.weight.Value > 0)
            {
                product.Poids = Convert.ToDecimal(item.weight.Value);
                product.PoidsToString = Methodes.DecimalToString(product.Poids);
            }

            return product;
        }

        /// <summary>
        /// Matching ignores case. An unknown unit is returned unchanged, so "pallet" stays
        /// "pallet", and a null unit gives "EA".
        /// </summary>
        private static string MapNetSuiteUnitToFr(string unit)
        {
            switch ((unit ?? "").ToLower())
            {
                case "sqft": return "PC";
                case "lf": return "PL";
                case "sqyd": return "VC";
                case "ea": case "each": return "CH";
                case "box": case "bx": return "BX";
                default: return unit ?? "EA";
            }
        }

        /// <summary>
        /// An unknown unit is returned uppercased, so "pallet" becomes "PALLET", and a null unit
        /// gives "EA".
        /// </summary>
        private static string MapNetSuiteUnitToEn(string unit)
        {
            switch ((unit ?? "").ToLower())
            {
                case "sqft": return "SQFT";
                case "lf": return "LF";
                case "sqyd": return "SQYD";
                case "ea": case "each": return "EACH";
                case "box": case "bx": return "BOX";
                default: return (unit ?? "EA").ToUpper();
            }
        }

        /// <summary>
        /// An unknown unit is returned unchanged, and a null unit gives "CHAQUE".
        /// </summary>
        private static string MapNetSuiteUnitDescFr(string unit)
        {
            switch ((unit ?? "").ToLower())
            {
                case "sqft": return "PIEDS CARRÉS";
                case "lf": return "PIEDS LINÉAIRES";
                case "sqyd": return "VERGES CARRÉES";
                case "ea": case "each": return "CHAQUE";
                case "box": case "bx": return "BOÎTTE";
                default: return unit ?? "CHAQUE";
            }
        }

        /// <summary>
        /// An unknown unit is returned uppercased, and a null unit gives "EACH".
        /// </summary>
        private static string MapNetSuiteUnitDescEn(string unit)
        {
            switch ((unit ?? "").ToLower())
            {
                case "sqft": return "SQUARE FEET";
                case "lf": return "LINEAR FEET";
                case "sqyd": return "SQUARE YARDS";
                case "ea": case "each": return "EACH";
                case "box": case "bx": return "BOX";
                default: return (unit ?? "EACH").ToUpper();
            }
        }

        /// <summary>
        /// Récupère la configuration GrandeurFlooring directement depuis la base du catalogue.
        /// </summary>
        private static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur GetGrandeurFlooringConfiguration(string compagnie, string database, string adresseIP)
        {
            // Reads the supplier row whose type_fournisseur is 10 through a connection to the
            // given database and address, and builds a CatalogueFournisseur from it. Returns null
            // when no row matches.
            using (var connexion = new Connexion(database, adresseIP))
            {
                var cmd = connexion.MySqlCommande;
                string sql = @"
                SELECT idfournisseur, cleactivation, type_fournisseur, db_compagnie,
                        username_fournisseur, password_fournisseur,
                        numero_client_fournisseur, numero_entrepot_fournisseur
                FROM fournisseur_s_catalogue
                WHERE type_fournisseur = 10";
                // The company filter is skipped when the argument is empty or equals the literal
                // in the comparison, ignoring case. In that case the first type-10 row of any
                // company is used.
                bool filterByCompagnie = !string.IsNullOrEmpty(compagnie) && !string.Equals(compagnie, "grandeurflooring", StringComparison.OrdinalIgnoreCase);
                cmd.CommandText = filterByCompagnie ? sql + " AND db_compagnie = @compagnie" : sql;
                // The company is bound as a parameter rather than concatenated into the SQL.
                if (filterByCompagnie) cmd.Parameters.AddWithValue("@compagnie", compagnie);

                cmd.Connection.Open();
                var reader = cmd.ExecuteReader();
                // Only the first row is read. With several matching rows and no ORDER BY, MySQL
                // does not guarantee which row comes first.
                if (!reader.Read())
                {
                    reader.Close();
                    return null;
                }

                // Ordinals follow the SELECT column order, so the two must change together.
                // Columns 0 to 2 are read without a null check and must be set, while NULL in
                // columns 3 to 7 becomes "".
                int id = reader.GetInt32(0);
                string cleActivation = reader.GetString(1);
                int typeFournisseur = reader.GetInt32(2);
                string dbCompagnie = reader.IsDBNull(3) ? "" : reader.GetString(3);
                string username = reader.IsDBNull(4) ? "" : reader.GetString(4);
                string password = reader.IsDBNull(5) ? "" : reader.GetString(5);
                string numClient = reader.IsDBNull(6) ? "" : reader.GetString(6);
                string numWarehouse = reader.IsDBNull(7) ? "" : reader.GetString(7);
                // The integer is cast to the enum without validation. The WHERE clause pins it to
                // 10.
                var typeFournisseurEnum = (RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)typeFournisseur;

                return new RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur(
                    id, cleActivation, typeFournisseurEnum, dbCompagnie,
                    username, password, numClient, numWarehouse);
            }
        }

        /// <summary>
        /// Variante sans NO_IP pour compatibilité.
        /// </summary>
        private static RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur GetGrandeurFlooringConfiguration(string compagnie)
        {
            // Runs the same query as the other overload, but through Connexion(true) instead of an
            // explicit database and address. The two SQL texts and column reads must be kept in
            // sync.
            using (var connexion = new Connexion(true))
            {
                var cmd = connexion.MySqlCommande;
                string sql = @"
                SELECT idfournisseur, cleactivation, type_fournisseur, db_compagnie,
                        username_fournisseur, password_fournisseur,
                        numero_client_fournisseur, numero_entrepot_fournisseur
                FROM fournisseur_s_catalogue
                WHERE type_fournisseur = 10";
                bool filterByCompagnie = !string.IsNullOrEmpty(compagnie) && !string.Equals(compagnie, "grandeurflooring", StringComparison.OrdinalIgnoreCase);
                cmd.CommandText = filterByCompagnie ? sql + " AND db_compagnie = @compagnie" : sql;
                if (filterByCompagnie) cmd.Parameters.AddWithValue("@compagnie", compagnie);

                cmd.Connection.Open();
                var reader = cmd.ExecuteReader();
                if (!reader.Read())
                {
                    reader.Close();
                    return null;
                }

                int id = reader.GetInt32(0);
                string cleActivation = reader.GetString(1);
                int typeFournisseur = reader.GetInt32(2);
                string dbCompagnie = reader.IsDBNull(3) ? "" : reader.GetString(3);
                string username = reader.IsDBNull(4) ? "" : reader.GetString(4);
                string password = reader.IsDBNull(5) ? "" : reader.GetString(5);
                string numClient = reader.IsDBNull(6) ? "" : reader.GetString(6);
                string numWarehouse = reader.IsDBNull(7) ? "" : reader.GetString(7);
                var typeFournisseurEnum = (RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur.FournisseurType)typeFournisseur;

                return new RENSATIX.Comptabilite.Fournisseur.CatalogueFournisseur(
                    id, cleActivation, typeFournisseurEnum, dbCompagnie,
                    username, password, numClient, numWarehouse);
            }
        }

        #region Méthode Commun RensaTix Web Api

        public static bool UpdateStatutCommandeClient(int idcommande, string compagnie, bool value)
        {
            // Posts the order id and flag to UpdateStatutCommande. The anonymous property names,
            // spelling included, become the JSON keys. The call blocks on .Result, returns false
            // for any non-success status, and lets exceptions propagate.
            HttpClient client = CatalogueProduit.BuildHttpClientRensatix(compagnie, null);
            var baseAddress = client.BaseAddress?.ToString() + "UpdateStatutCommande";
            var updateCommandeStatus = new
            {
                IdCommande = idcommande,
                IsCOmmande = value
            };
            var httpResponse = client.PostAsJsonAsync(baseAddress, updateCommandeStatus).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode) {
                return true; 
            }
            return false;
        }

        public static bool AbonnementCatalogueFournisseur(string autorisepar)
        {
            // The subscription request carries the user, client and company identifiers, the
            // acting user's email and id, the MySQL authentication value and the authorizing name.
            // It returns true only on a success status.
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            var baseAddress = client.BaseAddress?.ToString() + "AbonnementCatalogueFournisseur";
            var paramAdd = new
            {
                IdUsager = Util.IdUsagerRensatix,
                IdClient = Util.IdClientRensatix,
                ActionPar = Auth.Usager.Courriel,
                Compagnie = Util.DatabaseLoggedOn,
                AutoriséePar = autorisepar,
                MdpMysql = Util.MysqlAuthentication,
                ActionParId = Auth.Usager.Id
            };
            var httpResponse = client.PostAsJsonAsync(baseAddress, paramAdd).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode)
            {
                return true;
            }
            return false;
        }

        public static string GetAbonnementCatalogueFournisseur()
        {
            // On success, returns the server body read as a string; otherwise it returns an empty
            // string. IsEnglish lets the server pick the language of that text.
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            var baseAddress = client.BaseAddress?.ToString() + "GetAbonnementCatalogueFournisseur";
            var paramAdd = new
            {
                IdUsager = Util.IdUsagerRensatix,
                IdClient = Util.IdClientRensatix,
                CourrielUsager = Auth.Usager.Courriel,
                Compagnie = Util.DatabaseLoggedOn,
                MdpMysql = Util.MysqlAuthentication,
                IsEnglish = Langue.IsAnglais()
            };
            var httpResponse = client.PostAsJsonAsync(baseAddress, paramAdd).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode)
            {
                return httpResponse.Content.ReadAsAsync<string>().Result;
            }
            return string.Empty;
        }

        public static bool AbonnementCatalogueFournisseurActif()
        {
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            var baseAddress = client.BaseAddress?.ToString() + "AbonnementCatalogueFournisseurActif";
            // The counter user's email is sent when a counter user is set; otherwise the main
            // user's email is used.
            var paramAdd = new
            {
                IdUsager = Util.IdUsagerRensatix,
                IdClient = Util.IdClientRensatix,
                CourrielUsager = Auth.UsagerComptoir?.Courriel ?? Auth.Usager.Courriel,
                Compagnie = Util.DatabaseLoggedOn,
                MdpMysql = Util.MysqlAuthentication
            };
            var httpResponse = client.PostAsJsonAsync(baseAddress, paramAdd).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode)
            {
                var isActif = httpResponse.Content.ReadAsAsync<bool>().Result;
                return isActif;
            }
            return false;
        }
        public static List<Compagnie> GetLstCompagnieAvecCatalogueInterne()
        {
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            // The client id goes in the query string. A non-success status returns an empty list.
            // Unlike the sibling calls, the response is not null-checked before use.
            var baseAddress = client.BaseAddress?.ToString() + $"GetLstCompagniePourCatalogueInterne?idclient={Util.IdClientRensatix}";
            var httpResponse = client.GetAsync(baseAddress).Result;
            var lst = new List<Compagnie>();
            if (httpResponse.IsSuccessStatusCode)
            {
               lst = httpResponse.Content.ReadAsAsync<List<Compagnie>>().Result;
            }
            return lst;
        }

        public static bool CompagnieAccepteSynchronisationCommande(string compagnie)
        {
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            // Returns the server's bool on success, so false means either a negative answer or a
            // failed request.
            var baseAddress = client.BaseAddress?.ToString() + $"CompagnieAccepteSynchronisationCommande?compagnie={compagnie}";
            var httpResponse = client.GetAsync(baseAddress).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode)
            {
            var isValide = httpResponse.Content.ReadAsAsync<bool>().Result;
                return isValide;
            }
            return false;
        }

        public static bool CompagnieFourniConsultationCatalogueProduit(string compagnie)
        {
            HttpClient client = BuildHttpClientRensatix(Util.DatabaseLoggedOn, null);
            // The endpoint name differs from the method name, so renaming either one must keep
            // CompagnieFourniCatalogueProduit in the URL.
            var baseAddress = client.BaseAddress?.ToString() + $"CompagnieFourniCatalogueProduit?compagnie={compagnie}";
            var httpResponse = client.GetAsync(baseAddress).Result;
            if (httpResponse != null && httpResponse.IsSuccessStatusCode)
            {
                var isValide = httpResponse.Content.ReadAsAsync<bool>().Result;
                return isValide;
            }
            return false;
        }

        /// <summary>
        /// Sérialise un objet en XML String en enlevant les namespaces.
        /// </summary>
        /// <returns>Retourne une string</returns>
        public static string SerializeToString<T>(T value)
        {
            // The single empty namespace entry stops the serializer from emitting its default
            // xmlns:xsi and xmlns:xsd attributes. The serializer is built from the runtime type,
            // so a derived object is written with its own members, and a null value throws at
            // GetType.
            var emptyNamepsaces = new XmlSerializerNamespaces(new[] { XmlQualifiedName.Empty });
            var serializer = new XmlSerializer(value.GetType());
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            // With the declaration omitted and indentation on, the output is an indented XML
            // fragment starting directly at the root element.
            settings.OmitXmlDeclaration = true;

            using (var stream = new StringWriter())
            using (var writer = XmlWriter.Create(stream, settings))
            {
                serializer.Serialize(writer, value, emptyNamepsaces);
                return stream.ToString();
            }
        }

        public static string StatutCommandeProsol(string value, bool? isAnglais = null)
        {
            // Only the four exact lowercase values match, because matching is case-sensitive and
            // untrimmed. Anything else, including null, returns an empty string. A null isAnglais
            // falls back to the current UI language.
            string textStatut = string.Empty;
            if (isAnglais == null) isAnglais = Langue.IsAnglais();
            switch (value)
            {
                case "open":
                    textStatut = isAnglais.Value ? "BEING PROCESSED" : "EN COURS DE TRAITEMENT";
                    break;

                case "completed":
                    textStatut = isAnglais.Value ? "SHIPPING IN PROGRESS" : "EXPÉDITION EN COURS";
                    break;

                case "cancelled":
                    textStatut = isAnglais.Value ? "CANCELLED" : "ANNULÉ";
                    break;

                case "draft":
                    textStatut = isAnglais.Value ? "SENT NOT CONFIRMED" : "ENVOYÉ NON CONFIRMÉ";
                    break;
            }

            return textStatut;
        }

        public static string StatutCommandeGrandeur(string value, bool? isAnglais = null)
        {
            if (isAnglais == null) isAnglais = Langue.IsAnglais();
            // The value is trimmed and uppercased, so both letter codes and full status names
            // match. For example, " b " becomes "B" and gives "PENDING FULFILLMENT" or "EN ATTENTE
            // D'EXPÉDITION".
            string v = (value ?? "").Trim().ToUpper();
            switch (v)
            {
                case "A":
                case "PENDING APPROVAL":
                    return isAnglais.Value ? "PENDING APPROVAL" : "EN ATTENTE D'APPROBATION";
                case "B":
                case "PENDING FULFILLMENT":
                    return isAnglais.Value ? "PENDING FULFILLMENT" : "EN ATTENTE D'EXPÉDITION";
                case "C":
                case "CANCELLED":
                case "CANCELED":
                    return isAnglais.Value ? "CANCELLED" : "ANNULÉ";
                case "D":
                case "PARTIALLY FULFILLED":
                    return isAnglais.Value ? "PARTIALLY FULFILLED" : "PARTIELLEMENT EXPÉDIÉ";
                case "E":
                case "PENDING BILLING/PARTIALLY FULFILLED":
                    // Codes E and F produce the same pending-billing label.
                    return isAnglais.Value ? "PENDING BILLING" : "EN ATTENTE DE FACTURATION";
                case "F":
                case "PENDING BILLING":
                    return isAnglais.Value ? "PENDING BILLING" : "EN ATTENTE DE FACTURATION";
                case "G":
                case "BILLED":
                case "BILLED/CLOSED":
                    return isAnglais.Value ? "BILLED / CLOSED" : "FACTURÉ / FERMÉ";
                case "H":
                case "CLOSED":
                    return isAnglais.Value ? "CLOSED" : "FERMÉ";
                default:
                    // An unmatched value is returned as originally given, not trimmed or
                    // uppercased.
                    return value ?? string.Empty;
            }
        }

        public static string GetShippingMethod(string modelivraison)
        {
            // Labels not listed below leave mode empty, so callers receive "" for unknown delivery
            // modes.
            string mode = string.Empty;

            // ToUpper uses the current culture and throws on null. For example, "Pick-up" becomes
            // "PICK-UP" and maps to "pickup", and accented labels such as "Ramassé par le client"
            // match after uppercasing.
            switch (modelivraison.ToUpper())
            {

                case "LIVRAISON":
                case "DELIVERY":
                case "LIVRAISON SUR CHANTIER":
                case "LIVRAISON PAR FOURNISSEUR":
                case "PAR LE TRANSPORTEUR":
                case "BY TRANSPORTER":
                case "BY CARRIER":
                case "PAR VOTRE TRANSPORTEUR":
                case "LIVRAISON PAR VOTRE TRANSPORTEUR":
                case "DELIVERY BY YOUR CARRIER":
                case "LIVRAISON PAR VOTRE REPRÉSENTANT":
                case "DELIVERY BY YOUR SALES REP":
                case "LIVRAISON POUR INST":
                case "DELIVERY FOR INST":
                    mode = "shipping";
                        break;

                case "PAR LE CLIENT":
                case "BY THE CUSTOMER":
                case "PICK UP BY CUSTOMER":
                case "RAM. CLIENT":
                case "PAR LE FOURN. DE SERVICE":
                case "BY SERVICE PROVIDER":
                case "PICK UP CLIENT":
                case "RAM. FOURN. DE SERVICE":
                case "PICK UP F. DE SERVICE":
                case "PICK UP BY SERVICE PROVIDER":
                case "PICK UP PAR NOTRE LIVREUR":
                case "BY CUSTOMER":
                case "RAMASSÉ PAR LE CLIENT":
                case "PICK-UP":
                case "CUEILLETTE PAR LE CLIENT DU MARCHAND":
                case "PICK UP BY CUSTOMER FROM MERCHANT":
                case "CUEILLETTE PAR L'INSTALLATEUR":
                case "PICK UP BY INSTALLER":
                case "CUEILLETTE PAR NOTRE LIVREUR":
                case "PICK UP BY OUR DELIVERY PERSON":
                    mode = "pickup";
                    break;

                case "RAM. TRANSPORTEUR":
                case "PICK UP BY TRANSPORTER":
                    mode = "carrier_pickup";
                    break;

                default:
                    break;
            }
            return mode;
        }

        public static string GetShippingMethodProsol(frmConfirmerSynchronisationCommande.MethodeLivraison mode)
        {
            // Produces the same three strings as GetShippingMethod, with delivery mapped to
            // "shipping". An unlisted enum value gives "".
            switch (mode)
            {
                case frmConfirmerSynchronisationCommande.MethodeLivraison.pickup:
                    return "pickup";
                case frmConfirmerSynchronisationCommande.MethodeLivraison.delivery:
                    return "shipping";
                case frmConfirmerSynchronisationCommande.MethodeLivraison.carrier_pickup:
                    return "carrier_pickup";
                default:
                    return string.Empty;
            }
        }
        #endregion

        #region Catalogue produit Fenvevio
        /// <summary>
        /// Lit les produits Fenvevio paginés de façon synchrone.
        /// </summary>
        public static FenvevioProductResponse GetListingProduitFenvevio(
            FenvevioContext context,
            bool isEnglish,
            int page = 1,
            int limit = 100,
            string keywords = null,
            string skus = null,
            int? categoryId = null)
        {
            // The client is disposed after this single request, and the call blocks on .Result.
            using (var client = BuildHttpClientFenvevio(context, isEnglish))
            {
                // The endpoint is built from the language, page, page size and optional keyword,
                // SKU and category filters. By default it requests page 1 with 100 items.
                string endpoint = FenvevioEndPoints.GetProducts(isEnglish, page, limit, keywords, skus, categoryId);
                var response = client.GetAsync(endpoint).Result;
                string content = response.Content.ReadAsStringAsync().Result;
                // The body is read before the status is checked. A non-success status returns
                // null, which callers must handle.
                if (!response.IsSuccessStatusCode)
                {
                    return null;
                }
                // Tolère l'espace dans la clé JSON "sku "
                content = content.Replace("\"sku \"", "\"sku\"");
                // The key is renamed in the raw text before deserialization so that a "sku " key
                // is read as "sku".
                var result = JsonConvert.DeserializeObject<FenvevioProductResponse>(content);
                if (result?.items != null)
                {
                    foreach (var p in result.items)
                    {
                        // Product codes are trimmed in place on the returned objects, and null
                        // codes are left null.
                        if (p.productCode != null)
                            p.productCode = p.productCode.Trim();
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// Lit les options de livraison Fenvevio.
        /// Crée son propre contexte depuis la compagnie.
        /// </summary>
        public static FenvevioShippingOptionsResponse GetFenvevioShippingOptions(string compagnie, bool isEnglish)
        {
            // A context is built from the company, and null is returned before any HTTP call when
            // it has no supplier configuration.
            var context = new FenvevioContext(compagnie);
            if (context.CatalogueFournisseur == null) return null;

            using (var client = BuildHttpClientFenvevio(context, isEnglish))
            {
                string endpoint = FenvevioEndPoints.GetShippingOptions(isEnglish);
                var response = client.GetAsync(endpoint).Result;
                // Unlike the listing call, this method checks the status before reading the body,
                // and returns null on failure.
                if (!response.IsSuccessStatusCode) return null;
                string content = response.Content.ReadAsStringAsync().Result;
                return JsonConvert.DeserializeObject<FenvevioShippingOptionsResponse>(content);
            }
        }
        #endregion
    }// fin class CatalogueProduit
}
