// Stand-in for the Shopify Admin API (not reachable here): the REST and GraphQL calls of ShopifySync over an in-memory store.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace ShopifyApi
{
    static class Program
    {
        static long prochainId = 1000;
        static string jeton;
        static readonly List<JObject> produits = new List<JObject>(), collections = new List<JObject>(), collects = new List<JObject>(), locations = new List<JObject>(), niveaux = new List<JObject>();
        static readonly List<JObject> langues = new List<JObject>(), commandes = new List<JObject>(), transactions = new List<JObject>();

        // Usage : ShopifyApi.exe <port> [jeton exigé] [langue principale, "fr" par défaut]
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8089;
            jeton = args.Length > 1 && args[1] != "-" ? args[1] : null;
            langues.Add(new JObject { ["locale"] = args.Length > 2 ? args[2] : "fr", ["name"] = args.Length > 2 ? args[2] : "fr", ["primary"] = true, ["published"] = true });
            locations.Add(new JObject { ["id"] = NouvelId(), ["name"] = "Principal", ["active"] = true });
            var ecouteur = new HttpListener();
            ecouteur.Prefixes.Add($"http://127.0.0.1:{port}/");
            ecouteur.Start();
            Console.WriteLine($"Shopify stand-in sur http://127.0.0.1:{port}/");
            while (true)
            {
                var ctx = ecouteur.GetContext();
                int statut; JToken reponse;
                try
                {
                    var requete = ctx.Request;
                    string texte = new StreamReader(requete.InputStream, Encoding.UTF8).ReadToEnd();
                    var m = Regex.Match(requete.Url.AbsolutePath, @"^/admin/api/[^/]+/(.+?)\.json$");
                    // Any non-empty X-Shopify-Access-Token passes when no token was given on the
                    // command line, whereas Shopify checks the token against the app installation
                    // and answers 401 to an unknown one.
                    if (string.IsNullOrEmpty(requete.Headers["X-Shopify-Access-Token"]) || (jeton != null && requete.Headers["X-Shopify-Access-Token"] != jeton))
                        (statut, reponse) = (401, new JObject { ["errors"] = "[API] Invalid API key or access token" });
                    else if (!m.Success)
                        (statut, reponse) = (404, new JObject { ["errors"] = "Not Found" });
                    else
                        (statut, reponse) = Traiter(requete.HttpMethod, m.Groups[1].Value.Split('/'), requete.QueryString, string.IsNullOrWhiteSpace(texte) ? new JObject() : JObject.Parse(texte));
                }
                catch (Exception e)
                {
                    (statut, reponse) = (400, new JObject { ["errors"] = e.Message });
                }
                var octets = Encoding.UTF8.GetBytes(reponse.ToString(Formatting.None));
                // No X-Shopify-Shop-Api-Call-Limit header is sent and no 429 is ever answered,
                // unlike Shopify's REST API, which counts calls per app and throttles them.
                ctx.Response.StatusCode = statut;
                ctx.Response.ContentType = "application/json; charset=utf-8";
                ctx.Response.OutputStream.Write(octets, 0, octets.Length);
                ctx.Response.Close();
            }
        }

        static long NouvelId() => ++prochainId;
        static string Maintenant() => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz");
        static (int, JToken) Introuvable() => (404, new JObject { ["errors"] = "Not Found" });
        static (int, JToken) Erreur(string champ, string message) => (422, new JObject { ["errors"] = new JObject { [champ] = new JArray(message) } });
        static JObject Un(string nom, JToken valeur) => new JObject { [nom] = valeur };
        static long Id(string s) => long.Parse(s);
        static bool Vide(JToken t) => t == null || t.Type == JTokenType.Null;
        static void Defaut(JObject o, string cle, JToken valeur) { if (Vide(o[cle])) o[cle] = valeur; }
        static string Handle(string titre) => Regex.Replace((titre ?? "").ToLowerInvariant(), "[^a-z0-9]+", "-").Trim('-');
        static HashSet<long> Ids(string liste) => new HashSet<long>((liste ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(long.Parse));

        static JObject Trouver(List<JObject> liste, string id) => liste.FirstOrDefault(o => (long)o["id"] == Id(id));
        static IEnumerable<JObject> Variants() => produits.SelectMany(p => p["variants"].Cast<JObject>());

        /// <summary>
        /// Only limit, ids, since_id and title are applied, and no Link header with page_info
        /// cursors is sent. A client that follows Shopify's cursor links therefore gets the first
        /// page only. The limit is also not capped at 250 as Shopify caps it.
        /// </summary>
        static JArray Page(IEnumerable<JObject> liste, NameValueCollection q)
        {
            if (q["ids"] != null) { var ids = Ids(q["ids"]); liste = liste.Where(o => ids.Contains((long)o["id"])); }
            if (q["since_id"] != null) liste = liste.Where(o => (long)o["id"] > Id(q["since_id"])).OrderBy(o => (long)o["id"]);
            if (q["title"] != null) liste = liste.Where(o => (string)o["title"] == q["title"]);
            return new JArray(liste.Take(q["limit"] != null ? int.Parse(q["limit"]) : 50).Select(Sortie));
        }

        static JObject Sortie(JObject o)
        {
            var copie = (JObject)o.DeepClone();
            foreach (JObject v in copie["variants"] ?? new JArray())
                v["inventory_quantity"] = niveaux.Where(n => (long)n["inventory_item_id"] == (long)v["inventory_item_id"]).Sum(n => (int)n["available"]);
            return copie;
        }

        static void PreparerVariant(JObject v, long idProduit, JObject existant)
        {
            if (existant != null) { existant.Merge(v); v = existant; }
            Defaut(v, "id", NouvelId());
            Defaut(v, "title", "Default Title");
            Defaut(v, "inventory_item_id", NouvelId());
            Defaut(v, "inventory_management", null);
            Defaut(v, "inventory_policy", "deny");
            v["product_id"] = idProduit;
            v["updated_at"] = Maintenant();
        }

        static JArray Variants(JObject produit, JArray recus)
        {
            var anciens = (produit["variants"] as JArray ?? new JArray()).Cast<JObject>().ToList();
            var resultat = new JArray();
            foreach (JObject v in recus)
            {
                var existant = Vide(v["id"]) ? null : anciens.FirstOrDefault(a => (long)a["id"] == (long)v["id"]);
                PreparerVariant(v, (long)produit["id"], existant);
                resultat.Add(existant ?? v);
            }
            return resultat;
        }

        static (int, JToken) Traiter(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            switch (s[0])
            {
                case "products": return Produits(methode, s, q, corps);
                case "variants":
                    {
                        var v = Variants().FirstOrDefault(x => (long)x["id"] == Id(s[1]));
                        if (v == null) return Introuvable();
                        if (methode == "PUT") { ((JObject)corps["variant"]).Remove("id"); v.Merge(corps["variant"]); v["updated_at"] = Maintenant(); }
                        return (200, Un("variant", Sortie(new JObject { ["variants"] = new JArray(v) })["variants"][0]));
                    }
                case "custom_collections": return Collections(methode, s, q, corps);
                case "collections":
                    {
                        var c = Trouver(collections, s[1]);
                        if (c == null) return Introuvable();
                        var copie = (JObject)c.DeepClone();
                        copie["collection_type"] = "custom";
                        copie["products_count"] = collects.Count(x => (long)x["collection_id"] == (long)c["id"]);
                        return (200, Un("collection", copie));
                    }
                // This is always an empty list, since this stub keeps no smart collections,
                // whereas Shopify returns the shop's rule-based collections here.
                case "smart_collections": return (200, Un("smart_collections", new JArray()));
                case "collects": return Collects(methode, s, q, corps);
                case "locations": return s.Length == 1 ? (200, Un("locations", new JArray(locations))) : Trouver(locations, s[1]) is JObject l ? (200, Un("location", l)) : Introuvable();
                case "inventory_items":
                    {
                        var ids = Ids(q["ids"]);
                        return (200, Un("inventory_items", new JArray(Variants().Where(v => ids.Contains((long)v["inventory_item_id"])).Select(v => new JObject
                        { ["id"] = v["inventory_item_id"], ["sku"] = v["sku"], ["tracked"] = (string)v["inventory_management"] == "shopify", ["cost"] = v["cost"] }))));
                    }
                case "inventory_levels": return Niveaux(methode, s, q, corps);
                case "orders": return Commandes(methode, s, q, corps);
                case "graphql": return GraphQL((string)corps["query"] ?? "", corps["variables"] as JObject ?? new JObject());
            }
            return Introuvable();
        }

        static (int, JToken) Produits(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            if (s.Length == 1 && methode == "GET")
            {
                IEnumerable<JObject> liste = produits;
                if (q["handle"] != null) liste = liste.Where(p => (string)p["handle"] == q["handle"]);
                if (q["status"] != null) liste = liste.Where(p => (string)p["status"] == q["status"]);
                return (200, Un("products", Page(liste, q)));
            }
            if (s.Length == 1 && methode == "POST")
            {
                var p = (JObject)corps["product"];
                if (Vide(p?["title"])) return Erreur("title", "can't be blank");
                p["id"] = NouvelId();
                Defaut(p, "handle", Handle((string)p["title"]));
                Defaut(p, "status", "active");
                Defaut(p, "tags", "");
                p["created_at"] = p["updated_at"] = Maintenant();
                p["variants"] = Variants(p, p["variants"] as JArray ?? new JArray(new JObject()));
                Defaut(p, "options", new JArray(new JObject { ["name"] = "Title", ["position"] = 1 }));
                Defaut(p, "images", new JArray());
                produits.Add(p);
                return (201, Un("product", Sortie(p)));
            }
            var produit = Trouver(produits, s[1]);
            if (produit == null) return Introuvable();
            if (s.Length == 3 && s[2] == "variants")
            {
                if (methode == "POST")
                {
                    var v = (JObject)corps["variant"];
                    PreparerVariant(v, (long)produit["id"], null);
                    ((JArray)produit["variants"]).Add(v);
                    return (201, Un("variant", v));
                }
                return (200, Un("variants", Sortie(produit)["variants"]));
            }
            switch (methode)
            {
                case "PUT":
                    var recu = (JObject)corps["product"];
                    recu.Remove("id");
                    if (recu["variants"] is JArray variants) { produit["variants"] = Variants(produit, variants); recu.Remove("variants"); }
                    produit.Merge(recu);
                    produit["updated_at"] = Maintenant();
                    break;
                case "DELETE":
                    produits.Remove(produit);
                    collects.RemoveAll(c => (long)c["product_id"] == (long)produit["id"]);
                    return (200, new JObject());
            }
            return (200, Un("product", Sortie(produit)));
        }

        static (int, JToken) Collections(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            if (s.Length == 1 && methode == "GET")
            {
                IEnumerable<JObject> liste = collections;
                if (q["product_id"] != null) liste = liste.Where(c => collects.Any(x => (long)x["collection_id"] == (long)c["id"] && (long)x["product_id"] == Id(q["product_id"])));
                return (200, Un("custom_collections", Page(liste, q)));
            }
            if (s.Length == 1 && methode == "POST")
            {
                var c = (JObject)corps["custom_collection"];
                if (Vide(c?["title"])) return Erreur("title", "can't be blank");
                c["id"] = NouvelId();
                Defaut(c, "handle", Handle((string)c["title"]));
                Defaut(c, "sort_order", "best-selling");
                Defaut(c, "published_scope", "web");
                c["updated_at"] = Maintenant();
                if ((bool?)c["published"] != false) c["published_at"] = Maintenant();
                collections.Add(c);
                return (201, Un("custom_collection", c));
            }
            var collection = Trouver(collections, s[1]);
            if (collection == null) return Introuvable();
            if (methode == "PUT") { ((JObject)corps["custom_collection"]).Remove("id"); collection.Merge(corps["custom_collection"]); collection["updated_at"] = Maintenant(); }
            if (methode == "DELETE") { collections.Remove(collection); collects.RemoveAll(c => (long)c["collection_id"] == (long)collection["id"]); return (200, new JObject()); }
            return (200, Un("custom_collection", collection));
        }

        static (int, JToken) Collects(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            if (methode == "POST")
            {
                var c = (JObject)corps["collect"];
                long idProduit = (long)c["product_id"], idCollection = (long)c["collection_id"];
                if (Trouver(produits, idProduit.ToString()) == null || Trouver(collections, idCollection.ToString()) == null) return Erreur("base", "product or collection not found");
                if (collects.Any(x => (long)x["product_id"] == idProduit && (long)x["collection_id"] == idCollection)) return Erreur("product_id", "already exists in this collection");
                c["id"] = NouvelId();
                c["created_at"] = Maintenant();
                collects.Add(c);
                return (201, Un("collect", c));
            }
            if (s.Length == 2)
            {
                var c = Trouver(collects, s[1]);
                if (c == null) return Introuvable();
                if (methode == "DELETE") { collects.Remove(c); return (200, new JObject()); }
                return (200, Un("collect", c));
            }
            IEnumerable<JObject> liste = collects;
            if (q["product_id"] != null) liste = liste.Where(c => (long)c["product_id"] == Id(q["product_id"]));
            if (q["collection_id"] != null) liste = liste.Where(c => (long)c["collection_id"] == Id(q["collection_id"]));
            return (200, Un("collects", Page(liste, q)));
        }

        /// <summary>
        /// With neither inventory_item_ids nor location_ids, every level is returned, unpaged;
        /// Shopify requires at least one of the two on this GET.
        /// </summary>
        static (int, JToken) Niveaux(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            if (methode == "GET")
            {
                IEnumerable<JObject> liste = niveaux;
                if (q["inventory_item_ids"] != null) { var ids = Ids(q["inventory_item_ids"]); liste = liste.Where(n => ids.Contains((long)n["inventory_item_id"])); }
                if (q["location_ids"] != null) { var ids = Ids(q["location_ids"]); liste = liste.Where(n => ids.Contains((long)n["location_id"])); }
                return (200, Un("inventory_levels", new JArray(liste)));
            }
            long item = (long)corps["inventory_item_id"], location = (long)corps["location_id"];
            if (!Variants().Any(v => (long)v["inventory_item_id"] == item)) return Erreur("inventory_item_id", "not found");
            if (Trouver(locations, location.ToString()) == null) return Erreur("location_id", "not found");
            var niveau = niveaux.FirstOrDefault(n => (long)n["inventory_item_id"] == item && (long)n["location_id"] == location);
            if (niveau == null) niveaux.Add(niveau = new JObject { ["inventory_item_id"] = item, ["location_id"] = location, ["available"] = 0 });
            niveau["available"] = s.Length > 1 && s[1] == "adjust" ? (int)niveau["available"] + (int)corps["available_adjustment"] : (int)corps["available"];
            niveau["updated_at"] = Maintenant();
            return (200, Un("inventory_level", niveau));
        }

        static string Montant(decimal d) => d.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);
        static decimal Decimal(JToken t) => Vide(t) ? 0 : decimal.Parse((string)t, System.Globalization.CultureInfo.InvariantCulture);

        static JObject Transaction(JObject t, long idCommande)
        {
            t["id"] = NouvelId();
            t["order_id"] = idCommande;
            Defaut(t, "kind", "sale");
            Defaut(t, "status", "success");
            Defaut(t, "gateway", "shopify_payments");
            Defaut(t, "created_at", Vide(t["processed_at"]) ? Maintenant() : t["processed_at"]);
            transactions.Add(t);
            return t;
        }

        static decimal Paye(long idCommande) => transactions.Where(t => (long)t["order_id"] == idCommande && (string)t["status"] == "success")
            .Sum(t => (string)t["kind"] == "refund" ? -Decimal(t["amount"]) : (string)t["kind"] == "sale" || (string)t["kind"] == "capture" ? Decimal(t["amount"]) : 0);

        // Orders: created by POST (with their transactions), read one by one (REST) and by the GraphQL order/orders queries.
        static (int, JToken) Commandes(string methode, string[] s, NameValueCollection q, JObject corps)
        {
            if (s.Length == 1 && methode == "POST")
            {
                var o = (JObject)corps["order"];
                if (!(o?["line_items"] is JArray lignes) || lignes.Count == 0) return Erreur("line_items", "can't be blank");
                o["id"] = NouvelId();
                o["order_number"] = 1001 + commandes.Count;
                Defaut(o, "name", "#" + o["order_number"]);
                Defaut(o, "created_at", Maintenant());
                foreach (var liste in new[] { "tax_lines", "shipping_lines", "discount_applications" }) Defaut(o, liste, new JArray());
                foreach (JObject l in lignes)
                {
                    l["id"] = NouvelId();
                    Defaut(l, "name", l["title"]);
                    Defaut(l, "quantity", 1);
                    Defaut(l, "fulfillable_quantity", l["quantity"]);
                    Defaut(l, "properties", new JArray());
                }
                decimal sousTotal = lignes.Sum(l => Decimal(l["price"]) * (int)l["quantity"]);
                decimal taxes = ((JArray)o["tax_lines"]).Sum(t => Decimal(t["price"]));
                decimal livraison = ((JArray)o["shipping_lines"]).Sum(t => Decimal(t["price"]));
                Defaut(o, "total_discounts", "0.00");
                o["subtotal_price"] = o["current_subtotal_price"] = Montant(sousTotal);
                o["total_tax"] = o["current_total_tax"] = Montant(taxes);
                o["current_total_discounts"] = o["total_discounts"];
                o["total_price"] = o["current_total_price"] = Montant(sousTotal + taxes + livraison - Decimal(o["total_discounts"]));
                o["fulfillment_status"] = null;
                foreach (JObject t in (o["transactions"] as JArray ?? new JArray()).ToList()) Transaction(t, (long)o["id"]);
                o.Remove("transactions");
                Defaut(o, "financial_status", Paye((long)o["id"]) >= Decimal(o["total_price"]) ? "paid" : "pending");
                commandes.Add(o);
                return (201, Un("order", o));
            }
            // GET orders.json without an id falls to 404 here, while Shopify lists the orders. In
            // this stub, orders are listed only through the GraphQL orders query.
            return s.Length == 2 && Trouver(commandes, s[1]) is JObject commande ? (200, Un("order", commande)) : Introuvable();
        }

        static JObject Argent(decimal d) => new JObject { ["presentmentMoney"] = new JObject { ["amount"] = Montant(d) } };

        /// <summary>
        /// fulfillmentOrders and risk.assessments are always empty here, whereas Shopify returns
        /// the order's fulfillment orders and risk assessments when it has them.
        /// </summary>
        static JObject CommandeGraphQL(JObject o) => new JObject
        {
            ["id"] = "gid://shopify/Order/" + o["id"], ["legacyResourceId"] = o["id"].ToString(), ["name"] = o["name"], ["createdAt"] = o["created_at"], ["note"] = o["note"],
            ["totalPriceSet"] = Argent(Decimal(o["total_price"])), ["netPaymentSet"] = Argent(Paye((long)o["id"])),
            ["transactions"] = new JArray(transactions.Where(t => (long)t["order_id"] == (long)o["id"]).Select(t => new JObject
            {
                ["id"] = "gid://shopify/OrderTransaction/" + t["id"], ["amountSet"] = Argent(Decimal(t["amount"])), ["createdAt"] = t["created_at"],
                ["kind"] = ((string)t["kind"]).ToUpperInvariant(), ["status"] = ((string)t["status"]).ToUpperInvariant(), ["gateway"] = t["gateway"]
            })),
            ["fulfillmentOrders"] = new JObject { ["nodes"] = new JArray() }, ["risk"] = new JObject { ["assessments"] = new JArray() }
        };

        static JObject LocationGraphQL(JObject l) => new JObject
        {
            ["id"] = "gid://shopify/Location/" + l["id"], ["legacyResourceId"] = l["id"].ToString(), ["name"] = l["name"], ["isActive"] = l["active"], ["address"] = l["address"] ?? new JObject()
        };

        static (int, JToken) GraphQL(string requete, JObject variables)
        {
            JObject data;
            // The query cost is fixed at 1 and the bucket stays full at 2000, so THROTTLED errors
            // never occur. In Shopify the cost depends on the query and the available points
            // drain.
            var cout = new JObject { ["requestedQueryCost"] = 1, ["actualQueryCost"] = 1, ["throttleStatus"] = new JObject { ["maximumAvailable"] = 2000, ["currentlyAvailable"] = 2000, ["restoreRate"] = 100 } };
            Match m;
            // The query text is matched by regular expressions, so only the exact spelling
            // orders(first:N, after:"…") with literal numbers is recognised, and GraphQL variables
            // are not read for it. The cursor is the last order's id in decimal, where Shopify
            // gives an opaque string. Any query not matched below gets an errors array with status
            // 200 instead of being run.
            if ((m = Regex.Match(requete, @"\borders\(first:(\d+)(?:, after:""(\d*)"")?")).Success)
            {
                var reste = commandes.Where(o => m.Groups[2].Value == "" || (long)o["id"] > Id(m.Groups[2].Value)).ToList();
                var page = reste.Take(int.Parse(m.Groups[1].Value)).ToList();
                return (200, new JObject
                {
                    ["data"] = Un("orders", new JObject { ["nodes"] = new JArray(page.Select(CommandeGraphQL)), ["pageInfo"] = new JObject { ["endCursor"] = page.Count > 0 ? page.Last()["id"].ToString() : null, ["hasNextPage"] = reste.Count > page.Count } }),
                    ["extensions"] = Un("cost", cout)
                });
            }
            if ((m = Regex.Match(requete, @"\border\(id:""gid://shopify/Order/(\d+)""")).Success)
                data = Un("order", Trouver(commandes, m.Groups[1].Value) is JObject o ? CommandeGraphQL(o) : null);
            else if (requete.Contains("locationAdd"))
            {
                var input = (JObject)variables["input"];
                var erreurs = new JArray();
                if (Vide(input?["name"])) erreurs.Add(new JObject { ["field"] = new JArray("input", "name"), ["message"] = "Name can't be blank" });
                else if (locations.Any(l => string.Equals((string)l["name"], (string)input["name"], StringComparison.OrdinalIgnoreCase)))
                    erreurs.Add(new JObject { ["field"] = new JArray("input", "name"), ["message"] = "Name has already been taken" });
                JObject location = null;
                if (erreurs.Count == 0)
                    locations.Add(location = new JObject { ["id"] = NouvelId(), ["name"] = input["name"], ["active"] = true, ["address"] = input["address"] });
                data = Un("locationAdd", new JObject { ["location"] = location == null ? null : LocationGraphQL(location), ["userErrors"] = erreurs });
            }
            else if (requete.Contains("locations"))
                data = Un("locations", new JObject { ["nodes"] = new JArray(locations.Select(LocationGraphQL)) });
            else if (requete.Contains("shopLocales"))
                data = Un("shopLocales", new JArray(langues));
            else
                return (200, new JObject { ["errors"] = new JArray(new JObject { ["message"] = "Opération non prise en charge par le stand-in" }) });
            return (200, Un("data", data));
        }
    }
}
