/*
 * Seeded catalogue rows are pushed to the Shopify Admin API, and each test then reads the result
 * back from the store through ProduitBoutique, which looks a product up by its variant SKU. Every
 * test first writes AdresseShopify and Jeton into parametre_en_ligne row 1, because the
 * synchronisation code takes its store address and token from that row. The first test runs
 * Synchronisation.Start in process, then runs the built ShopifySync.exe in mode 0 after a stock
 * change. The other tests drive the mode 1 and mode 2 forms, pumping messages until they finish.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Windows.Forms;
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
        /// <summary>
        /// The same value goes into api_password for the synchronisation and into the read-back
        /// header, so both sides use one token.
        /// </summary>
        const string Jeton = "jeton-des-tests";

        /// <summary>
        /// Returns the only store product with a variant whose sku matches, or null when none does;
        /// SingleOrDefault throws if two products carry the SKU.
        /// </summary>
        static JObject ProduitBoutique(string sku)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Shopify-Access-Token", Jeton);
                // Only one page of up to 250 products is read, so a product beyond that page is
                // not found; .Result blocks until the request completes.
                var json = JObject.Parse(client.GetStringAsync(AdresseShopify + "/admin/api/2024-01/products.json?limit=250").Result);
                return json["products"].Cast<JObject>().SingleOrDefault(p => p["variants"].Any(v => (string)v["sku"] == sku));
            }
        }

        [Fact]
        public void Start_envoie_categories_et_produits_puis_le_mode_0_envoie_le_stock_modifie()
        {
            // The tick count makes each run's SKU new, so products left in the store by earlier
            // runs never match.
            string sku = "TST-" + DateTime.Now.Ticks;
            Sql("update parametre_en_ligne set url = @url, api_password = @jeton where idparametre = 1;",
                ("@url", AdresseShopify), ("@jeton", Jeton));
            // Each row is deleted before it is inserted so that reruns do not collide on id 901.
            // The promotion range lies entirely in the past. The quantity of 12 at localisation
            // 901 is the inventory expected in the store.
            Sql("delete from categories where idcategories = 901; insert into categories (idcategories, code, descriptionfr, en_ligne) values (901, 'TAP', 'Tapis', 1);" +
                "delete from produit where id = 901; insert into produit (id, numero, descriptionfr, categorieproduit, actif, du_promotion, au_promotion) values (901, @sku, 'Tapis rouge', 901, 1, '2000-01-01', '2000-01-01');" +
                "delete from stock where id = 901; insert into stock (id, idproduit, prixdetail, en_ligne) values (901, 901, 99.95, 1);" +
                "delete from stock_en_ligne where idstock = 901; insert into stock_en_ligne (idstock) values (901);" +
                "delete from localisation where id = 901; insert into localisation (id, idsuccursale) values (901, 1);" +
                "delete from localisationstock where idstock = 901; insert into localisationstock (idlocalisation, idstock, quantite) values (901, 901, 12);",
                ("@sku", sku));

            var sync = new Synchronisation(Connexion, null, null, null, 0);
            var param = sync.GetParametreEnLigne();
            // Categories and products are sent in this call; the variant's inventory_quantity
            // checked afterwards comes from the localisationstock row.
            sync.Start(null, null, param, Synchronisation.Boutique.boutiquePrincipal, Cache.Options.categoriesProduits, 0, 0);

            var produit = ProduitBoutique(sku);
            Assert.NotNull(produit);
            Assert.Equal("Tapis rouge", (string)produit["title"]);
            Assert.Equal(12, (int)produit["variants"][0]["inventory_quantity"]);

            // Only the quantity changes, from 12 to 5, so the mode 0 run must send the modified
            // stock for the second check to pass.
            Sql("update localisationstock set quantite = 5 where idstock = 901;");
            // The executable must already be built in Debug under Racine. It runs as a separate
            // process with mode 0, the connection string and two null arguments, and must exit
            // with code 0.
            string exe = Path.Combine(Racine, "002_ShopifySync", "bin", "Debug", "ShopifySync.exe");
            Assert.Equal(0, Executer(exe, "0 \"" + Connexion + "\" null null"));
            Assert.Equal(5, (int)ProduitBoutique(sku)["variants"][0]["inventory_quantity"]);
        }
        // Mode 1 (ShopifySync.exe 1 <connexion> <anglais> <client>) offers its synchronisations as buttons 22 pixels
        // high, told apart by their captions only: each shows its text (dark pixels inside its frame).
        [Fact]
        public void M2_les_boutons_de_synchronisation_montrent_leur_texte()
        {
            // The arguments are mode 1, the connection, 0 and 1, in the order the preceding
            // comment gives.
            using (var f = new frmSynchronisation(new[] { "1", Connexion, "0", "1" }))
            {
                f.Show();
                Application.DoEvents();
                foreach (var nom in new[] { "btnSynchroCategorie", "btnSynchroCategorieEtProduit", "btnSynchroNouveauProduit", "btnSynchroPrixPromotion", "btnSynchroInventaire" })
                {
                    var b = Champ<Button>(f, nom);
                    // Each button is rendered off screen, and pixels with brightness below 0.3 are
                    // counted inside a 10-pixel margin at the sides and a 7-pixel margin at top
                    // and bottom. On a 22-pixel button that leaves rows 7 to 14, eight rows. A
                    // 200-pixel-wide button gives 180 columns × 8 = 1440 pixels, of which more
                    // than 50 must be dark.
                    using (var image = new Bitmap(b.Width, b.Height))
                    {
                        b.DrawToBitmap(image, new Rectangle(Point.Empty, b.Size));
                        int encre = 0;
                        for (int x = 10; x < b.Width - 10; x++)
                            for (int y = 7; y < b.Height - 7; y++)
                                if (image.GetPixel(x, y).GetBrightness() < 0.3f) encre++;
                        Assert.True(encre > 50, nom + " : " + b.Text);
                    }
                }
            }
        }
        // Mode 2 (ShopifySync.exe 2 <connexion> <anglais> <client>) opens the merchants' form; its button sends
        // the merchants' approved products (produit_approuve_stock, back orders allowed) to the store.
        [Fact]
        public void M3_le_mode_2_cree_dans_la_boutique_le_produit_approuve_d_un_marchand()
        {
            string sku = "MAR-" + DateTime.Now.Ticks;
            // One approved product, 902, with an approved stock row that allows back orders; its
            // status is set to approuver so that mode 2 picks it up.
            Sql("update parametre_en_ligne set url = @url, api_password = @jeton where idparametre = 1;" +
                "delete from produit_approuve where id_produit_marchand = 902; insert into produit_approuve (id_produit_marchand, code_produit, description_fr, prix_detail) values (902, @sku, 'Carpette du marchand', 45.5);" +
                "delete from produit_approuve_stock where idproduit_marchand_stock = 902; insert into produit_approuve_stock (idproduit_marchand_stock, idproduit_marchand, allow_backorder, statut) values (902, 902, 1, @approuve);",
                ("@url", AdresseShopify), ("@jeton", Jeton), ("@sku", sku), ("@approuve", (int)ProduitRensatix.Statut.approuver));

            using (var f = new ShopifySync.Regroupement.frmSynchronisation(new[] { "2", Connexion, "0", "1" }))
            {
                f.Show();
                Application.DoEvents();
                Champ<Button>(f, "btnSynchroProduits").PerformClick();
                // The run goes on a task that reports on the form's thread; the spinner stops within a second of its end.
                for (int n = 0; n < 1200 && !Champ<bool>(f, "termine"); n++) { Application.DoEvents(); Thread.Sleep(50); }
                for (int n = 0; n < 30; n++) { Application.DoEvents(); Thread.Sleep(50); }
                // This fails when the 60 s ran out before the form set termine.
                Assert.True(Champ<bool>(f, "termine"));
                // Both steps are marked done in the form's list.
                Assert.Equal("1|1", string.Join("|", Champ<ListView>(f, "listView1").Items.Cast<ListViewItem>().Select(i => i.ImageIndex)));
            }

            var produit = ProduitBoutique(sku);
            Assert.NotNull(produit);
            Assert.Equal("Carpette du marchand", (string)produit["title"]);
            // The back order allowed on the approved stock row shows up in the store as the
            // "continue" inventory policy.
            Assert.Equal("continue", (string)produit["variants"][0]["inventory_policy"]);
            // After sending, the row holds the store's product id and the synchroniser status, in
            // the concat's id|status form.
            Assert.Equal((long)produit["id"] + "|" + (int)ProduitRensatix.Statut.synchroniser,
                Convert.ToString(Scalaire("select concat(shopify_id, '|', statut) from produit_approuve_stock where idproduit_marchand_stock = 902")));
        }

        // A merchant's product (with its image and its option), approved in "Produits des marchands en ligne", gets its
        // approved copies; mode 2 then sends it to the store with its details as description, its colour and style as tags and
        // the merchant's handle as vendor.
        [Fact]
        public void G5_le_produit_approuve_d_un_marchand_est_envoye_par_le_mode_2_avec_sa_description_ses_tags_et_son_marchand_pour_vendeur()
        {
            // A connection is needed here because the menu and its approval form are opened.
            Connecter();
            string sku = "APP-" + DateTime.Now.Ticks;
            // The cleanup covers both the merchant tables and their approved copies. It runs
            // before seeding and again in finally, so a failed run leaves no 903 rows behind.
            const string vider = "delete from produit_approuve where id_produit_marchand = 903; delete from produit_approuve_stock where idproduit_marchand_stock = 903;" +
                "delete from produit_approuve_image where idproduit_marchand = 903; delete from produit_approuve_sous_option where idapprouve_option in (select idapprouve_option from produit_approuve_option where idproduit_marchand = 903);" +
                "delete from produit_approuve_option where idproduit_marchand = 903; delete from produit_marchand where id_produit_marchand = 903; delete from produit_marchand_stock where idproduit_marchand_stock = 903;" +
                "delete from produit_marchand_image where idproduit_marchand = 903; delete from produit_marchand_option where idproduit_marchand = 903; delete from produit_marchand_sous_option where idmarchand_option = 903;" +
                "delete from client_s_regroupement where idclient = 903; delete from client_s where idclient = 903;";
            // Client 903 is the merchant, with url_handle tapis-dupuis. Its product carries HTML
            // details, a colour and a style, plus one image and one option with one sub-option.
            Sql(vider + "update parametre_en_ligne set url = @url, api_password = @jeton where idparametre = 1;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (903, 'M-903', 'Tapis Dupuis', '3 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1);" +
                "insert into client_s_regroupement (idclient, url_handle, nom_sur_shopify) values (903, 'tapis-dupuis', 'Tapis Dupuis');" +
                "insert into produit_marchand (id_produit_marchand, idmarchand, code_produit, description_fr, description_an, prix_detail, detail_fr, couleur, style) " +
                "values (903, 903, @sku, 'Tapis du marchand', 'Merchant rug', 60, '<p>Laine tissée main</p>', 'Rouge', 'Moderne');" +
                "insert into produit_marchand_stock (idproduit_marchand_stock, idproduit_marchand, idstock, numero_stock, allow_backorder) values (903, 903, 903, 1, 1);" +
                "insert into produit_marchand_image (idmarchand_image, idproduit_marchand, col2, mimetype, ordre) values (903, 903, 'png', 'image/png', 1);" +
                "insert into produit_marchand_option (idmarchand_option, idproduit_marchand, ordre, nom_fr, nom_an) values (903, 903, 1, 'Couleur', 'Color');" +
                "insert into produit_marchand_sous_option (idmarchand_sous_option, idmarchand_option, ordre, nom_fr, nom_an) values (903, 903, 1, 'Rouge', 'Red');",
                ("@url", AdresseShopify), ("@jeton", Jeton), ("@sku", sku));
            try
            {
                MenuTests.SurFil(() => new RENSATIX.menu(), m =>
                {
                    // The menu item's handler opens the approval screen; Single then requires
                    // exactly one such MDI child.
                    Appeler(m, "qitmProduitsMarchand_ItemActivated", null, null);
                    var f = m.MdiChildren.OfType<RENSATIX.frmApprobationProduitMarchand>().Single();
                    Champ<TextBox>(f, "txtCode").Text = sku;
                    Champ<Button>(f, "btnRechercher").PerformClick();
                    var grille = Champ<DataGridView>(f, "dgvProduits");
                    // Single fails if the search by code returns anything other than one row; a
                    // cell of that row is made current before approving.
                    grille.CurrentCell = grille.Rows.Cast<DataGridViewRow>().Single().Cells[1];
                    Champ<Button>(f, "btnApprouver").PerformClick();
                });
                // Approval must copy the option with its sub-option and the one image, giving
                // "Couleur:Rouge|1".
                Assert.Equal("Couleur:Rouge|1", Convert.ToString(Scalaire("select concat(o.nom_fr, ':', s.nom_fr, '|', (select count(*) from produit_approuve_image where idproduit_marchand = 903)) " +
                    "from produit_approuve_option o join produit_approuve_sous_option s on s.idapprouve_option = o.idapprouve_option where o.idproduit_marchand = 903")));

                // Unlike M3, the end of the run is not asserted here; only the store contents are
                // checked afterwards.
                using (var f = new ShopifySync.Regroupement.frmSynchronisation(new[] { "2", Connexion, "0", "1" }))
                {
                    f.Show();
                    Application.DoEvents();
                    Champ<Button>(f, "btnSynchroProduits").PerformClick();
                    for (int n = 0; n < 1200 && !Champ<bool>(f, "termine"); n++) { Application.DoEvents(); Thread.Sleep(50); }
                    for (int n = 0; n < 30; n++) { Application.DoEvents(); Thread.Sleep(50); }
                }
                var produit = ProduitBoutique(sku);
                // The expected values are the title from description_fr, body_html from detail_fr,
                // tags as colour then style joined by ", ", and the vendor from the merchant's
                // url_handle.
                Assert.Equal("Tapis du marchand|<p>Laine tissée main</p>|Rouge, Moderne|tapis-dupuis",
                    string.Join("|", new[] { "title", "body_html", "tags", "vendor" }.Select(c => (string)produit[c])));
            }
            finally { Sql(vider); }
        }
    }
}
