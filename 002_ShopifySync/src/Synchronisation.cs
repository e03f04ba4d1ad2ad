/*
 * Pushes catalogue data from a MySQL database to a Shopify store through its REST Admin API, using
 * GraphQL for store locations. Each public Start method reads rows with Dapper through GetProduits
 * or a sibling query. It then opens one HttpClient for the chosen Boutique and walks the list,
 * sending JSON through Envoyer, while DebutEtape, Avancer and FinEtape report progress on optional
 * WinForms controls. Long runs keep their loop index outside the try block, so a failure can save
 * it with SauverCache before rethrowing. Ids returned by creates are written back to the database,
 * so later runs update instead of creating.
 */
using Dapper;
using MySqlConnector;
using Newtonsoft.Json;
using ShopifySync.Poco;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Windows.Forms;

namespace ShopifySync
{
    public partial class Synchronisation
    {
        /// <summary>
        /// Inserted into every REST and GraphQL base address, so all calls target the same API
        /// version.
        /// </summary>
        private const string VERSION_API = "2024-01";
        private readonly string connectionString;
        private readonly ListView listView;
        private readonly ProgressBar progressBar;
        private readonly Label lblEntite;
        private readonly int idClientRensatix;
        /// <summary>
        /// Holds the first active location id per Boutique value, fetched once per instance by
        /// GetLocation. Enum aliases that share a value also share an entry.
        /// </summary>
        private readonly Dictionary<Boutique, long> locations = new Dictionary<Boutique, long>();

        /// <summary>
        /// Any of the three controls may be null. Ui marshals through the first non-null one, and
        /// each progress helper checks its own control before using it.
        /// </summary>
        public Synchronisation(string connectionString, ListView listView, ProgressBar progressBar, Label lblEntite, int idClientRensatix)
        {
            this.connectionString = connectionString;
            this.listView = listView;
            this.progressBar = progressBar;
            this.lblEntite = lblEntite;
            this.idClientRensatix = idClientRensatix;
        }

        /// <summary>
        /// With no controls, Ui returns at once, so every progress call does nothing.
        /// </summary>
        public Synchronisation(string connectionString, int idClientRensatix) : this(connectionString, null, null, null, idClientRensatix) { }

        #region Base de données
        /// <summary>
        /// Opens a new connection on each call. Callers dispose it with using, so no connection or
        /// transaction spans two statements.
        /// </summary>
        private MySqlConnection Connexion()
        {
            var cnn = new MySqlConnection(connectionString);
            cnn.Open();
            return cnn;
        }

        /// <summary>
        /// Reads the settings row with idparametre 1 by column position, not by name, so the
        /// table's column order must not change. With no row, a Parametre holding default values is
        /// returned. The URL and token columns become null when they are NULL. The other columns
        /// are read as Int16 and either cast to enums or compared with 0 to give flags.
        /// </summary>
        public Parametre GetParametreEnLigne()
        {
            var param = new Parametre();
            using (var cnn = Connexion())
            using (var cmd = new MySqlCommand("select * from parametre_en_ligne where idparametre = @id;", cnn))
            {
                cmd.Parameters.AddWithValue("@id", 1);
                using (var r = cmd.ExecuteReader())
                {
                    if (!r.Read())
                        return param;
                    param.Url = r.IsDBNull(5) ? null : r.GetString(5);
                    param.Token = r.IsDBNull(8) ? null : r.GetString(8);
                    param.TypeDeTags = (Parametre.TypeTags)r.GetInt16(9);
                    param.MultiImageVariant = r.GetInt16(10) != 0;
                    param.CaracteristiqueActif = r.GetInt16(11) != 0;
                    param.FiltreActif = r.GetInt16(12) != 0;
                    param.UrlBoutique2 = r.IsDBNull(13) ? null : r.GetString(13);
                    param.TokenBoutique2 = r.IsDBNull(14) ? null : r.GetString(14);
                    param.LangueBoutique = (Parametre.Langue)r.GetInt16(15);
                    param.LangueBoutique2 = (Parametre.Langue)r.GetInt16(16);
                    param.TypeSyncBoutique2 = (Parametre.VentesEnLigne)r.GetInt16(33);
                    param.SynchroniserSeulementInventaire = r.GetInt16(34) != 0;
                }
            }
            return param;
        }

        /// <summary>
        /// True when at least one row for this client has regroupement above 0.
        /// </summary>
        public bool GetModuleRegroupementActif()
        {
            using (var cnn = Connexion())
                return cnn.ExecuteScalar<int>("select count(*) from pelvinia.surf_client where idclient = @id and regroupement > 0;", new { id = idClientRensatix }) > 0;
        }

        public List<CategorieRensatix> GetLstCategorieRensatix(List<int> categories) => GetCategories(categories, true);

        public List<CategorieRensatix> GetLstToutesCategorieRensatix(List<int> categories) => GetCategories(categories, false);

        private List<CategorieRensatix> GetCategories(List<int> categories, bool seulementEnLigne)
        {
            var sql = "select idcategories CategorieID, code Code, descriptionfr DescriptionFr, descriptionan DescriptionAn, mode_reservation ModeDeReservation, " +
                      "e_seo_title_fr SEOTitreFrancais, e_seo_title_an SEOTitreAnglais, e_seo_description_fr SEODescriptionFrancais, e_seo_description_an SEODescriptionAnglais, " +
                      "e_show_on_home_page ShowOnHomePage, e_afficher_specifications_produit AffSpecProduit, nullif(shopify_id, 0) ShopifyIDBoutique1, nullif(shopify_idboutique2, 0) ShopifyIDBoutique2 " +
                      "from categories where 1 = 1";
            if (seulementEnLigne)
                sql += " and en_ligne = 1";
            if (categories != null && categories.Count > 0)
                sql += " and idcategories in @categories";
            using (var cnn = Connexion())
                return cnn.Query<CategorieRensatix>(sql + " order by idcategories;", new { categories }).ToList();
        }

        public List<UMRensatix> GetLstUMRensatix()
        {
            using (var cnn = Connexion())
                return cnn.Query<UMRensatix>("select id IDUM, codefr Code, codean CodeAn, descriptionfr DescriptionFr, descriptionan DescriptionAn from unite_vente order by id;").ToList();
        }

        /// <summary>
        /// Returns one ProduitRensatix per product, built from its online stock rows. EnMain sums
        /// quantities in locations not blocked for sale, limited to one branch when idSuccursale is
        /// above 0. Reserve sums the priority quantities on transaction lines. EnCommande sums
        /// ordered minus received quantities on open, non-service purchase lines. With
        /// seulementInventaire, the join to stock_en_ligne becomes a left join, so stock rows
        /// without that row still come back with null ids. Rows with retarder_synchro set never
        /// come back.
        /// </summary>
        private List<ProduitRensatix> GetProduits(string fournisseur = null, List<int> categories = null, Boutique? sansShopifyID = null, Boutique? avecShopifyID = null,
            int? idStock = null, int? idLigneTransaction = null, int idSuccursale = 0, bool seulementInventaire = false, int? nbJours = null)
        {
            var sql = "select p.id ProduitID, p.numero Code, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, p.categorieproduit CategorieID, p.style Style, " +
                      "p.collection Collection, p.couleur Couleur, p.longueur Longueur, p.largeur Largeur, p.fabricant Fabricant, p.prix_promotion PrixPromotion, " +
                      "p.du_promotion DuPromotion, p.au_promotion AuPromotion, p.non_taxable NonTaxable, s.id StockID, s.lotteinture LotTeinture, s.prixdetail Prix, " +
                      "s.coutachat Cout, s.fournisseur Fournisseur, s.prix_liquidation PrixLiquidation, nullif(sel.shopify_id, 0) ShopifyIDBoutique1, nullif(sel.shopify_idboutique2, 0) ShopifyIDBoutique2, " +
                      "ifnull(sel.allow_backorder, 0) AutoriserBackorder, ifnull(sel.show_quantity, 0) AfficherQuantite, ifnull(sel.show_on_home_page, 0) ShowOnHomePage, " +
                      "ifnull(c.e_ne_pas_inclure_qte_encommande, 0) NePasInclureQteEnCommande, ifnull(c.e_ne_pas_unpublished, 0) NePasUnpublished, " +
                      "ifnull((select sum(ls.quantite) from localisationstock as ls join localisation as l on l.id = ls.idlocalisation and l.bloque_vente = 0" +
                      (idSuccursale > 0 ? " and l.idsuccursale = @idSuccursale" : "") + " where ls.idstock = s.id), 0) EnMain, " +
                      "ifnull((select sum(pr.quantite) from transactions_detail as dtl join transactions_priorite as pr on pr.idtransactions_detail = dtl.idtransactions_detail where dtl.idstock = s.id), 0) Reserve, " +
                      "ifnull((select sum(dc.qtecommande - dc.qterecu) from detail_commande as dc where dc.receptionfinale = 0 and dc.service = 0 and dc.idstock = s.id), 0) EnCommande " +
                      "from stock as s " + (seulementInventaire ? "left " : "") + "join stock_en_ligne as sel on sel.idstock = s.id " +
                      "join produit as p on p.id = s.idproduit and p.actif = 1 left join categories as c on c.idcategories = p.categorieproduit " +
                      "where s.en_ligne = 1 and ifnull(sel.retarder_synchro, 0) = 0";
            // Filters apply to stock rows before grouping; a blank supplier adds no filter.
            if (!string.IsNullOrWhiteSpace(fournisseur))
                sql += " and s.fournisseur = @fournisseur";
            if (categories != null && categories.Count > 0)
                sql += " and p.categorieproduit in @categories";
            // sansShopifyID keeps rows without an id for that store, and avecShopifyID keeps rows
            // that have one. Any Boutique value other than 1 selects the first store's column.
            if (sansShopifyID.HasValue)
                sql += sansShopifyID == Boutique.deuxiemeBoutique ? " and ifnull(sel.shopify_idboutique2, 0) = 0" : " and ifnull(sel.shopify_id, 0) = 0";
            if (avecShopifyID.HasValue)
                sql += avecShopifyID == Boutique.deuxiemeBoutique ? " and sel.shopify_idboutique2 > 0" : " and sel.shopify_id > 0";
            if (idStock.HasValue)
                sql += " and s.id = @idStock";
            if (idLigneTransaction.HasValue)
                sql += " and s.id = (select dtl.idstock from transactions_detail as dtl where dtl.idtransactions_detail = @idLigneTransaction)";
            // Keeps stock with an inventory movement in the last nbJours days; a value of 7 keeps
            // rows moved since seven days before now.
            if (nbJours.HasValue)
                sql += " and s.id in (select m.idstock from mouvementinv as m where m.datemouvement >= date_sub(now(), interval @nbJours day))";
            using (var cnn = Connexion())
            {
                var stocks = cnn.Query<ProduitRensatix>(sql + " order by p.id, s.id;", new { fournisseur, categories, idStock, idLigneTransaction, idSuccursale, nbJours }).ToList();
                // Un produit Shopify par produit Rensatix : les quantités de ses lots s'additionnent.
                return stocks.GroupBy(s => s.ProduitID).Select(g =>
                {
                    // Because of the order by, the first row of a group is its lowest stock id,
                    // and it supplies every field that is not summed. For example, lot A (EnMain
                    // 5, no id) and lot B (EnMain 3, ShopifyIDBoutique1 900) give one product with
                    // EnMain 8 and ShopifyIDBoutique1 900.
                    var prod = g.First();
                    prod.EnMain = g.Sum(s => s.EnMain);
                    prod.Reserve = g.Sum(s => s.Reserve);
                    prod.EnCommande = g.Sum(s => s.EnCommande);
                    // Null when no lot of the product carries an id.
                    prod.ShopifyIDBoutique1 = g.Select(s => s.ShopifyIDBoutique1).FirstOrDefault(id => id.HasValue);
                    prod.ShopifyIDBoutique2 = g.Select(s => s.ShopifyIDBoutique2).FirstOrDefault(id => id.HasValue);
                    return prod;
                }).ToList();
            }
        }

        /// <summary>
        /// Returns products with an id on the principal store whose Disponible is 0 or less,
        /// leaving out those that allow backorder or are flagged NePasUnpublished. The store filter
        /// is always the principal one, whichever store the caller syncs.
        /// </summary>
        public List<ProduitRensatix> GetLstProduitRensatixOutOfStock()
        {
            return GetProduits(avecShopifyID: Boutique.boutiquePrincipal).FindAll(p => p.Disponible <= 0 && !p.AutoriserBackorder && !p.NePasUnpublished);
        }

        /// <summary>
        /// Runs one statement on its own connection, so consecutive calls are not atomic.
        /// </summary>
        private void Executer(string sql, object param)
        {
            using (var cnn = Connexion())
                cnn.Execute(sql, param);
        }

        /// <summary>
        /// Sets the id in memory and on every stock_en_ligne row of the product. This matches
        /// GetProduits, where all lots of a product share one Shopify product.
        /// </summary>
        private void EnregistrerShopifyIDProduit(ProduitRensatix prod, long id, Boutique boutique)
        {
            prod.SetShopifyID(id, boutique);
            Executer("update stock_en_ligne as sel join stock as s on s.id = sel.idstock set sel." + ColShopify(boutique) + " = @id where s.idproduit = @idProduit;",
                new { id, idProduit = prod.ProduitID });
        }

        /// <summary>
        /// Only these two fixed column names can be concatenated into the SQL; value 1 picks the
        /// second store's column.
        /// </summary>
        private static string ColShopify(Boutique boutique) => boutique == Boutique.deuxiemeBoutique ? "shopify_idboutique2" : "shopify_id";

        /// <summary>
        /// Always writes the first store's column; a null id stores NULL.
        /// </summary>
        public void UpdateCategoryShopifyID(int idCategorie, long? id) => Executer("update categories set shopify_id = @id where idcategories = @idCategorie;", new { id, idCategorie });

        public void UpdateOptionShopifyID(int idOption, long id) => Executer("update produit_option set shopify_id = @id where idoption = @idOption;", new { id, idOption });

        public void UpdateProductShopifyID(int idStock, long id) => Executer("update stock_en_ligne set shopify_id = @id where idstock = @idStock;", new { id, idStock });

        /// <summary>
        /// ifnull(..., 0) on the stored sub-options lets callers pass 0 for an unused slot. For
        /// example, a combination with two sub-options is matched with idSousOption03 = 0.
        /// </summary>
        public void UpdateCombinaisonShopifyID(int idProduitMaitre, int idSousOption01, int idSousOption02, int idSousOption03, long idVariant) =>
            Executer("update produit_sous_option_combinaison set idshopify_variant = @idVariant where idproduit_maitre = @idProduitMaitre and ifnull(idsous_option_01, 0) = @idSousOption01 " +
                     "and ifnull(idsous_option_02, 0) = @idSousOption02 and ifnull(idsous_option_03, 0) = @idSousOption03;", new { idVariant, idProduitMaitre, idSousOption01, idSousOption02, idSousOption03 });

        public void InsertImageShopifyIDStock(int idStock, long shopifyID, long? shopifyIDBoutique2, int idImage) =>
            Executer("insert into image_shopifyid_stock (idimage, idstock, shopify_id) values (@idImage, @idStock, @shopifyID);", new { idImage, idStock, shopifyID });
        #endregion

        #region HTTP
        private static string UrlBoutique(Parametre param, Boutique boutique)
        {
            var url = (boutique == Boutique.deuxiemeBoutique ? param.UrlBoutique2 : param.Url).Trim().TrimEnd('/');
            return url.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? url : "https://" + url;
        }

        /// <summary>
        /// Each call builds a new HttpClient carrying the chosen store's access token and a JSON
        /// Accept header; callers dispose it with using.
        /// </summary>
        private static HttpClient NouveauClient(Parametre param, Boutique boutique, string adresse)
        {
            var client = new HttpClient { BaseAddress = new Uri(adresse) };
            client.DefaultRequestHeaders.Add("X-Shopify-Access-Token", boutique == Boutique.deuxiemeBoutique ? param.TokenBoutique2 : param.Token);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
            return client;
        }

        /// <summary>
        /// The trailing slash matters. Relative paths such as products.json then resolve under the
        /// versioned admin path instead of replacing its last segment.
        /// </summary>
        public HttpClient BuildHttpClient(Parametre param, Boutique boutique = Boutique.boutiquePrincipal) =>
            NouveauClient(param, boutique, UrlBoutique(param, boutique) + "/admin/api/" + VERSION_API + "/");

        /// <summary>
        /// The base address is the GraphQL endpoint itself, and GraphQLEnvoyer posts straight to
        /// it.
        /// </summary>
        public HttpClient BuildHttpClientGraphQL(Parametre param, Boutique boutique = Boutique.boutiquePrincipal) =>
            NouveauClient(param, boutique, UrlBoutique(param, boutique) + "/admin/api/" + VERSION_API + "/graphql.json");

        public HttpResponseMessage GraphClientSendAsync(HttpClient client, string query) => GraphQLEnvoyer(client, query, null);

        /// <summary>
        /// Serializes query and variables with default settings, so null variables are sent as
        /// null. Blocks on .Result until the response arrives.
        /// </summary>
        private static HttpResponseMessage GraphQLEnvoyer(HttpClient client, string query, object variables)
        {
            var contenu = new StringContent(JsonConvert.SerializeObject(new { query, variables }), Encoding.UTF8, "application/json");
            return client.PostAsync(client.BaseAddress, contenu).Result;
        }

        /// <summary>
        /// Sends one REST request and blocks until it completes. The body is serialized with null
        /// members dropped, so an anonymous object with id = null sends no id at all; this lets
        /// creates and updates share ProduitJson. A non-success status throws HttpRequestException
        /// carrying the method, path, status code and body. An empty body deserializes to null and
        /// is replaced by an empty Rootobject, so callers see null properties rather than a null
        /// result.
        /// </summary>
        private static Rootobject Envoyer(HttpClient client, HttpMethod methode, string chemin, object corps = null)
        {
            var requete = new HttpRequestMessage(methode, chemin);
            if (corps != null)
                requete.Content = new StringContent(JsonConvert.SerializeObject(corps, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore }), Encoding.UTF8, "application/json");
            var reponse = client.SendAsync(requete).Result;
            var texte = reponse.Content.ReadAsStringAsync().Result;
            if (!reponse.IsSuccessStatusCode)
                throw new HttpRequestException($"{methode} {chemin} : {(int)reponse.StatusCode} {texte}");
            return JsonConvert.DeserializeObject<Rootobject>(texte) ?? new Rootobject();
        }

        /// <summary>
        /// Pages through all products 250 at a time, using the largest id of each page as the next
        /// since_id. Stops at the first short page: 600 products take pages of 250, 250 and 100,
        /// while exactly 500 take a third, empty request.
        /// </summary>
        private List<Product> GetLstProduitShopify(HttpClient client)
        {
            var produits = new List<Product>();
            long depuis = 0;
            while (true)
            {
                var page = Envoyer(client, HttpMethod.Get, "products.json?limit=250&since_id=" + depuis).products;
                produits.AddRange(page);
                if (page.Length < 250)
                    return produits;
                depuis = page.Max(p => p.id);
            }
        }

        /// <summary>
        /// Fetches locations once per Boutique value and keeps the first active one; First throws
        /// when none is active.
        /// </summary>
        private long GetLocation(HttpClient client, Boutique boutique)
        {
            if (!locations.TryGetValue(boutique, out long id))
                locations[boutique] = id = Envoyer(client, HttpMethod.Get, "locations.json").locations.First(l => l.active).id;
            return id;
        }

        /// <summary>
        /// Sets, rather than adjusts, the available quantity at the store's location. Disponible is
        /// floored: 3.7 sends 3 and -2.5 sends -3.
        /// </summary>
        private void EnvoyerInventaire(HttpClient client, Boutique boutique, long idInventoryItem, decimal disponible)
        {
            Envoyer(client, HttpMethod.Post, "inventory_levels/set.json",
                new { location_id = GetLocation(client, boutique), inventory_item_id = idInventoryItem, available = (int)Math.Floor(disponible) });
        }
        #endregion

        #region Progression
        /// <summary>
        /// Runs the action through the first non-null control among the label, progress bar and
        /// list view, synchronously through Invoke when called from another thread. The action
        /// touches all three controls but is marshalled through only one, so they must belong to
        /// the same UI thread.
        /// </summary>
        private void Ui(Action action)
        {
            Control controle = lblEntite ?? (Control)progressBar ?? listView;
            if (controle == null)
                return;
            if (controle.InvokeRequired)
                controle.Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Maximum is at least 1, so an empty list still gives a valid bar; Value resets to 0 for
        /// the new stage.
        /// </summary>
        private void DebutEtape(string texte, int total) => Ui(() =>
        {
            if (lblEntite != null) lblEntite.Text = texte;
            if (progressBar != null) { progressBar.Maximum = Math.Max(total, 1); progressBar.Value = 0; }
        });

        /// <summary>
        /// Steps only while below Maximum, so extra calls leave the bar full.
        /// </summary>
        private void Avancer(string texte) => Ui(() =>
        {
            if (lblEntite != null) lblEntite.Text = texte;
            if (progressBar != null && progressBar.Value < progressBar.Maximum) progressBar.PerformStep();
        });

        /// <summary>
        /// Marks a stage done by giving list item index the image 1. Callers use index 0 for the
        /// first stage and 1 for the main loop; a missing item is ignored.
        /// </summary>
        private void FinEtape(int index) => Ui(() =>
        {
            if (listView != null && listView.Items.Count > index) listView.Items[index].ImageIndex = 1;
        });

        /// <summary>
        /// Writes the resume point with BinaryFormatter to a fixed file name in the temp folder,
        /// replacing any earlier file. A null category list is stored as an empty list.
        /// Path.GetTempPath ends with a separator, so plain concatenation gives a valid path.
        /// </summary>
        private static void SauverCache(Cache.Options option, Boutique boutique, List<int> categories, string fournisseur, int indexCategorie, int indexProduit)
        {
            var cache = new Cache { OptionDeLaSynchro = option, boutiqueEnCours = boutique, CategoriesFiltrer = categories ?? new List<int>(), FournisseurFiltrer = fournisseur,
                IndexEnCoursCategorie = indexCategorie, IndexEnCoursProduit = indexProduit };
            using (var fs = new FileStream(Path.GetTempPath() + Cache.CACHE_FILE_NAME, FileMode.Create))
                new BinaryFormatter().Serialize(fs, cache);
        }
        #endregion

        #region Construction des objets Shopify
        /// <summary>
        /// Value 1 reads LangueBoutique2; every other value reads LangueBoutique.
        /// </summary>
        private static bool EstAnglais(Parametre param, Boutique boutique) =>
            (boutique == Boutique.deuxiemeBoutique ? param.LangueBoutique2 : param.LangueBoutique) == Parametre.Langue.anglais;

        /// <summary>
        /// Builds a comma-separated tag list in the order of the Tags enum, skipping blank values
        /// and trimming the rest. Dimension needs both sizes non-zero and uses the current
        /// culture's number format. On an English store with TypeTags.taggroupe, Couleur "Bleu "
        /// with Largeur 2.5 and Longueur 8 gives "color_Bleu, dimension_2.5X8"; without taggroupe
        /// it gives "Bleu, 2.5X8".
        /// </summary>
        private static string GetTags(ProduitRensatix prod, Parametre param, Boutique boutique)
        {
            var anglais = EstAnglais(param, boutique);
            var tags = new List<string>();
            foreach (Tags tag in Enum.GetValues(typeof(Tags)))
            {
                string valeur = null;
                switch (tag)
                {
                    case Tags.couleur: valeur = prod.Couleur; break;
                    case Tags.style: valeur = prod.Style; break;
                    case Tags.Collection: valeur = prod.Collection; break;
                    case Tags.Dimension: valeur = prod.Largeur != 0 && prod.Longueur != 0 ? $"{prod.Largeur:0.##}X{prod.Longueur:0.##}" : null; break;
                    case Tags.souscategorie: valeur = anglais ? prod.SousCategorieAn : prod.SousCategorie; break;
                }
                if (string.IsNullOrWhiteSpace(valeur))
                    continue;
                tags.Add(param.TypeDeTags == Parametre.TypeTags.taggroupe ? TagToString(tag, anglais) + "_" + valeur.Trim() : valeur.Trim());
            }
            return string.Join(", ", tags);
        }

        /// <summary>
        /// Outside a promotion the price is Prix. During a promotion it is PrixLiquidation if above
        /// 0, else PrixPromotion if above 0, else Prix. For example, Prix 99.99, PrixLiquidation 0
        /// and PrixPromotion 79.99 give 79.99.
        /// </summary>
        private static decimal PrixDeVente(ProduitRensatix prod) =>
            !prod.EstEnPromotion ? prod.Prix : prod.PrixLiquidation > 0 ? prod.PrixLiquidation : prod.PrixPromotion > 0 ? prod.PrixPromotion : prod.Prix;

        /// <summary>
        /// compare_at_price holds the regular price only when the selling price is lower; the
        /// example above sends price 79.99 with compare_at_price 99.99. Otherwise it is null and
        /// Envoyer drops it. Backorder maps to the policy continue, and its absence to deny.
        /// </summary>
        private static object VariantJson(ProduitRensatix prod, long? id) => new
        {
            id,
            sku = prod.Code,
            price = PrixDeVente(prod),
            compare_at_price = PrixDeVente(prod) < prod.Prix ? prod.Prix : (decimal?)null,
            barcode = prod.BarCode,
            taxable = !prod.NonTaxable,
            inventory_management = "shopify",
            inventory_policy = prod.AutoriserBackorder ? "continue" : "deny"
        };

        /// <summary>
        /// Builds the product payload with a single variant. English stores fall back to the French
        /// title when DescriptionAn is blank, but body_html has no such fallback. vendeur replaces
        /// Fabricant when given. status is always active, so a full send republishes a product that
        /// StartUnpublishedOutOfStock had set to draft.
        /// </summary>
        private static object ProduitJson(ProduitRensatix prod, Parametre param, Boutique boutique, long? id, long? idVariant, string vendeur)
        {
            var anglais = EstAnglais(param, boutique);
            return new
            {
                product = new
                {
                    id,
                    title = anglais && !string.IsNullOrWhiteSpace(prod.DescriptionAn) ? prod.DescriptionAn : prod.DescriptionFr,
                    body_html = anglais ? prod.DetailAn : prod.DetailFr,
                    vendor = vendeur ?? prod.Fabricant,
                    tags = GetTags(prod, param, boutique),
                    status = "active",
                    variants = new[] { VariantJson(prod, idVariant) }
                }
            };
        }

        /// <summary>
        /// Creates the product when no id is stored for this store, or when the GET yields no
        /// product. Otherwise it updates the product, passing the first existing variant's id so
        /// the single variant sent is matched to it. Returns the product as the store sends it
        /// back; callers compare that id with the stored one.
        /// </summary>
        private Product EnvoyerProduit(HttpClient client, ProduitRensatix prod, Parametre param, Boutique boutique, string vendeur = null)
        {
            var id = prod.GetShopifyID(boutique);
            Product existant = id.HasValue ? Envoyer(client, HttpMethod.Get, $"products/{id}.json").product : null;
            Product produit = existant == null
                ? Envoyer(client, HttpMethod.Post, "products.json", ProduitJson(prod, param, boutique, null, null, vendeur)).product
                : Envoyer(client, HttpMethod.Put, $"products/{id}.json", ProduitJson(prod, param, boutique, id, existant.variants.FirstOrDefault()?.id, vendeur)).product;
            return produit;
        }

        /// <summary>
        /// Adds the link only when no collect exists yet for this pair, so repeated runs add no
        /// duplicates. A category without an id is skipped.
        /// </summary>
        private void AjouterACollection(HttpClient client, long idProduit, long? idCollection)
        {
            if (!idCollection.HasValue)
                return;
            if (Envoyer(client, HttpMethod.Get, $"collects.json?product_id={idProduit}&collection_id={idCollection}").collects.Length == 0)
                Envoyer(client, HttpMethod.Post, "collects.json", new { collect = new { product_id = idProduit, collection_id = idCollection } });
        }
        #endregion

        #region Synchronisations
        /// <summary>
        /// Runs a full sync in two stages. The first stage creates or updates one custom collection
        /// per category. The second sends each product, saves any new id, links the product to its
        /// category's collection and sets its inventory. If product 37 fails, iCat already equals
        /// the category count, so resuming with that count and 37 skips the first stage and retries
        /// product 37. Negative start indexes count as 0.
        /// </summary>
        public void Start(string fournisseur, List<int> categories, Parametre param, Boutique boutique, Cache.Options option, int indexCategorie, int indexProduit)
        {
            int iCat = Math.Max(indexCategorie, 0), iProd = Math.Max(indexProduit, 0);
            try
            {
                using (var client = BuildHttpClient(param, boutique))
                {
                    var lstCategories = GetLstCategorieRensatix(categories);
                    var anglais = EstAnglais(param, boutique);
                    DebutEtape(anglais ? "Product categories" : "Catégories de produit", lstCategories.Count);
                    for (; iCat < lstCategories.Count; iCat++)
                    {
                        var cat = lstCategories[iCat];
                        var titre = anglais && !string.IsNullOrWhiteSpace(cat.DescriptionAn) ? cat.DescriptionAn : cat.DescriptionFr;
                        Avancer(titre);
                        var id = cat.GetShopifyID(boutique);
                        // In nouveauxProduits mode, categories that already have an id are left
                        // alone, and only products without an id on this store are loaded.
                        if (option == Cache.Options.nouveauxProduits && id.HasValue)
                            continue;
                        var corps = new { custom_collection = new { id, title = titre, body_html = anglais ? cat.SEODescriptionAnglais : cat.SEODescriptionFrancais, published = true } };
                        // Updates when the stored id still returns a collection, and otherwise
                        // creates one; && skips the GET when there is no id.
                        var collection = id.HasValue && Envoyer(client, HttpMethod.Get, $"custom_collections/{id}.json").custom_collection != null
                            ? Envoyer(client, HttpMethod.Put, $"custom_collections/{id}.json", corps).custom_collection
                            : Envoyer(client, HttpMethod.Post, "custom_collections.json", corps).custom_collection;
                        // A new or changed id is written to this store's column, so the next run
                        // updates rather than creates.
                        if (collection.id != id)
                        {
                            cat.SetShopifyID(collection.id, boutique);
                            Executer("update categories set " + ColShopify(boutique) + " = @id where idcategories = @idCat;", new { id = collection.id, idCat = cat.CategorieID });
                        }
                    }
                    FinEtape(0);
                    // Categories mode ends after the first stage.
                    if (option == Cache.Options.categories)
                        return;

                    var produits = GetProduits(fournisseur, categories, option == Cache.Options.nouveauxProduits ? boutique : (Boutique?)null);
                    DebutEtape(anglais ? "Products" : "Produits", produits.Count);
                    for (; iProd < produits.Count; iProd++)
                    {
                        var prod = produits[iProd];
                        Avancer(prod.Code + " " + prod.DescriptionFr);
                        var produit = EnvoyerProduit(client, prod, param, boutique);
                        if (prod.GetShopifyID(boutique) != produit.id)
                            EnregistrerShopifyIDProduit(prod, produit.id, boutique);
                        // Searches only the online categories loaded above, so a product whose
                        // category is offline gets no collection link.
                        AjouterACollection(client, produit.id, lstCategories.Find(c => c.CategorieID == prod.CategorieID)?.GetShopifyID(boutique));
                        // Inventory goes to the first variant, the only one ProduitJson sends.
                        EnvoyerInventaire(client, boutique, produit.variants[0].inventory_item_id, prod.Disponible);
                    }
                    FinEtape(1);
                }
            }
            catch
            {
                SauverCache(option, boutique, categories, fournisseur, iCat, iProd);
                throw;
            }
        }

        /// <summary>
        /// Updates only the first variant's prices of products already on the store; a product
        /// whose GET yields no product is skipped. On failure, the cache keeps the option
        /// prixPromotions, category index 0 and the failing product index.
        /// </summary>
        public void StartPrixPromo(string fournisseur, List<int> categories, Parametre param, Boutique boutique, int indexProduit)
        {
            int i = Math.Max(indexProduit, 0);
            try
            {
                using (var client = BuildHttpClient(param, boutique))
                {
                    var produits = GetProduits(fournisseur, categories, avecShopifyID: boutique);
                    // This mode has no first stage, so list item 0 is marked done before the loop
                    // starts.
                    FinEtape(0);
                    DebutEtape(EstAnglais(param, boutique) ? "Prices and promotions" : "Prix et promotions", produits.Count);
                    for (; i < produits.Count; i++)
                    {
                        var prod = produits[i];
                        Avancer(prod.Code + " " + prod.DescriptionFr);
                        var produit = Envoyer(client, HttpMethod.Get, $"products/{prod.GetShopifyID(boutique)}.json").product;
                        if (produit == null)
                            continue;
                        var idVariant = produit.variants[0].id;
                        Envoyer(client, HttpMethod.Put, $"variants/{idVariant}.json", new { variant = VariantJson(prod, idVariant) });
                    }
                    FinEtape(1);
                }
            }
            catch
            {
                SauverCache(Cache.Options.prixPromotions, boutique, categories, fournisseur, 0, i);
                throw;
            }
        }

        /// <summary>
        /// Sends only id and tags, so only the tags change on each product that has an id on this
        /// store.
        /// </summary>
        public void StartUpdateTags(Parametre param, Boutique boutique, int indexProduit)
        {
            int i = Math.Max(indexProduit, 0);
            try
            {
                using (var client = BuildHttpClient(param, boutique))
                {
                    var produits = GetProduits(avecShopifyID: boutique);
                    FinEtape(0);
                    DebutEtape("Tags", produits.Count);
                    for (; i < produits.Count; i++)
                    {
                        var prod = produits[i];
                        Avancer(prod.Code + " " + prod.DescriptionFr);
                        var id = prod.GetShopifyID(boutique);
                        Envoyer(client, HttpMethod.Put, $"products/{id}.json", new { product = new { id, tags = GetTags(prod, param, boutique) } });
                    }
                    FinEtape(1);
                }
            }
            catch
            {
                SauverCache(Cache.Options.tags, boutique, null, null, 0, i);
                throw;
            }
        }

        /// <summary>
        /// i is passed by ref, so when EnvoyerInventaires throws, the catch saves the index of the
        /// product that failed.
        /// </summary>
        public void StartInventaireAllProduct(string fournisseur, List<int> categories, Parametre param, Boutique boutique, Cache.Options option, int indexProduit)
        {
            int i = Math.Max(indexProduit, 0);
            try
            {
                EnvoyerInventaires(param, boutique, GetProduits(fournisseur, categories, avecShopifyID: boutique), ref i);
            }
            catch
            {
                SauverCache(option, boutique, categories, fournisseur, 0, i);
                throw;
            }
        }

        /// <summary>
        /// Sends inventory for one stock row, or for the stock row of one transaction line; with
        /// both null it sends every product with an id on this store. Nothing is cached on failure.
        /// </summary>
        public void StartInventaire(Parametre param, Boutique boutique, int idSuccursale, int? idStock, int? idLigneTransaction)
        {
            int i = 0;
            EnvoyerInventaires(param, boutique, GetProduits(avecShopifyID: boutique, idStock: idStock, idLigneTransaction: idLigneTransaction), ref i);
        }

        // Mode 0 (sans surveillance) : l'inventaire des produits dont le stock a bougé ces nbJours derniers jours, du département
        // (la catégorie de produit) donné; un filtre null ne filtre pas.
        public void StartInventaireRecent(Parametre param, Boutique boutique, int idSuccursale, int? nbJours, int? idDepartement)
        {
            int i = 0;
            EnvoyerInventaires(param, boutique, GetProduits(categories: idDepartement.HasValue ? new List<int> { idDepartement.Value } : null, avecShopifyID: boutique, nbJours: nbJours), ref i);
        }

        public void StartInventaireAutreCompagnie(Parametre param, Boutique boutique, int idSuccursale, int? idStock, int? idLigneTransaction)
        {
            int i = 0;
            // idSuccursale limits EnMain to that branch's locations; Reserve and EnCommande stay
            // company-wide.
            EnvoyerInventaires(param, boutique, GetProduits(avecShopifyID: boutique, idStock: idStock, idLigneTransaction: idLigneTransaction, idSuccursale: idSuccursale), ref i);
        }

        /// <summary>
        /// The shared loop for inventory-only modes: for each product, it fetches the product by
        /// its stored id and sets the first variant's quantity. A product whose GET yields no
        /// product is skipped. It opens its own client.
        /// </summary>
        private void EnvoyerInventaires(Parametre param, Boutique boutique, List<ProduitRensatix> produits, ref int i)
        {
            using (var client = BuildHttpClient(param, boutique))
            {
                FinEtape(0);
                DebutEtape(EstAnglais(param, boutique) ? "Inventory" : "Inventaire", produits.Count);
                for (; i < produits.Count; i++)
                {
                    var prod = produits[i];
                    Avancer(prod.Code + " " + prod.DescriptionFr);
                    var produit = Envoyer(client, HttpMethod.Get, $"products/{prod.GetShopifyID(boutique)}.json").product;
                    if (produit != null)
                        EnvoyerInventaire(client, boutique, produit.variants[0].inventory_item_id, prod.Disponible);
                }
                FinEtape(1);
            }
        }

        /// <summary>
        /// Runs a full send of one stock row's product without progress or cache. Its collection is
        /// looked up among all categories, online or not.
        /// </summary>
        public void StartStock(int idStock, Parametre param, Boutique boutique)
        {
            using (var client = BuildHttpClient(param, boutique))
            {
                foreach (var prod in GetProduits(idStock: idStock))
                {
                    var produit = EnvoyerProduit(client, prod, param, boutique);
                    if (prod.GetShopifyID(boutique) != produit.id)
                        EnregistrerShopifyIDProduit(prod, produit.id, boutique);
                    AjouterACollection(client, produit.id, GetLstToutesCategorieRensatix(new List<int> { prod.CategorieID }).FirstOrDefault()?.GetShopifyID(boutique));
                    EnvoyerInventaire(client, boutique, produit.variants[0].inventory_item_id, prod.Disponible);
                }
            }
        }

        /// <summary>
        /// Matches by SKU, not by stored id, so stock rows without a stock_en_ligne row are
        /// included through the left join. With no list of ignored products, unmatched variants are
        /// just skipped.
        /// </summary>
        public void StartInventaireSeulement(Parametre param, Boutique boutique, int idSuccursale, int? idStock, int? idLigneTransaction = null)
        {
            InventaireParSku(param, boutique, GetProduits(idStock: idStock, idLigneTransaction: idLigneTransaction, seulementInventaire: true), null, null, null);
        }

        /// <summary>
        /// Batch form over all products. Unmatched variants are added to produitsIgnores under
        /// lock(token), and the grid's RowCount follows the list size.
        /// </summary>
        public void StartInventaireSeulementEnBatch(Parametre param, Boutique boutique, object token, List<frmSynchronisation.ProduitsShopifyIgnores> produitsIgnores, DataGridView dgv)
        {
            InventaireParSku(param, boutique, GetProduits(seulementInventaire: true), token, produitsIgnores, dgv);
        }

        /// <summary>
        /// Loads every store product and flattens them to one entry per variant. It then looks for
        /// the local product whose Code equals the variant's trimmed SKU, ignoring case. All
        /// variants sharing a SKU get the same quantity, and when several local products share a
        /// Code, the first in list order wins. Variants with a blank SKU never match.
        /// </summary>
        private void InventaireParSku(Parametre param, Boutique boutique, List<ProduitRensatix> produits, object token, List<frmSynchronisation.ProduitsShopifyIgnores> produitsIgnores, DataGridView dgv)
        {
            using (var client = BuildHttpClient(param, boutique))
            {
                var variants = GetLstProduitShopify(client).SelectMany(p => p.variants.Select(v => new { produit = p, variant = v })).ToList();
                DebutEtape(EstAnglais(param, boutique) ? "Inventory" : "Inventaire", variants.Count);
                foreach (var item in variants)
                {
                    Avancer(item.variant.sku);
                    var prod = produits.Find(p => !string.IsNullOrWhiteSpace(item.variant.sku) && string.Equals(p.Code, item.variant.sku.Trim(), StringComparison.OrdinalIgnoreCase));
                    if (prod != null)
                    {
                        EnvoyerInventaire(client, boutique, item.variant.inventory_item_id, prod.Disponible);
                    }
                    else if (produitsIgnores != null)
                    {
                        int nombre;
                        // Reached only when a list is given. The count is read inside the lock, so
                        // the grid size matches the list at that moment.
                        lock (token)
                        {
                            produitsIgnores.Add(new frmSynchronisation.ProduitsShopifyIgnores(item.variant.sku, item.produit.title, item.variant.title));
                            nombre = produitsIgnores.Count;
                        }
                        if (dgv != null)
                            dgv.Invoke(new Action(() => dgv.RowCount = nombre));
                    }
                }
            }
        }

        /// <summary>
        /// Sets to draft each out-of-stock product that has an id on the chosen store. The
        /// candidates come from GetLstProduitRensatixOutOfStock, which uses the principal store's
        /// ids, so for the second store only products with ids on both stores are changed.
        /// </summary>
        public void StartUnpublishedOutOfStock(Parametre param, Boutique boutique)
        {
            using (var client = BuildHttpClient(param, boutique))
            {
                var produits = GetLstProduitRensatixOutOfStock().FindAll(p => p.GetShopifyID(boutique).HasValue);
                FinEtape(0);
                DebutEtape(EstAnglais(param, boutique) ? "Products out of stock" : "Produits en rupture de stock", produits.Count);
                foreach (var prod in produits)
                {
                    Avancer(prod.Code + " " + prod.DescriptionFr);
                    var id = prod.GetShopifyID(boutique);
                    Envoyer(client, HttpMethod.Put, $"products/{id}.json", new { product = new { id, status = "draft" } });
                }
                FinEtape(1);
            }
        }

        /// <summary>
        /// For each branch, looks among the store's first 250 locations for one with the same name,
        /// ignoring case, and creates a location when none matches. Either way, the location's
        /// numeric legacy id goes to SetShopifyLocationID for the store. userErrors from the
        /// mutation throw, serialized as JSON. Both list items are marked done at the end.
        /// </summary>
        public void StartSuccursaleMarchand(Parametre param, Boutique boutique)
        {
            List<SuccursaleRensatix> succursales;
            using (var cnn = Connexion())
                succursales = cnn.Query<SuccursaleRensatix>("select idsuccursale Id, idclient IdMarchand, nom Nom, adresse Adresse, ville Ville, pays Pays_IsoCode, province Province_IsoCode, " +
                    "code_postal CodePostal, telephone Telephone, latitude Latitude, longitude Longitude from client_s_regroupement_succursale order by idsuccursale;").ToList();
            using (var client = BuildHttpClientGraphQL(param, boutique))
            {
                var existantes = GraphQL(client, "{ locations(first: 250) { nodes { id legacyResourceId name isActive } } }", null).data.locations.nodes;
                DebutEtape(EstAnglais(param, boutique) ? "Merchant branches" : "Succursales des marchands", succursales.Count);
                foreach (var succ in succursales)
                {
                    Avancer(succ.Nom);
                    var location = existantes.FirstOrDefault(l => string.Equals(l.name, succ.Nom, StringComparison.OrdinalIgnoreCase));
                    if (location == null)
                    {
                        var input = new { name = succ.Nom, address = new { address1 = succ.Adresse, city = succ.Ville, countryCode = succ.Pays_IsoCode, provinceCode = succ.Province_IsoCode, zip = succ.CodePostal, phone = succ.Telephone } };
                        var ajout = GraphQL(client, "mutation locationAdd($input: LocationAddInput!) { locationAdd(input: $input) { location { id legacyResourceId } userErrors { field message } } }", new { input }).data.locationAdd;
                        if (ajout.userErrors != null && ajout.userErrors.Length > 0)
                            throw new InvalidOperationException(JsonConvert.SerializeObject(ajout.userErrors));
                        succ.SetShopifyLocationID(Convert.ToInt64(ajout.location.legacyResourceId), boutique);
                    }
                    else
                    {
                        succ.SetShopifyLocationID(Convert.ToInt64(location.legacyResourceId), boutique);
                    }
                }
                FinEtape(0);
                FinEtape(1);
            }
        }

        /// <summary>
        /// Throws when the status is not a success or the reply has no data; a reply carrying both
        /// data and errors is returned to the caller.
        /// </summary>
        private static RootObjectGraphQL GraphQL(HttpClient client, string query, object variables)
        {
            var reponse = GraphQLEnvoyer(client, query, variables);
            var texte = reponse.Content.ReadAsStringAsync().Result;
            var resultat = JsonConvert.DeserializeObject<RootObjectGraphQL>(texte);
            if (!reponse.IsSuccessStatusCode || resultat?.data == null)
                throw new HttpRequestException($"GraphQL : {(int)reponse.StatusCode} {texte}");
            return resultat;
        }

        /// <summary>
        /// Sends approved or synchronised merchant products, optionally only those without an id,
        /// always to the principal store. On failure, the cache records the option, the categories
        /// and the product index.
        /// </summary>
        public void StartProduitPersonnaliserMarchand(List<int> categories, Parametre param, bool nouveauxSeulement, Cache.Options option, int indexProduit)
        {
            int i = Math.Max(indexProduit, 0);
            try
            {
                EnvoyerProduitsMarchands(param, GetProduitsMarchands(categories, nouveauxSeulement, null), null, ref i);
            }
            catch
            {
                SauverCache(option, Boutique.boutiquePrincipal, categories, null, 0, i);
                throw;
            }
        }

        /// <summary>
        /// Sends one merchant stock row. A non-null handleMarchand becomes the vendor in place of
        /// the handle read from the database.
        /// </summary>
        public void StartProduitPersonnaliserMarchand(int idProduitMarchandStock, Parametre param, string handleMarchand, string database, int idClient)
        {
            int i = 0;
            EnvoyerProduitsMarchands(param, GetProduitsMarchands(null, false, idProduitMarchandStock), handleMarchand, ref i);
        }

        /// <summary>
        /// Reads merchant products whose stock status equals the approuver or synchroniser enum
        /// value. The handle comes through two left joins, so it is null when either link is
        /// missing.
        /// </summary>
        private List<ProduitRensatix> GetProduitsMarchands(List<int> categories, bool nouveauxSeulement, int? idProduitMarchandStock)
        {
            var sql = "select pas.idproduit_marchand_stock StockIDMarchand, pa.id_produit_marchand ProduitID, pa.code_produit Code, pa.description_fr DescriptionFr, " +
                      "pa.description_an DescriptionAn, pa.detail_fr DetailFr, pa.detail_an DetailAn, pa.style Style, pa.collection Collection, pa.couleur Couleur, pa.longueur Longueur, pa.largeur Largeur, " +
                      "pa.idcategorie CategorieID, pa.prix_detail Prix, pas.lot_teinture LotTeinture, pas.cout_achat Cout, " +
                      "pas.prix_liquidation PrixLiquidation, pas.allow_backorder AutoriserBackorder, nullif(pas.shopify_id, 0) ShopifyIDBoutique1, pas.statut Status, cr.url_handle HandleMarchand " +
                      "from produit_approuve_stock as pas join produit_approuve as pa on pa.id_produit_marchand = pas.idproduit_marchand " +
                      "left join produit_marchand as pm on pm.id_produit_marchand = pa.id_produit_marchand left join client_s_regroupement as cr on cr.idclient = pm.idmarchand " +
                      "where (pas.statut = @approuve or pas.statut = @synchronise)";
            if (categories != null && categories.Count > 0)
                sql += " and pa.idcategorie in @categories";
            if (nouveauxSeulement)
                sql += " and ifnull(pas.shopify_id, 0) = 0";
            if (idProduitMarchandStock.HasValue)
                sql += " and pas.idproduit_marchand_stock = @idProduitMarchandStock";
            using (var cnn = Connexion())
                return cnn.Query<ProduitRensatix>(sql + " order by pas.idproduit_marchand_stock;", new { categories, idProduitMarchandStock,
                    approuve = (int)ProduitRensatix.Statut.approuver, synchronise = (int)ProduitRensatix.Statut.synchroniser }).ToList();
        }

        /// <summary>
        /// For each product, sends it to the principal store, links it to its category collection,
        /// then stores the returned id and sets the status to synchroniser. That status keeps the
        /// row selected by later runs.
        /// </summary>
        private void EnvoyerProduitsMarchands(Parametre param, List<ProduitRensatix> produits, string handleMarchand, ref int i)
        {
            using (var client = BuildHttpClient(param, Boutique.boutiquePrincipal))
            {
                var lstCategories = GetLstToutesCategorieRensatix(new List<int>());
                FinEtape(0);
                DebutEtape(EstAnglais(param, Boutique.boutiquePrincipal) ? "Merchant products" : "Produits des marchands", produits.Count);
                for (; i < produits.Count; i++)
                {
                    var prod = produits[i];
                    Avancer(prod.Code + " " + prod.DescriptionFr);
                    // Le marchand du produit est son vendeur : son handle, donné par l'appelant ou lu avec le produit.
                    var produit = EnvoyerProduit(client, prod, param, Boutique.boutiquePrincipal, handleMarchand ?? prod.HandleMarchand);
                    AjouterACollection(client, produit.id, lstCategories.Find(c => c.CategorieID == prod.CategorieID)?.GetShopifyID(Boutique.boutiquePrincipal));
                    Executer("update produit_approuve_stock set shopify_id = @id, statut = @statut where idproduit_marchand_stock = @idStock;",
                        new { id = produit.id, statut = (int)ProduitRensatix.Statut.synchroniser, idStock = prod.StockIDMarchand });
                }
                FinEtape(1);
            }
        }
        #endregion
    }
}
