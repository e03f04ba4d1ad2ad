/*
 * Turns one page of a supplier catalogue into Product records, choosing the data source from the
 * supplier type. The first four branches call supplier listing helpers defined elsewhere in this
 * partial class. They map each reply into Product fields and fill French and English unit codes
 * and descriptions. Any other type falls back to GetListingProduitRensatix. The FournisseurLumen
 * branch and the fenvevio branch then look up matching local Produit rows by SKU and replace MSRP
 * with a price from the supplier's per-category, per-manufacturer margin or from the category
 * profit rule. The offset-paginated branch also writes the shared GrandeurHasMore flag, so callers
 * can tell whether another page exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Data;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Globalization;
using System.Data.SqlClient;
using RENSATIX.Entites;
using DevExpress.XtraRichEdit.Fields;
using RENSATIX;
using RENSATIX.Comptabilite;
using static RENSATIX.Comptabilite.Fournisseur;
using DevExpress.Data.Filtering;
using DevExpress.XtraEditors.Constraints;
using System.Net.Http;
using System.Net.Http.Headers;
using ControlesRensatix;
using Microsoft.Web.WebView2.WinForms;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX.CatalalogueProduitFournisseur
{
    public partial class CatalogueProduit
    {
        /// <summary>
        /// Builds one page of supplier products as Product records, dispatching on the supplier
        /// type: Prosol, any Lumen-family type, Grandeur Flooring, Fenvevio, or the local catalogue
        /// for every other type. Never returns null from the Prosol, Lumen-guard, Grandeur or
        /// Fenvevio paths; the Lumen listing call and the local fallback return whatever their
        /// helpers return.
        /// </summary>
        // Clé de comparaison des codes Lumen : code sans espaces autour, en majuscules (vide si absent).
        private static string normaliserSkuLumen(string sku) => string.IsNullOrWhiteSpace(sku) ? string.Empty : sku.Trim().ToUpperInvariant();

        /// <summary>
        /// page is passed unchanged to the first branch and the local fallback, multiplied by 100
        /// as a row offset in the grandeurflooring branch, and sent as page + 1 to the fenvevio
        /// branch. isEnglish picks the colour, category and unit labels in the first branch. The
        /// FournisseurLumen and fenvevio branches pick CodeUM from Langue.IsAnglais() instead. Only
        /// the FournisseurLumen branch reads skusLumen and the three supplier credentials.
        /// </summary>
        public static List<Product> GetLstProduitsFournisseur(CatalogueFournisseur.FournisseurType type, string sku, string motscles, int page, string cleActivation, int categorie, string compagnie, bool isEnglish, List<string>? skusLumen = null, string? usernameFournisseur = null, string? passwordFournisseur = null, string? numeroClientFournisseur = null, string database = null, string address = null)
        {
            // Starts empty so every early return below yields an empty list rather than null; the
            // FournisseurLumen branch and the fallback replace it with their helper's result.
            List<Product> lstItems = new List<Product>();

            if (type == CatalogueFournisseur.FournisseurType.prosol)
            {
                // Keywords, page, activation key and category go to the listing helper unchanged;
                // a null reply, null data or an empty data array leaves the result empty.
                Rootobject produit = GetListingProduitProsol(sku, motscles, page, cleActivation, categorie);

                if (produit != null && produit.data != null && produit.data.Length > 0)
                {
                    for (int i = 0; i < produit.data.Length; ++i)
                    {
                        Datum line = produit.data[i];

                        Product prod = new Product();
                        // Three identifiers are kept apart: the service id in IdProduit, the
                        // supplier SKU in CodeProduit and the service's second SKU in
                        // CodeProduitCompagnie.
                        prod.IdProduit = line.id;
                        prod.CodeProduit = line.sku;
                        prod.CodeProduitCompagnie = line.prosol_sku;
                        if (line.name != null)
                        {
                            prod.TitleFr = line.name.fr;
                            prod.TitleAn = line.name.en;
                        }
                        prod.CodeBarre = line.barcode;
                        prod.Discontinue = line.discontinued;
                        if (line.product_category != null)
                        {
                            prod.CategorieFr = line.product_category.name.fr;
                            prod.CategorieAn = line.product_category.name.en;
                        }
                        if (line.color != null)
                        {
                            // Only one language of colour is kept, chosen by isEnglish rather than
                            // by Langue.
                            if (isEnglish)
                                prod.Couleur = Convert.ToString(line.color.en);
                            else
                                prod.Couleur = Convert.ToString(line.color.fr);
                        }
                        // The raw unit code is stored in UniteMesure, and four Product helpers
                        // derive the French and English codes and descriptions from it; a missing
                        // unit is treated as "ea" so the helpers always get a value and the ea
                        // test below applies.
                        if (line.pricing_measure_unit != null)
                        {
                            prod.UniteMesure = Convert.ToString(line.pricing_measure_unit);
                            prod.CodeUmFr = prod.CodeUmFRProsol(prod.UniteMesure);
                            prod.CodeUmAn = prod.CodeUmENProsol(prod.UniteMesure);
                            prod.UmDescriptionFr = prod.DescriptionUmFRProsol(prod.UniteMesure);
                            prod.UmDescriptionAn = prod.DescriptionUmENProsol(prod.UniteMesure);
                        }
                        else
                        {
                            prod.UniteMesure = "ea";
                            prod.CodeUmFr = prod.CodeUmFRProsol(prod.UniteMesure);
                            prod.CodeUmAn = prod.CodeUmENProsol(prod.UniteMesure);
                            prod.UmDescriptionFr = prod.DescriptionUmFRProsol(prod.UniteMesure);
                            prod.UmDescriptionAn = prod.DescriptionUmENProsol(prod.UniteMesure);
                        }
                        // Pallet and stock counts are converted only when present, so absent
                        // values keep the Product defaults.
                        if (line.qty_per_skid != null)
                            prod.NbreBoiteParPalette = Convert.ToDecimal(line.qty_per_skid);
                        if (line.stock_available != null)
                            prod.QteDisponible = Convert.ToDecimal(line.stock_available);

                        // pricing_measure has two meanings chosen by the unit: with ea and a
                        // positive value it is a unit count (40 gives NbreUnite 40); otherwise it
                        // is the quantity per box and stock is converted into that unit, so sqft
                        // with 20 and 5 boxes in stock gives QteTotal 20 and QteDisponible 100. An
                        // ea unit with a zero or negative measure falls into the second case.
                        if (line.pricing_measure != null)
                        {
                            decimal pricingMeasure = Convert.ToDecimal(line.pricing_measure);
                            if (prod.UniteMesure == "ea" && pricingMeasure > 0)
                            {
                                //->Lumen -> NbreUnité si ya 40 unités dans la boites
                                prod.NbreUnite = pricingMeasure;
                            }
                            else
                            {
                                //->Prosol -> NbreUnité si la boites est vendu au pied carré
                                prod.QteTotal = pricingMeasure;
                                // Depends on stock_available having been read above; reading stock
                                // after this line would skip the conversion into the pricing unit.
                                if (prod.QteDisponible > 0)
                                    prod.QteDisponible = prod.QteDisponible * pricingMeasure;
                            }
                        }

                        // MSRP prefers the per-measure price, then the plain price, then 0; this
                        // branch applies no margin calculation.
                        if (line.msrp_by_measure_decimal != null)
                            prod.MSRP = Convert.ToDecimal(line.msrp_by_measure_decimal);
                        else if (line.msrp_decimal != null) 
                            prod.MSRP = Convert.ToDecimal(line.msrp_decimal);
                        else
                            prod.MSRP = 0;

                        // CategorieDescription and CodeUM are the language-picked copies used for
                        // display, so both follow isEnglish.
                        if (isEnglish)
                            prod.CategorieDescription = prod.CategorieAn;
                        else
                            prod.CategorieDescription = prod.CategorieFr;

                        if (isEnglish)
                            prod.CodeUM = prod.CodeUmAn;
                        else
                            prod.CodeUM = prod.CodeUmFr;

                        // TypeMesure is derived from the picked CodeUM, so the same product can
                        // map through the English or the French code depending on isEnglish.
                        prod.TypeMesure = Product.GetTypeParCodeUM(prod.CodeUM);

                        // Display strings are filled only for positive values and otherwise keep
                        // their defaults; nothing in this branch assigns Longueur, Largeur or
                        // Epaisseur before their checks.
                        if (prod.QteTotal > 0)
                            prod.QteTotalString = Methodes.DecimalToString(prod.QteTotal);

                        if (prod.NbreBoiteParPalette > 0)
                            prod.NbreBoiteParPaletteString = Methodes.DecimalToString(prod.NbreBoiteParPalette);

                        if (prod.Longueur > 0)
                            prod.LongueurString = Methodes.DecimalToString(prod.Longueur);

                        if (prod.Largeur > 0)
                            prod.LargeurString = Methodes.DecimalToString(prod.Largeur);

                        if (prod.Epaisseur > 0)
                            prod.EpaisseurString = Methodes.DecimalToString(prod.Epaisseur);

                        if (prod.QteDisponible > 0)
                            prod.QteDisponibleToString = Methodes.DecimalToString(prod.QteDisponible);

                        lstItems.Add(prod);
                    }
                }
            }
            else if (CatalogueFournisseur.FournisseurLumen(type))
            {
                // Null means the SKU list has not been chosen yet; one of the three sources below
                // always sets it before the listing call.
                List<string>? skusParPage = null;
                CatalogueFournisseur configLumen = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(string.Empty, type, database, address);
                // A missing configuration or a non-positive supplier id ends the branch with an
                // empty list before any call; the supplier record loaded next supplies the Numero
                // used to key local products.
                if (configLumen == null || configLumen.IdFournisseur <= 0)
                    return lstItems;
                Fournisseur lumenFournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParId(configLumen.IdFournisseur, false, database, address);

                // Déterminer d'abord les SKUs de la page demandée
                if (!string.IsNullOrWhiteSpace(sku))
                {
                    // SKU sources are tried in order: an explicit sku gives a one-item page, then
                    // the caller's skusLumen list is used as the page without reading page, then a
                    // page of SKUs is read from the database for this supplier.
                    skusParPage = new List<string> { sku.Trim() };
                }
                else if (skusLumen != null && skusLumen.Count > 0)
                {
                    // Blank entries are dropped, entries are trimmed, and duplicates that differ
                    // only in case collapse to the first, so "a1 ", "A1" and "" give just "a1".
                    skusParPage = skusLumen
                        .Where(s => !string.IsNullOrWhiteSpace(s))
                        .Select(s => s.Trim())
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .ToList();
                }
                else
                {
                    // Récupérer les SKUs paginés du fournisseur
                    int? categorieFiltreSku = categorie > 0 ? categorie : (int?)null;
                    // A category filter is passed only when categorie is positive, otherwise null;
                    // page selects which slice of the supplier's SKUs is read.
                    List<Produit> skusPageProduit = Singleton.GetInstance.GetDatabase.GetProduit.GetLstSkuParFournisseur(
                        lumenFournisseur.Numero,
                        categorieFiltreSku,
                        page,
                        database,
                        address);
                    // An empty database page ends the branch early instead of calling the listing
                    // helper with nothing.
                    if (skusPageProduit == null || skusPageProduit.Count == 0)
                        return lstItems;

                    skusParPage = skusPageProduit
                        .Where(p => p != null && !string.IsNullOrWhiteSpace(p.numero))
                        .Select(p => p.numero.Trim())
                        .Distinct(StringComparer.OrdinalIgnoreCase)
                        .ToList();

                    // The same ends the branch when every returned row had a blank number.
                    if (skusParPage.Count == 0)
                        return lstItems;
                }

                // The listing helper receives database but not address, and its list fully
                // replaces lstItems.
                lstItems = GetListingProduitLumen(skusParPage, usernameFournisseur, passwordFournisseur, numeroClientFournisseur, database);
                // An empty or null listing ends the branch before any database lookup for prices.
                if (lstItems == null || lstItems.Count == 0)
                    return lstItems;

                // Lookup keys prefer the trimmed CodeProduit and fall back to CodeProduitCompagnie
                // when it is blank; blanks are dropped and case-insensitive duplicates merged.
                List<string> skusPourDb = lstItems
                    .Where(p => p != null)
                    .Select(p => !string.IsNullOrWhiteSpace(p.CodeProduit) ? p.CodeProduit.Trim() : p.CodeProduitCompagnie)
                    .Where(s => !string.IsNullOrWhiteSpace(s))
                    .Select(s => s.Trim())
                    .Distinct(StringComparer.OrdinalIgnoreCase)
                    .ToList();

                // Local rows are read for the supplier's Numero and only for SKUs the service
                // actually returned, not for every requested SKU.
                List<Produit> produitsDb = Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitsParFournisseurEtSkus(
                    lumenFournisseur.Numero,
                    skusPourDb,
                    database,
                    address);

                // Keys pass through normaliserSkuLumen, so " ab12 " and "AB12" hit the same entry;
                // the first row for a key wins and later duplicates are ignored.
                Dictionary<string, Produit> dicoParSku = new Dictionary<string, Produit>(StringComparer.OrdinalIgnoreCase);
                if (produitsDb != null)
                {
                    foreach (Produit produitDb in produitsDb)
                    {
                        if (produitDb == null || string.IsNullOrWhiteSpace(produitDb.numero))
                            continue;

                        string cle = normaliserSkuLumen(produitDb.numero);
                        if (string.IsNullOrWhiteSpace(cle))
                            continue;

                        if (!dicoParSku.ContainsKey(cle))
                            dicoParSku.Add(cle, produitDb);
                    }
                }

                // Margins are read for the configured supplier id, the same id that gated this
                // branch.
                int idFournisseur = configLumen.IdFournisseur;
                List<Categories.MargeProfit> listeMargesFournisseur = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(
                    idFournisseur, database, address);

                // Only categories referenced by matched rows are kept. With no rows the category
                // dictionary below stays empty and no product is repriced.
                List<int> listeCategoriesIds = produitsDb == null
                    ? new List<int>()
                    : produitsDb.Where(p => p != null && p.categorie > 0).Select(p => p.categorie).Distinct().ToList();

                List<Categories> listeCategoriesDb = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(database, address, true);
                Dictionary<int, Categories> dicoCategoriesParId = new Dictionary<int, Categories>();
                if (listeCategoriesDb != null)
                {
                    foreach (Categories categorieDb in listeCategoriesDb)
                    {
                        if (categorieDb == null)
                            continue;

                        // Filters the full category list down to the ids collected above, so the
                        // dictionary holds only categories this page needs.
                        if (!listeCategoriesIds.Contains(categorieDb.IdCategorie))
                            continue;

                        if (!dicoCategoriesParId.ContainsKey(categorieDb.IdCategorie))
                            dicoCategoriesParId.Add(categorieDb.IdCategorie, categorieDb);
                    }
                }
                // Each product first gets its unit localised, then its MSRP recomputed if it maps
                // to a local row with a known category; a product failing any of those checks
                // keeps the MSRP the listing helper gave it.
                foreach (Product prod in lstItems)
                {
                    // Uses the Lumen unit helpers, and TypeMesure comes from the upper-cased raw
                    // code rather than from CodeUM as in the first branch; a blank unit leaves all
                    // these fields as the listing helper set them.
                    if (!string.IsNullOrWhiteSpace(prod.UniteMesure))
                    {
                        string codeUmApi = prod.UniteMesure;
                        prod.CodeUmFr = prod.CodeUmFRLumen(codeUmApi);
                        prod.CodeUmAn = prod.CodeUmENLumen(codeUmApi);
                        prod.UmDescriptionFr = prod.DescriptionUmFRLumen(codeUmApi);
                        prod.UmDescriptionAn = prod.DescriptionUmENLumen(codeUmApi);
                        prod.CodeUM = Langue.IsAnglais() ? prod.CodeUmAn : prod.CodeUmFr;
                        prod.TypeMesure = Product.GetTypeParCodeUMLumen(codeUmApi.ToUpperInvariant());
                    }

                    Produit? produitCorrespondant = null;
                    string cleCodeProduit = normaliserSkuLumen(prod.CodeProduit);
                    string cleCodeProduitCompagnie = normaliserSkuLumen(prod.CodeProduitCompagnie);
                    // CodeProduit is tried first and CodeProduitCompagnie second, the same order
                    // used to build skusPourDb.
                    if (!string.IsNullOrWhiteSpace(cleCodeProduit) && dicoParSku.ContainsKey(cleCodeProduit))
                        produitCorrespondant = dicoParSku[cleCodeProduit];
                    else if (!string.IsNullOrWhiteSpace(cleCodeProduitCompagnie) && dicoParSku.ContainsKey(cleCodeProduitCompagnie))
                        produitCorrespondant = dicoParSku[cleCodeProduitCompagnie];

                    // No matching row, or a row without a positive category, leaves the service
                    // price in place.
                    if (produitCorrespondant == null || produitCorrespondant.categorie <= 0)
                        continue;

                    if (!dicoCategoriesParId.ContainsKey(produitCorrespondant.categorie))
                        continue;

                    Categories categorieProduit = dicoCategoriesParId[produitCorrespondant.categorie];
                    if (categorieProduit == null)
                        continue;

                    decimal coutProd = prod.Cout;
                    decimal prixCalcule = 0;
                    // The margin row must match both category and manufacturer; a null Fabricant
                    // on the product matches only rows whose Fabricant is empty, and Find takes
                    // the first match.
                    Categories.MargeProfit margeProd = listeMargesFournisseur.Find(p => p.IdCategorie == categorieProduit.IdCategorie && p.Fabricant == (prod.Fabricant ?? string.Empty));
                    // Price is cost times one plus the markup, rounded to cents with halves away
                    // from zero: cost 80 and MajCout 0.25 give 100.00, and cost 10.01 and MajCout
                    // 0.35 give 13.5135, stored as 13.51. A missing or non-positive markup uses
                    // Methodes.CalculDetail with the category profit rule.
                    if (margeProd != null && margeProd.MajCout.HasValue && margeProd.MajCout.Value > 0)
                        prixCalcule = Math.Round(coutProd * (Convert.ToDecimal(margeProd.MajCout.Value) + 1), 2, MidpointRounding.AwayFromZero);
                    else
                        prixCalcule = Methodes.CalculDetail(coutProd, categorieProduit.CalculProfit, 0, new Parametre(database, address));
                    // MSRP is overwritten with the computed value whether it is higher or lower
                    // than the service's.
                    prod.MSRP = prixCalcule;
                }
            }
            else if (type == CatalogueFournisseur.FournisseurType.grandeurflooring)
            {
                // GrandeurHasMore is a static flag shared by all calls; clearing it first makes an
                // early return for missing credentials report that no further page exists.
                GrandeurHasMore = false;
                // Any exception here is caught and discarded, so the method returns whatever
                // products were added before the failure, possibly none.
                try
                {
                    CatalogueFournisseur? config = GetGrandeurFlooringConfiguration(compagnie, database, address);
                    string accountId, consumerKey, consumerSecret, tokenId, tokenSecret;
                    bool isSandbox;
                    string idFourGF;
                    // Credentials must parse before any request; a false result returns the empty
                    // list.
                    if (!TryParseGrandeurCredentials(config, out accountId, out consumerKey, out consumerSecret,
                        out tokenId, out tokenSecret, out isSandbox, out idFourGF))
                        return lstItems;

                    // Pages hold 100 rows and page is zero-based: page 0 reads rows 0 to 99, and
                    // page 2 starts at offset 200.
                    int offset = page * 100;

                    // Run the SuiteQL query with offset pagination
                    string searchText = !string.IsNullOrWhiteSpace(sku) ? sku : !string.IsNullOrWhiteSpace(motscles) ? motscles : null;
                    // The search text is sku when given, else the keywords, else null, so only one
                    // of them is ever sent.
                    bool hasMore = false;
                    List<NetSuiteInventoryItem> items;
                    // The HttpClient built here serves only the stub query and is disposed right
                    // after it; the batch helpers below do not receive it.
                    using (var http = BuildHttpClientGrandeurFlooring(accountId, isSandbox))
                    {
                        items = GetNetSuiteInventoryItemStubs(accountId, consumerKey, consumerSecret,
                            tokenId, tokenSecret, isSandbox, searchText, 100, offset, out hasMore, http);
                    }
                    // Set only after the stub query returns; an exception thrown later leaves this
                    // value in place.
                    GrandeurHasMore = hasMore;

                    // Stubs without an id are skipped; if none remain, no detail requests are made
                    // and the list stays empty.
                    List<string> ids = items.Where(s => !string.IsNullOrWhiteSpace(s.id)).Select(s => s.id).ToList();
                    if (ids.Count == 0)
                        return lstItems;

                    // Details, stock and MSRP fetched in batches
                    Dictionary<string, NetSuiteInventoryItem> details = GetNetSuiteItemsDetailsBatch(
                        accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, ids);
                    // Details, stock and MSRP come from three batch calls over the same ids and
                    // are matched by stub id in the loop below; an id missing from the stock or
                    // MSRP result keeps the values from MapNetSuiteItemToProduct.
                    Dictionary<string, decimal> stockById = GetNetSuiteStockBatch(
                        accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, ids);
                    Dictionary<string, decimal> msrpById = GetNetSuiteMsrpBatch(
                        accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, ids);

                    // Batch du NOM du parent : 1 requete pour tous les parents (au lieu d'un appel par produit).
                    List<string> parentIds = details.Values
                        .Where(it => it.parent != null && !string.IsNullOrWhiteSpace(it.parent.id))
                        .Select(it => it.parent.id)
                        .Distinct()
                        .ToList();
                    // Distinct parent ids are resolved in one batch and written into refName on
                    // the detail objects, so the mapping below sees parent names; parents absent
                    // from the reply keep their previous refName.
                    if (parentIds.Count > 0)
                    {
                        Dictionary<string, string> parentNames = GetNetSuiteParentNamesBatch(
                            accountId, consumerKey, consumerSecret, tokenId, tokenSecret, isSandbox, parentIds);
                        foreach (NetSuiteInventoryItem it in details.Values)
                        {
                            if (it.parent != null && !string.IsNullOrWhiteSpace(it.parent.id)
                                && parentNames.TryGetValue(it.parent.id, out string pname))
                                it.parent.refName = pname;
                        }
                    }

                    // When the details batch is empty, each id is fetched on its own with at most
                    // 10 requests in flight. Results go into an array slot by index, so threads
                    // never share a collection, and null results are dropped. Items filled here do
                    // not pass through the parent-name step above, which has already run.
                    if (details.Count == 0)
                    {
                        // Fallback: parallel per-item fetch if batch returned nothing
                        NetSuiteInventoryItem[] fallbackDetails = new NetSuiteInventoryItem[ids.Count];
                        string fAcc = accountId, fCk = consumerKey, fCs = consumerSecret;
                        string fTi = tokenId, fTs = tokenSecret;
                        bool fSandbox = isSandbox;
                        System.Threading.Tasks.Parallel.ForEach(ids.Select((id, i) => new { id, i }),
                            new System.Threading.Tasks.ParallelOptions { MaxDegreeOfParallelism = 10 },
                            entry =>
                            {
                                fallbackDetails[entry.i] = GetNetSuiteInventoryItemById(
                                    fAcc, fCk, fCs, fTi, fTs, fSandbox,
                                    entry.id);
                            });
                        // A later item with the same id replaces an earlier one in the dictionary.
                        foreach (NetSuiteInventoryItem d in fallbackDetails)
                            if (d != null)
                                details[d.id] = d;
                    }

                    // Output follows the order of the stub query, not of the batch replies; stubs
                    // with no detail entry are left out.
                    foreach (NetSuiteInventoryItem stub in items)
                    {
                        if (string.IsNullOrWhiteSpace(stub.id))
                            continue;

                        if (!details.TryGetValue(stub.id, out NetSuiteInventoryItem gfItemDetail))
                            continue;

                        Product itemConverti = MapNetSuiteItemToProduct(gfItemDetail);
                        if (itemConverti != null)
                        {
                            // Stock replaces QteDisponible only when the batch has a value for the
                            // id; zero or negative stock leaves the display string empty.
                            if (stockById.TryGetValue(stub.id, out decimal stockActuelle))
                            {
                                itemConverti.QteDisponible = stockActuelle;
                                itemConverti.QteDisponibleToString = stockActuelle > 0
                                    ? Methodes.DecimalToString(stockActuelle) : string.Empty;
                            }
                            // A batch MSRP overrides the mapped one only when it is positive.
                            if (msrpById != null && msrpById.TryGetValue(stub.id, out decimal gfMsrp) && gfMsrp > 0)
                                itemConverti.MSRP = gfMsrp;
                            // IdFournisseur comes from the configuration read for compagnie and is
                            // set only when that id is positive.
                            if (config != null && config.IdFournisseur > 0)
                                itemConverti.IdFournisseur = config.IdFournisseur;
                            lstItems.Add(itemConverti);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            else if (type == CatalogueFournisseur.FournisseurType.fenvevio)
            {
                // The context is built from compagnie; without a catalogue configuration in it the
                // branch returns an empty list before any call.
                FenvevioContext ctx = new FenvevioContext(compagnie);
                if (ctx.CatalogueFournisseur == null)
                    return lstItems;

                // lang follows Langue.IsAnglais(), while the listing request uses the isEnglish
                // argument, so the two can differ.
                string lang = Langue.IsAnglais() ? "en" : "fr";
                // The page is sent one higher, so page 0 asks the service for page 1, with 100
                // items per page.
                int nextPage = page + 1;

                // Blank keywords and sku, and a non-positive categorie, become null, so only
                // filled criteria are sent.
                FenvevioProductResponse? response = GetListingProduitFenvevio(
                    ctx, isEnglish, nextPage, 100,
                    keywords: string.IsNullOrWhiteSpace(motscles) ? null : motscles,
                    skus: string.IsNullOrWhiteSpace(sku) ? null : sku,
                    categoryId: categorie > 0 ? categorie : (int?)null);

                // A null response or a null items list returns an empty list.
                if (response?.items == null)
                    return lstItems;

                foreach (FenvevioProduct p in response.items)
                {
                    Product prod = new Product();
                    // The one product code fills both SKU fields, and the one description fills
                    // both titles.
                    prod.CodeProduit = p.productCode;
                    prod.CodeProduitCompagnie = p.productCode;
                    prod.TitleFr = p.description;
                    prod.TitleAn = p.description;
                    prod.Discontinue = p.discontinued;

                    // Subcategory name; fallback to 'category' (FR) or 'displayCategory' (EN)
                    string catName = GetFenvevioSubCategoryName(p.categories, p.category, p.displayCategory);
                    // When the subcategory name is blank, the fallback depends on lang: the
                    // category field for French, displayCategory for English. The chosen name then
                    // fills both language fields and the description.
                    if (String.IsNullOrWhiteSpace(catName))
                        catName = (lang == "fr") ? p.category : p.displayCategory;

                    prod.CategorieFr = catName;
                    prod.CategorieAn = catName;
                    prod.CategorieDescription = catName;

                    // With price data the unit comes from priceUnit, then unitMeasure, then PCS;
                    // the second fallback tests only for null, so an empty unitMeasure is kept.
                    // Without price data Cout and MSRP keep their defaults and the unit is
                    // unitMeasure or PCS.
                    if (p.price != null)
                    {
                        prod.Cout = p.price.purchasePrice;
                        prod.MSRP = p.price.msrp;
                        prod.UniteMesure = String.IsNullOrWhiteSpace(p.price.priceUnit) ? (p.unitMeasure ?? "PCS") : p.price.priceUnit;
                    }
                    else
                    {
                        prod.UniteMesure = String.IsNullOrWhiteSpace(p.unitMeasure) ? "PCS" : p.unitMeasure;
                    }
                    // All four unit fields derive from the final UniteMesure through the fenvevio
                    // mapping helpers.
                    prod.CodeUmFr = MapFenvevioUnitToFr(prod.UniteMesure);
                    prod.CodeUmAn = MapFenvevioUnitToEn(prod.UniteMesure);
                    prod.UmDescriptionFr = MapFenvevioUnitDescFr(prod.UniteMesure);
                    prod.UmDescriptionAn = MapFenvevioUnitDescEn(prod.UniteMesure);

                    // Quantities
                    if (p.quantities != null)
                    {
                        // The stock string is filled even for zero, unlike the prosol and
                        // grandeurflooring branches, which leave it empty for non-positive stock.
                        prod.QteDisponible = p.quantities.availableInventory;
                        prod.QteDisponibleToString = Methodes.DecimalToString(prod.QteDisponible);

                        // On-order quantity: sum of all quantities in the onOrder array
                        if (p.quantities.onOrder != null && p.quantities.onOrder.Count > 0)
                        {
                            // On-order quantities are summed over every entry, so 30 and 20 give
                            // QteCommande 50, and only a positive total is stored. The date kept
                            // is the latest one that DateTime.TryParse reads with the current
                            // culture. It is assigned even when null or when the total is zero.
                            decimal totalCommande = 0;
                            DateTime? prochaineReception = null;
                            foreach (FenvevioOnOrder item in p.quantities.onOrder)
                            {
                                totalCommande += item.quantity;
                                if (!String.IsNullOrWhiteSpace(item.expectedAvailableDate))
                                {
                                    DateTime date;
                                    if (DateTime.TryParse(item.expectedAvailableDate, out date))
                                    {
                                        if (!prochaineReception.HasValue || date > prochaineReception.Value)
                                            prochaineReception = date;
                                    }
                                }
                            }
                            if (totalCommande > 0)
                            {
                                prod.QteCommande = totalCommande;
                                prod.QteCommandeToString = Methodes.DecimalToString(totalCommande);
                            }
                            prod.DateReceptionPrevue = prochaineReception;
                        }
                    }

                    // Packaging
                    if (p.packaging != null)
                    {
                        // Units per sales unit (boxes/cartons)
                        // Only fill NbreUnite if the UOM is CART and qtyByCart > 0
                        bool isCartUnit = p.units != null && String.Equals(p.units.unitSales, "CART", StringComparison.OrdinalIgnoreCase);
                        // qtyByCart becomes NbreUnite only when the sales unit is CART in any
                        // case; otherwise NbreUnite is reset to 0 and its string emptied.
                        if (isCartUnit && p.packaging.qtyByCart > 0)
                        {
                            prod.NbreUnite = p.packaging.qtyByCart;
                            prod.NbreUniteString = Methodes.DecimalToString(prod.NbreUnite);
                        }
                        else
                        {
                            prod.NbreUnite = 0;
                            prod.NbreUniteString = String.Empty;
                        }

                        // Units per box: SQFT-PI2 (square feet)
                        // If the UOM is CART -> use sqftByCart, otherwise -> sqftByUnit
                        bool isCarreDeCapacite = (String.Equals(prod.UniteMesure, "SQFT-PI2", StringComparison.OrdinalIgnoreCase)
                            || String.Equals(prod.UniteMesure, "SQFT", StringComparison.OrdinalIgnoreCase));
                        // Square-foot coverage is taken only for SQFT-PI2 or SQFT units: per cart
                        // when the sales unit is CART and sqftByCart is positive, else per unit
                        // when sqftByUnit is positive. A square-foot unit with neither leaves
                        // QteTotal untouched, while any other unit resets it to 0.
                        if (isCarreDeCapacite)
                        {
                            if (isCartUnit && p.packaging.sqftByCart > 0)
                            {
                                prod.QteTotal = p.packaging.sqftByCart;
                                prod.QteTotalString = Methodes.DecimalToString(prod.QteTotal);
                            }
                            else if (p.packaging.sqftByUnit > 0)
                            {
                                prod.QteTotal = p.packaging.sqftByUnit;
                                prod.QteTotalString = Methodes.DecimalToString(prod.QteTotal);
                            }
                        }
                        else
                        {
                            prod.QteTotal = 0;
                            prod.QteTotalString = String.Empty;
                        }

                        // Boxes per pallet
                        if (p.packaging.qtyByPallet > 0 && p.packaging.qtyByCart > 0)
                        {
                            // Boxes per pallet is the pallet quantity divided by the cart
                            // quantity, so 120 per pallet and 8 per cart give 15; requiring both
                            // to be positive also rules out division by zero.
                            prod.NbreBoiteParPalette = p.packaging.qtyByPallet / p.packaging.qtyByCart;
                            prod.NbreBoiteParPaletteString = Methodes.DecimalToString(prod.NbreBoiteParPalette);
                        }
                    }

                    // Weight
                    if (p.packaging != null && p.packaging.weightPerUnitSales > 0)
                    {
                        // Set only for a positive weight per sales unit. The display string is the
                        // formatted number followed by a space and the raw weight unit, when one
                        // is given.
                        prod.Poids = p.packaging.weightPerUnitSales;
                        //Pounds ou Kilos
                        prod.UniteMesurePoids = MapFenvevioWeightUnitToMesurePoid(p.packaging.weightUnit);
                        String poidsUnit = !String.IsNullOrWhiteSpace(p.packaging.weightUnit) ? p.packaging.weightUnit : String.Empty;
                        prod.PoidsToString = Methodes.DecimalToString(prod.Poids) + (poidsUnit.Length > 0 ? " " + poidsUnit : String.Empty);
                    }
                    // Unit & measurement units
                    if (p.units != null && !String.IsNullOrWhiteSpace(p.units.unitSales))
                        prod.UnitVentes = p.units.unitSales;
                    // The raw sales unit and physical unit are stored alongside UniteMesure, each
                    // only when non-blank.
                    if (!String.IsNullOrWhiteSpace(p.unitMeasure))
                        prod.UniteMesurePhysique = p.unitMeasure;

                    // Dimensions
                    if (p.format != null)
                    {
                        // A missing length or width becomes 0 and still gets a display string,
                        // unlike thickness.
                        prod.Longueur = p.format.length.GetValueOrDefault();
                        prod.Largeur = p.format.width.GetValueOrDefault();
                        decimal retParse;
                        // Thickness arrives as text; " mm" and "mm" are stripped and the rest is
                        // parsed with the invariant culture, so "8 mm" gives 8, while a null or
                        // unparseable value leaves Epaisseur unchanged.
                        if (Decimal.TryParse(p.format.thickness?.Replace(" mm", "").Replace("mm", "").Trim(),
                            NumberStyles.Number, CultureInfo.InvariantCulture, out retParse))
                        {
                            prod.Epaisseur = retParse;
                        }
                        prod.LongueurString = Methodes.DecimalToString(prod.Longueur);
                        prod.LargeurString = Methodes.DecimalToString(prod.Largeur);
                        if (prod.Epaisseur > 0)
                            prod.EpaisseurString = Methodes.DecimalToString(prod.Epaisseur);
                    }

                    // Additional information
                    if (p.additionalInformation != null)
                    {
                        // Colour and collection are copied as given, with no language selection.
                        prod.Couleur = p.additionalInformation.color;
                        prod.Collection = p.additionalInformation.collection;
                    }

                    // CodeUM and TypeMesure are derived last, once the unit codes are final.
                    prod.CodeUM = Langue.IsAnglais() ? prod.CodeUmAn : prod.CodeUmFr;
                    prod.TypeMesure = Product.GetTypeParCodeUM(prod.CodeUM);

                    lstItems.Add(prod);
                }

                // Appliquer le calcul de prix via les marges Fenvevio
                if (lstItems.Count > 0)
                {
                    // Pricing runs only when a Fenvevio supplier is configured. Otherwise the
                    // service's MSRP stays.
                    CatalogueFournisseur? configFenvevio = Singleton.GetInstance.GetDatabase.GetFournisseur.GetConfigurationCatalogueFournisseurParType(string.Empty, CatalogueFournisseur.FournisseurType.fenvevio, database, address);
                    if (configFenvevio != null && configFenvevio.IdFournisseur > 0)
                    {
                        // Distinct product codes, compared without case, are the keys sent to the
                        // local product lookup.
                        List<string> skus = lstItems
                            .Where(p => p != null && !string.IsNullOrWhiteSpace(p.CodeProduit))
                            .Select(p => p.CodeProduit)
                            .Distinct(StringComparer.OrdinalIgnoreCase)
                            .ToList();
                        // This lookup uses compagnie as the supplier key, while the margin lookup
                        // below uses the configured supplier id.
                        List<Produit> produitsDb = Singleton.GetInstance.GetDatabase.GetProduit.GetLstProduitsParFournisseurEtSkus(compagnie, skus, database, address);

                        int idFournisseur = configFenvevio.IdFournisseur;
                        List<Categories.MargeProfit> listeMargesFournisseur = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstMargeProfitParFournisseur(idFournisseur, database, address);

                        // On ne garde que les categories referencees par les produits trouves
                        List<int> listeCategoriesIds = produitsDb == null
                            ? new List<int>()
                            : produitsDb.Where(p => p != null && p.categorie > 0).Select(p => p.categorie).Distinct().ToList();
                        // Same narrowing as in the FournisseurLumen branch: the full category list
                        // keeps only ids referenced by matched rows.
                        List<Categories> listeCategoriesDb = Singleton.GetInstance.GetDatabase.GetCategorie.GetLstCategorie(database, address, true);
                        Dictionary<int, Categories> dicoCategoriesParId = new Dictionary<int, Categories>();
                        if (listeCategoriesDb != null)
                        {
                            foreach (Categories categorieDb in listeCategoriesDb)
                            {
                                if (categorieDb == null)
                                    continue;
                                
                                if (!listeCategoriesIds.Contains(categorieDb.IdCategorie))
                                    continue;

                                if (!dicoCategoriesParId.ContainsKey(categorieDb.IdCategorie))
                                    dicoCategoriesParId.Add(categorieDb.IdCategorie, categorieDb);
                            }
                        }

                        // Rows are keyed by numero as stored: matching ignores case but not
                        // surrounding spaces, so " AB1" does not match "AB1". The first row per
                        // key wins.
                        Dictionary<string, Produit> dicoProduits = new Dictionary<string, Produit>(StringComparer.OrdinalIgnoreCase);
                        if (produitsDb != null)
                        {
                            foreach (Produit p in produitsDb)
                            {
                                if (p == null || string.IsNullOrWhiteSpace(p.numero))
                                    continue;

                                if (!dicoProduits.ContainsKey(p.numero))
                                    dicoProduits.Add(p.numero, p);
                            }
                        }

                        // A product is repriced only when its code matches a row whose positive
                        // category is in the filtered dictionary; otherwise the service MSRP
                        // stays.
                        foreach (Product prod in lstItems)
                        {
                            if (prod == null || string.IsNullOrWhiteSpace(prod.CodeProduit))
                                continue;

                            Produit? produitDb;
                            if (!dicoProduits.TryGetValue(prod.CodeProduit, out produitDb))
                                continue;

                            if (produitDb.categorie <= 0)
                                continue;

                            Categories categorieProduit;
                            if (!dicoCategoriesParId.TryGetValue(produitDb.categorie, out categorieProduit))
                                continue;

                            decimal cout = prod.Cout;

                            // Same margin rule as above: category and manufacturer must both
                            // match, and a null Fabricant matches an empty one.
                            Categories.MargeProfit margeProd = listeMargesFournisseur.Find(p => p.IdCategorie == categorieProduit.IdCategorie && p.Fabricant == (prod.Fabricant ?? string.Empty));

                            decimal prixCalcule;
                            // Cost 40 and MajCout 0.5 give 60.00. Without a positive markup,
                            // CalculDetail applies the category profit rule to the cost with a
                            // Parametre built for the given database and address.
                            if (margeProd != null && margeProd.MajCout.HasValue && margeProd.MajCout.Value > 0)
                            {
                                prixCalcule = Math.Round(cout * (Convert.ToDecimal(margeProd.MajCout.Value) + 1), 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                prixCalcule = Methodes.CalculDetail(cout, categorieProduit.CalculProfit, 0, new Parametre(database, address));
                            }

                            prod.MSRP = prixCalcule;
                        }
                    }
                }
            }
            else
            {
                // Every other supplier type reads the local catalogue; database and address are
                // not passed to it.
                lstItems = GetListingProduitRensatix(compagnie, motscles, page, cleActivation, sku, categorie);
            }
            // Single exit for every branch that did not return early.
            return lstItems;
        }
    }
}
