/*
 * Fetches supplier product lists from two remote sources and returns them as lists of
 * CatalogueProduit.Product. The two Rensatix methods build a GET query string on the client from
 * BuildHttpClientRensatix, block on the request, and deserialize the response body straight into
 * the list. The Lumen path wraps one optional SKU into a list and builds an XML request carrying
 * the credentials and SKUs. It posts that request to xPA.aspx on the client from
 * BuildHttpClientLumen and maps each accepted response item onto a Product, including prices,
 * per-warehouse stock, unit of measure and multiples. The language flag and the category label
 * both come from Langue.IsAnglais, and a non-success HTTP status yields an empty list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Paged keyword search. Only motscles and sku are URL-encoded here, and estAnglais is
        /// lowercased because bool.ToString gives "True" or "False" while the query sends "true" or
        /// "false".
        /// </summary>
        public static List<CatalogueProduit.Product> GetListingProduitRensatix(string fournisseur, string motscles, int page, string cleactivation, string sku, int categorie)
        {
            HttpClient client = BuildHttpClientRensatix(cleactivation, null);
            // If BaseAddress is null, the ?. yields null, which string concatenation treats as
            // empty, so the URL then starts directly with the endpoint name.
            string url =  client.BaseAddress?.ToString() + "GetListeProduitCatalogueFournisseur?fournisseur=" + fournisseur + "&motscles=" + System.Net.WebUtility.UrlEncode(motscles) +
            "&page=" + page + "&estAnglais=" + Langue.IsAnglais().ToString().ToLower() + "&categorieid=" + categorie.ToString();
            // The sku key is always present in the query, with an empty value when the argument is
            // null or whitespace.
            if (string.IsNullOrWhiteSpace(sku))
                url += "&sku=";
            else
                url += "&sku=" + System.Net.WebUtility.UrlEncode(sku);

            HttpResponseMessage response = client.GetAsync(url).Result;
            // Starting from an empty list means a non-success status returns an empty list rather
            // than null.
            List<CatalogueProduit.Product> result = new List<CatalogueProduit.Product>();
            if (response.IsSuccessStatusCode)
            {
                result = response.Content.ReadAsAsync<List<CatalogueProduit.Product>>().Result;
            }
            return result;
        }

        /// <summary>
        /// Same request pattern as GetListingProduitRensatix but against the update endpoint, with
        /// no keywords, page or category, so only supplier, language and optional SKU filter the
        /// result.
        /// </summary>
        public static List<CatalogueProduit.Product> GetListingAllProduitRensatix(string fournisseur, string cleactivation, string sku)
        {
            HttpClient client = BuildHttpClientRensatix(cleactivation, null);
            string url = client.BaseAddress?.ToString() + "GetListeProduitCatalogueFournisseurPourUpdate?fournisseur=" + fournisseur + "&estAnglais=" + Langue.IsAnglais().ToString().ToLower();
            if (String.IsNullOrWhiteSpace(sku))
                url += "&sku=";
            else
                url += "&sku=" + System.Net.WebUtility.UrlEncode(sku);

            HttpResponseMessage response = client.GetAsync(url).Result;
            List<CatalogueProduit.Product> result = new List<CatalogueProduit.Product>();
            if (response.IsSuccessStatusCode)
            {
                result = response.Content.ReadAsAsync<List<CatalogueProduit.Product>>().Result;
            }
            return result;
        }

        /// <summary>
        /// A blank sku leaves the list empty, and GetListingProduitLumen then returns an empty
        /// result without any request. For example, "ABC" becomes a one-item list ["ABC"].
        /// </summary>
        public static List<CatalogueProduit.Product> GetListingAllProduitLumen(string usernameFournisseur, string passwordFournisseur, string numeroClientFournisseur, string sku, string database = null)
        {
            List<string> skusLumen = new List<string>();
            if (!string.IsNullOrWhiteSpace(sku))
                skusLumen.Add(sku);
            return GetListingProduitLumen(skusLumen, usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database);
        }

        /// <summary>
        /// Returns an empty list without contacting the server when there are no SKUs or when
        /// username, password or client number is blank.
        /// </summary>
        private static List<CatalogueProduit.Product> GetListingProduitLumen(List<string> skusLumen, string usernameFournisseur, string passwordFournisseur, string numeroClientFournisseur, string database = null)
        {
            List<CatalogueProduit.Product> result = new List<CatalogueProduit.Product>();

            if (skusLumen == null || skusLumen.Count == 0) return result;
            if (string.IsNullOrWhiteSpace(usernameFournisseur)) return result;
            if (string.IsNullOrWhiteSpace(passwordFournisseur)) return result;
            if (string.IsNullOrWhiteSpace(numeroClientFournisseur)) return result;

            // Build XPA XML document
            StringBuilder xmlBuilder = new StringBuilder();
            xmlBuilder.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            xmlBuilder.Append("<request>");
            xmlBuilder.Append("<header version=\"1.0\">");
            // SecurityElement.Escape turns <, >, &, " and ' into entities, so credentials and SKUs
            // cannot break the XML structure.
            xmlBuilder.Append("<username>").Append(SecurityElement.Escape(usernameFournisseur)).Append("</username>");
            xmlBuilder.Append("<password>").Append(SecurityElement.Escape(passwordFournisseur)).Append("</password>");
            xmlBuilder.Append("<productInfo>true</productInfo>");
            xmlBuilder.Append("</header>");
            xmlBuilder.Append("<body>");
            xmlBuilder.Append("<itemList>");
            foreach (string skuLumen in skusLumen)
            {
                // Blank entries are skipped. If every entry is blank, the request is still sent
                // with an empty itemList.
                if (string.IsNullOrWhiteSpace(skuLumen)) continue;
                xmlBuilder.Append("<item>");
                xmlBuilder.Append("<productCode>").Append(SecurityElement.Escape(skuLumen)).Append("</productCode>");
                xmlBuilder.Append("<qty>9999</qty>");
                xmlBuilder.Append("</item>");
            }
            xmlBuilder.Append("</itemList>");
            xmlBuilder.Append("</body>");
            xmlBuilder.Append("</request>");

            // The client number and database are passed only to the HttpClient builder; the XML
            // body carries just username, password and SKUs.
            HttpClient client = BuildHttpClientLumen(usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database);
            StringContent content = new StringContent(xmlBuilder.ToString(), Encoding.UTF8, "application/xml");
            // The relative "xPA.aspx" is resolved against the client's BaseAddress.
            HttpResponseMessage response = client.PostAsync("xPA.aspx", content).Result;
            if (response == null || !response.IsSuccessStatusCode) return result;

            string responseContent = response.Content.ReadAsStringAsync().Result;
            if (string.IsNullOrWhiteSpace(responseContent)) return result;

            XmlDocument doc = new XmlDocument();
            // LoadXml throws on malformed content, and nothing here catches it, so the exception
            // reaches the caller.
            doc.LoadXml(responseContent);

            // Vérifier le returnCode global
            XmlNode returnNode = doc.SelectSingleNode("/response/header/return");
            // A missing return node does not stop parsing. Only a present node whose returnCode is
            // not "S" (case-insensitive) aborts, and a missing attribute becomes an empty string,
            // which also aborts.
            if (returnNode != null)
            {
                string returnCode = returnNode.Attributes?["returnCode"]?.Value ?? string.Empty;
                if (!string.Equals(returnCode, "S", StringComparison.OrdinalIgnoreCase))
                {
                    return result;
                }
            }

            XmlNodeList itemNodes = doc.SelectNodes("/response/body/itemList/item");
            if (itemNodes == null || itemNodes.Count == 0) return result;

            foreach (XmlNode itemNode in itemNodes)
            {
                // Ignorer les produits dont le statut n'est pas 0
                XmlNode statusNode = itemNode.SelectSingleNode("status");
                // Items without a status element are kept; a present status is skipped unless its
                // text is exactly "0", so " 0" with spaces is rejected.
                if (statusNode != null && statusNode.InnerText != "0") continue;

                CatalogueProduit.Product product = new CatalogueProduit.Product();

                // SKU
                XmlNode productCodeNode = itemNode.SelectSingleNode("productCode");
                if (productCodeNode != null)
                {
                    product.CodeProduit = productCodeNode.InnerText;
                    // The company product code is the supplier SKU itself.
                    product.CodeProduitCompagnie = product.CodeProduit;
                }

                // Description
                XmlNode descFrNode = itemNode.SelectSingleNode("descFr");
                if (descFrNode != null)
                {
                    product.TitleFr = descFrNode.InnerText;
                }
                XmlNode descEnNode = itemNode.SelectSingleNode("descEn");
                if (descEnNode != null)
                {
                    product.TitleAn = descEnNode.InnerText;
                }
               



                // Prix net (coût)
                XmlNode netPriceNode = itemNode.SelectSingleNode("netPrice");
                if (netPriceNode != null)
                {
                    Decimal cout;
                    // NumberStyles.Any with the invariant culture reads "12.345" as 12.345
                    // whatever the user's culture, and also accepts thousands separators and
                    // currency symbols. Unparseable text leaves Cout untouched.
                    if (Decimal.TryParse(netPriceNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out cout))
                    {
                        // Cost is rounded to cents with halves away from zero: 12.345 gives 12.35
                        // and -12.345 gives -12.35. MSRP below is stored unrounded.
                        product.Cout = Decimal.Round(cout, 2, MidpointRounding.AwayFromZero);
                    }
                }

                // Prix de vente suggéré
                XmlNode listPriceNode = itemNode.SelectSingleNode("listPrice");
                if (listPriceNode != null)
                {
                    Decimal msrp;
                    if (Decimal.TryParse(listPriceNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out msrp))
                    {
                        product.MSRP = msrp;
                    }
                }

                // Catégorie
                XmlNode categoryNode = itemNode.SelectSingleNode("category");
                if (categoryNode != null)
                {
                    // The feed has one category text, so both language fields get the same value
                    // and CategorieDescription equals it either way.
                    product.CategorieFr = categoryNode.InnerText;
                    product.CategorieAn = categoryNode.InnerText;
                    product.CategorieDescription = Langue.IsAnglais() ? product.CategorieAn : product.CategorieFr;
                }

                // Fabricant
                XmlNode manufacturerNode = itemNode.SelectSingleNode("manufacturerName");
                if (manufacturerNode != null)
                {
                    product.Fabricant = manufacturerNode.InnerText;
                }
              
                // Code barre (UPC)
                XmlNode upcCodeNode = itemNode.SelectSingleNode("upcCode");
                if (upcCodeNode != null)
                {
                    product.CodeBarre = upcCodeNode.InnerText;
                }

                // Stock par entrepôt
                decimal? totalStock = null;
                XmlNodeList whseNodes = itemNode.SelectNodes("stock/whseDetail");
                if (whseNodes != null && whseNodes.Count > 0)
                {
                    decimal totalQte = 0m;
                    // Every warehouse is recorded with its own quantity, including negatives, but
                    // only positive quantities add to the total. For example, 5, -2 and 3 give
                    // three entries and a total of 8.
                    foreach (XmlNode whseNode in whseNodes)
                    {
                        XmlNode whseCodeNode = whseNode.SelectSingleNode("whse");
                        XmlNode whseNameNode = whseNode.SelectSingleNode("whseName");
                        XmlNode qtyStockNode = whseNode.SelectSingleNode("qtyStock");
                        decimal qteStock = 0m;
                        if (qtyStockNode != null)
                        {
                            // On parse failure TryParse sets qteStock to 0, so that warehouse
                            // counts as empty.
                            decimal.TryParse(qtyStockNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out qteStock);
                        }
                        if (qteStock > 0) totalQte += qteStock;
                        product.StockParEntrepot.Add(new CatalogueProduit.StockEntrepotFournisseur()
                        {
                            Whse = whseCodeNode != null ? whseCodeNode.InnerText : string.Empty,
                            WhseName = whseNameNode != null ? whseNameNode.InnerText : string.Empty,
                            QteStock = qteStock
                        });
                    }
                    // The total is set even when it is 0, which stops the stockSummary fallback
                    // below from running.
                    totalStock = totalQte;
                }



                // Quantité totale disponible (stockSummary) — utilisée en repli si aucun détail d'entrepôt
                if (!totalStock.HasValue)
                {
                    // Used only when no whseDetail exists; a negative summary is clamped to 0,
                    // e.g. -4 becomes 0.
                    XmlNode stockSummaryNode = itemNode.SelectSingleNode("stockSummary");
                    if (stockSummaryNode != null)
                    {
                        decimal qtyStock;
                        if (decimal.TryParse(stockSummaryNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out qtyStock))
                        {
                            totalStock = qtyStock < 0 ? 0 : qtyStock;
                        }
                    }
                }

                // If neither warehouse detail nor a parseable summary is found, QteDisponible
                // keeps the Product default.
                if (totalStock.HasValue) 
                {
                    product.QteDisponible = totalStock.Value;
                    product.QteDisponibleToString = Methodes.DecimalToString(totalStock.Value);
                }
              



                // Unité de mesure (extUOM, sinon unitUOM)
                XmlNode uomNode = itemNode.SelectSingleNode("extUOM") ?? itemNode.SelectSingleNode("unitUOM");
                // extUOM wins whenever the element exists, even if it is empty. An empty extUOM
                // leaves the unit fields unset without consulting unitUOM.
                if (uomNode != null)
                {
                    string uom = uomNode.InnerText?.Trim();
                    if (!string.IsNullOrEmpty(uom))
                    {
                        product.UniteMesure = uom;
                        // The code is uppercased invariantly before lookup, so "ea" and "EA" map
                        // to the same TypeMesure.
                        product.CodeUM = uom.ToUpperInvariant();
                        product.TypeMesure = CatalogueProduit.Product.GetTypeParCodeUMLumen(product.CodeUM);
                    }
                }
                // Quantité totale (unitMult, sinon sellMult)
                XmlNode unitMultNode = itemNode.SelectSingleNode("unitMult");
                decimal qteTotalUnit;
                // Unlike the unit lookup, the fallback to sellMult happens when unitMult is
                // missing or not parseable.
                if (unitMultNode != null && decimal.TryParse(unitMultNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out qteTotalUnit))
                {
                    product.QteTotal = qteTotalUnit;
                    product.QteTotalString = Methodes.DecimalToString(qteTotalUnit);
                }
                else
                {
                    XmlNode sellMultNode = itemNode.SelectSingleNode("sellMult");
                    if (sellMultNode != null)
                    {
                        decimal qteTotal;
                        if (decimal.TryParse(sellMultNode.InnerText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out qteTotal))
                        {
                            product.QteTotal = qteTotal;
                            product.QteTotalString = Methodes.DecimalToString(qteTotal);
                        }
                    }
                }

                // Products are added even without a productCode element, in which case CodeProduit
                // keeps its default.
                result.Add(product);
            }

            return result;
        }



        /// <summary>
        /// Static, so one value is shared by all callers of this class, and only code inside
        /// CatalogueProduit can assign it.
        /// </summary>
        public static bool GrandeurHasMore
        {
            get;
            private set;
        }
    }
}
