using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using ShopifySync;
using ShopifySync.Poco;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 002: the store's categories, products and stock go to the Shopify Admin API (its stand-in).
    public class ShopifySyncTests
    {
        const string Jeton = "jeton-des-tests";

        static JObject ProduitBoutique(string sku)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Shopify-Access-Token", Jeton);
                var json = JObject.Parse(client.GetStringAsync(AdresseShopify + "/admin/api/2024-01/products.json?limit=250").Result);
                return json["products"].Cast<JObject>().SingleOrDefault(p => p["variants"].Any(v => (string)v["sku"] == sku));
            }
        }

        [Fact]
        public void Start_envoie_categories_et_produits_puis_le_mode_0_envoie_le_stock_modifie()
        {
            string sku = "TST-" + DateTime.Now.Ticks;
            Sql("update parametre_en_ligne set url = @url, api_password = @jeton where idparametre = 1;",
                ("@url", AdresseShopify), ("@jeton", Jeton));
            Sql("delete from categories where idcategories = 901; insert into categories (idcategories, code, descriptionfr, en_ligne) values (901, 'TAP', 'Tapis', 1);" +
                "delete from produit where id = 901; insert into produit (id, numero, descriptionfr, categorieproduit, actif, du_promotion, au_promotion) values (901, @sku, 'Tapis rouge', 901, 1, '2000-01-01', '2000-01-01');" +
                "delete from stock where id = 901; insert into stock (id, idproduit, prixdetail, en_ligne) values (901, 901, 99.95, 1);" +
                "delete from stock_en_ligne where idstock = 901; insert into stock_en_ligne (idstock) values (901);" +
                "delete from localisation where id = 901; insert into localisation (id, idsuccursale) values (901, 1);" +
                "delete from localisationstock where idstock = 901; insert into localisationstock (idlocalisation, idstock, quantite) values (901, 901, 12);",
                ("@sku", sku));

            var sync = new Synchronisation(Connexion, null, null, null, 0);
            var param = sync.GetParametreEnLigne();
            sync.Start(null, null, param, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.categoriesProduits, 0, 0);

            var produit = ProduitBoutique(sku);
            Assert.NotNull(produit);
            Assert.Equal("Tapis rouge", (string)produit["title"]);
            Assert.Equal(12, (int)produit["variants"][0]["inventory_quantity"]);

            Sql("update localisationstock set quantite = 5 where idstock = 901;");
            string exe = Path.Combine(Racine, "002_ShopifySync", "bin", "Debug", "ShopifySync.exe");
            Assert.Equal(0, Executer(exe, "0 \"" + Connexion + "\" null null"));
            Assert.Equal(5, (int)ProduitBoutique(sku)["variants"][0]["inventory_quantity"]);
        }
    }
}
