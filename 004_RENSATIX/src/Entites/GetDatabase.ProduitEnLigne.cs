/*
 * Data-access methods for products, grouped in the nested Produit class of GetDatabase. Each one
 * opens a Connexion, takes its MySqlCommande, binds typed parameters and runs a single SQL
 * statement, then closes the connection and clears the parameters before returning. Some methods
 * read: inventory value per product, optionally for one branch; whether a product is sold online;
 * supplier catalogue lists of SKUs, products and categories; and the produit_en_ligne settings
 * row. The Set methods run bulk UPDATEs on stock_en_ligne, reaching rows through stock and either
 * the product category or the produit_en_ligne subcategory.
 */
using System;
using System.Collections.Generic;
using ControlesRensatix;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Produit
        {
            /// <summary>
            /// Returns two totals for one product: index 0 is the cost value and index 1 is the
            /// retail value (quantity times stock.prixdetail), each cast to decimal(9,2). The unit
            /// cost depends on the category: when mode_reservation is 0 or aucune_incidence is 5,
            /// the stock row's coutachat is used, otherwise the product's coutmoyen. When
            /// inclureProvision is true, prixtransport is added to that unit cost. Example:
            /// quantity 3, coutachat 10, prixtransport 2, prixdetail 15 gives [30, 45], or [36, 45]
            /// with provision.
            /// </summary>
            public decimal[] GetValeurEnInventaire(int idProduit, bool inclureProvision)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // The two SQL texts differ only in the added stck.prixtransport. Each
                    // localisationstock row of each stock row of the product contributes quantity
                    // times unit cost, and a null quantity counts as 0.
                    if (!inclureProvision)
                        cmd.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck " +
                            "join produit as p on p.id = @idProd " +
                            "join categories as c on c.idcategories = p.categorieproduit " +
                            "join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = @idProd;";
                    else
                        cmd.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck " +
                            "join produit as p on p.id = @idProd " +
                            "join categories as c on c.idcategories = p.categorieproduit " +
                            "join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = @idProd;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    // The array starts at zero. When the product has no stock location rows, SUM
                    // returns NULL, and both entries then stay 0 instead of failing in GetDecimal.
                    decimal[] valeur = new decimal[2];
                    // An aggregate without GROUP BY returns a single row, so the real empty case
                    // is the NULL handled below, not a missing row.
                    if (rdr.Read())
                    {
                        if (!rdr.IsDBNull(0)) valeur[0] = rdr.GetDecimal(0);
                        if (!rdr.IsDBNull(1)) valeur[1] = rdr.GetDecimal(1);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return valeur;
                }
            }

            public decimal[] GetValeurEnInventaireParSucc(int idProduit, int idSucc, bool inclureProvision)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@succ", MySqlConnector.MySqlDbType.Int32).Value = idSucc;
                    // In this branch, without provision, the unit cost choice tests
                    // mode_reservation and aucune_incidence.
                    if (!inclureProvision)
                        cmd.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck " +
                            "join produit as p on p.id = @idProd " +
                            "join categories as c on c.idcategories = p.categorieproduit " +
                            "join localisationstock as ls on ls.idstock = stck.id " +
                            "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = @idProd;";
                    else
                        cmd.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat + stck.prixtransport, p.coutmoyen + stck.prixtransport)))) as decimal(9,2)), cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) from stock as stck " +
                            "join produit as p on p.id = @idProd " +
                            "join categories as c on c.idcategories = p.categorieproduit " +
                            "join localisationstock as ls on ls.idstock = stck.id " +
                            "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @succ where stck.idproduit = @idProd;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    decimal[] valeur = new decimal[2];
                    if (rdr.Read())
                    {
                        if (!rdr.IsDBNull(0)) valeur[0] = rdr.GetDecimal(0);
                        if (!rdr.IsDBNull(1)) valeur[1] = rdr.GetDecimal(1);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return valeur;
                }
            }

            /// <summary>
            /// Returns true when at least one stock row of the product has en_ligne = 1. The
            /// optional database, address and pooling arguments go straight to Connexion, so the
            /// check can run against a connection chosen by the caller.
            /// </summary>
            public bool SeVendEnLigne(int idproduit, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion conn = new Connexion(database, address, pooling))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                    cmd.CommandText = "select s.idproduit from stock as s where s.idproduit = @id and s.en_ligne = 1;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    // Only the presence of rows matters, so no row is read before the connection
                    // is closed.
                    bool trouv = rdr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return trouv;
                }
            }

            /// <summary>
            /// Returns one page of active products that have at least one stock row from the given
            /// supplier, ordered by numero. Only id, numero, category and fabricant are filled.
            /// </summary>
            public List<RENSATIX.Entites.Produit> GetLstSkuParFournisseur(string numeroFournisseur, int? idCategorie, int page, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@numeroFournisseur", MySqlConnector.MySqlDbType.VarChar).Value = numeroFournisseur;
                    // page is zero-based. For page 2: offset = 200 and limit = 101, so rows 201 to
                    // 301 in numero order come back. One row past the page size is fetched, so a
                    // returned count above 100 means more rows follow this page.
                    int take = 100;
                    int offset = page * take;
                    int limit = take + 1;
                    // A null, zero or negative idCategorie adds no category filter. The two SQL
                    // texts differ only in that condition.
                    if (idCategorie.HasValue && idCategorie.Value > 0)
                    {
                        cmd.Parameters.Add("@idCategorie", MySqlConnector.MySqlDbType.Int32).Value = idCategorie.Value;
                        // GROUP BY collapses the several stock rows a product can have from one
                        // supplier into a single product. The inner join on categories leaves out
                        // products whose category has no categories row.
                        cmd.CommandText = "select p.Id, p.numero, p.CategorieProduit, p.fabricant " +
                            "from produit as p " +
                            "join stock as s on s.IdProduit = p.Id " +
                            "join categories as c on c.idcategories = p.CategorieProduit " +
                            "where s.Fournisseur = @numeroFournisseur and p.actif = 1 and p.CategorieProduit = @idCategorie " +
                            "group by p.Id, p.numero, p.CategorieProduit, p.fabricant " +
                            "order by p.numero " + $"limit {offset},{limit};";
                    }
                    else
                    {
                        cmd.CommandText = "select p.Id, p.numero, p.CategorieProduit, p.fabricant " +
                            "from produit as p " +
                            "join stock as s on s.IdProduit = p.Id " +
                            "join categories as c on c.idcategories = p.CategorieProduit " +
                            "where s.Fournisseur = @numeroFournisseur and p.actif = 1 " +
                            "group by p.Id, p.numero, p.CategorieProduit, p.fabricant " +
                            "order by p.numero " + $"limit {offset},{limit};";
                    }
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var retour = new List<RENSATIX.Entites.Produit>();
                    while (rdr.Read())
                    {
                        var prod = new RENSATIX.Entites.Produit();
                        // Null columns become 0 or an empty string, so the returned objects never
                        // carry nulls in these four members.
                        prod.id = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0);
                        prod.numero = rdr.IsDBNull(1) ? "" : rdr.GetString(1);
                        prod.categorie = rdr.IsDBNull(2) ? 0 : rdr.GetInt32(2);
                        prod.Fabricant = rdr.IsDBNull(3) ? "" : rdr.GetString(3);
                        retour.Add(prod);
                    }
                    rdr.Close();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Looks up active products of a supplier whose numero is in the given SKU list,
            /// ordered by numero. A null or empty list, or one that holds only blank entries,
            /// returns an empty list without running a query.
            /// </summary>
            public List<RENSATIX.Entites.Produit> GetLstProduitsParFournisseurEtSkus(string numeroFournisseur, List<string> skus, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@numeroFournisseur", MySqlConnector.MySqlDbType.VarChar).Value = numeroFournisseur;
                    if (skus == null || skus.Count == 0) return new List<RENSATIX.Entites.Produit>();
                    // dédoublonner et nettoyer
                    var clean = new List<string>();
                    foreach (var s in skus)
                    {
                        if (string.IsNullOrWhiteSpace(s)) continue;
                        var norm = s.Trim();
                        // Entries are trimmed and compared without regard to case, and the first
                        // spelling seen is kept. Example: [" A1", "a1", "", "B2"] becomes ["A1",
                        // "B2"].
                        if (!clean.Exists(x => string.Equals(x, norm, StringComparison.OrdinalIgnoreCase))) clean.Add(norm);
                    }
                    if (clean.Count == 0) return new List<RENSATIX.Entites.Produit>();
                    var paramNames = new List<string>();
                    // Each distinct SKU gets its own numbered parameter (@sku0, @sku1, …), and
                    // their names are joined into the IN list. Two SKUs give "in (@sku0,@sku1)",
                    // so the values are bound and never written into the SQL text.
                    for (int i = 0; i < clean.Count; i++)
                    {
                        var pName = "@sku" + i;
                        paramNames.Add(pName);
                        cmd.Parameters.Add(pName, MySqlConnector.MySqlDbType.VarChar).Value = clean[i];
                    }
                    // Unlike the other supplier queries, this one does not join categories, so a
                    // product whose category has no categories row can still be returned.
                    cmd.CommandText = "select p.Id, p.numero, p.CategorieProduit, p.fabricant " +
                        "from produit as p " +
                        "join stock as s on s.IdProduit = p.Id " +
                        "where s.Fournisseur = @numeroFournisseur and p.actif = 1 and p.numero in (" + string.Join(",", paramNames) + ") " +
                        "group by p.Id, p.numero, p.CategorieProduit, p.fabricant order by p.numero;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var retour = new List<RENSATIX.Entites.Produit>();
                    while (rdr.Read())
                    {
                        var prod = new RENSATIX.Entites.Produit();
                        prod.id = rdr.IsDBNull(0) ? 0 : rdr.GetInt32(0);
                        prod.numero = rdr.IsDBNull(1) ? "" : rdr.GetString(1);
                        prod.categorie = rdr.IsDBNull(2) ? 0 : rdr.GetInt32(2);
                        prod.Fabricant = rdr.IsDBNull(3) ? "" : rdr.GetString(3);
                        retour.Add(prod);
                    }
                    rdr.Close();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Returns the numero of every active product supplied by the given supplier, with no
            /// paging, optionally limited to one category when idCategorie is positive. The SQL is
            /// built by appending fragments, and each fragment ends with a space so the next clause
            /// stays separate.
            /// </summary>
            public List<string> GetLstSkuParFournisseurTous(string numeroFournisseur, int? idCategorie, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@numeroFournisseur", MySqlConnector.MySqlDbType.VarChar).Value = numeroFournisseur;
                    cmd.CommandText = "select p.numero " +
                        "from produit as p " +
                        "join stock as s on s.IdProduit = p.Id " +
                        "join categories as c on c.idcategories = p.CategorieProduit " +
                        "where s.Fournisseur = @numeroFournisseur and p.actif = 1 ";
                    if (idCategorie.HasValue && idCategorie.Value > 0)
                    {
                        cmd.Parameters.Add("@idCategorie", MySqlConnector.MySqlDbType.Int32).Value = idCategorie.Value;
                        cmd.CommandText += "and p.CategorieProduit = @idCategorie ";
                    }
                    // GROUP BY p.Id returns each product once, however many stock rows it has. Two
                    // products that share a numero still both appear.
                    cmd.CommandText += "group by p.Id order by p.numero;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var retour = new List<string>();
                    while (rdr.Read())
                    {
                        retour.Add(rdr.GetString(0));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Lists the distinct categories of active products that have stock from the given
            /// supplier, for display in the current language.
            /// </summary>
            public List<RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Categorie> GetLstCategoriesParFournisseur(string numeroFournisseur, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@numeroFournisseur", MySqlConnector.MySqlDbType.VarChar).Value = numeroFournisseur;
                    cmd.CommandText = "select distinct c.idcategories, c.descriptionfr, c.descriptionan " +
                        "from produit as p " +
                        "join stock as s on s.IdProduit = p.Id " +
                        "join categories as c on c.idcategories = p.CategorieProduit " +
                        "where s.Fournisseur = @numeroFournisseur and p.actif = 1 " +
                        "order by c.descriptionfr, c.descriptionan;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var retour = new List<RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Categorie>();
                    while (rdr.Read())
                    {
                        var id = rdr.GetInt32(0);
                        // A missing French description becomes an empty string, and a missing
                        // English description falls back to the French one. The name that
                        // Langue.IsAnglais selects is therefore never null.
                        var descFr = rdr.IsDBNull(1) ? string.Empty : rdr.GetString(1);
                        var descAn = rdr.IsDBNull(2) ? descFr : rdr.GetString(2);
                        var nomLangue = Langue.IsAnglais() ? descAn : descFr;
                        // The rows are sorted by the French and then the English description
                        // whatever the display language, so in English the list order may not be
                        // alphabetical.
                        retour.Add(new RENSATIX.CatalalogueProduitFournisseur.CatalogueProduit.Categorie(id, nomLangue));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return retour;
                }
            }

            /// <summary>
            /// Reads the produit_en_ligne row of a product into an EnLigne object, or returns null
            /// when the product has no such row. When several rows match, only the first is used.
            /// </summary>
            public RENSATIX.Entites.Produit.EnLigne GetParametreEnLigne(int idProd, string database = null, string address = null)
            {
                using (Connexion conn = new Connexion(database, address))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    cmd.CommandText = "select * from produit_en_ligne where idproduit = @idProd;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    RENSATIX.Entites.Produit.EnLigne outil = null;
                    if (rdr.Read())
                    {
                        // Because the query uses select *, mapping goes by column position.
                        // Columns 0 and 1 go to the constructor, and columns 9 and 10 are not
                        // read, so any change to the table's column order shifts these fields.
                        outil = new RENSATIX.Entites.Produit.EnLigne(rdr.GetInt32(0), rdr.GetInt32(1));
                        // Each optional column is assigned only when it is not null, so an absent
                        // value leaves the member at whatever the EnLigne constructor set.
                        if (!rdr.IsDBNull(2)) outil.DetailFr = rdr.GetString(2);
                        if (!rdr.IsDBNull(3)) outil.DetailAn = rdr.GetString(3);
                        if (!rdr.IsDBNull(4)) outil.SEOTitreFrancais = rdr.GetString(4);
                        if (!rdr.IsDBNull(5)) outil.SEOTitreAnglais = rdr.GetString(5);
                        if (!rdr.IsDBNull(6)) outil.SEODescriptionFrancais = rdr.GetString(6);
                        if (!rdr.IsDBNull(7)) outil.SEODescriptionAnglais = rdr.GetString(7);
                        if (!rdr.IsDBNull(8)) outil.IdSousCategorie = rdr.GetInt32(8);
                        if (!rdr.IsDBNull(11)) outil.TemplateShopify = rdr.GetString(11);
                        if (!rdr.IsDBNull(12)) outil.TypeProduitFr = rdr.GetString(12);
                        if (!rdr.IsDBNull(13)) outil.TypeProduitAn = rdr.GetString(13);
                        if (!rdr.IsDBNull(14)) outil.Bullet1Fr = rdr.GetString(14);
                        if (!rdr.IsDBNull(15)) outil.Bullet1An = rdr.GetString(15);
                        if (!rdr.IsDBNull(16)) outil.Bullet2Fr = rdr.GetString(16);
                        if (!rdr.IsDBNull(17)) outil.Bullet2An = rdr.GetString(17);
                        if (!rdr.IsDBNull(18)) outil.Bullet3Fr = rdr.GetString(18);
                        if (!rdr.IsDBNull(19)) outil.Bullet3An = rdr.GetString(19);
                        if (!rdr.IsDBNull(20)) outil.Bullet4Fr = rdr.GetString(20);
                        if (!rdr.IsDBNull(21)) outil.Bullet4An = rdr.GetString(21);
                        if (!rdr.IsDBNull(22)) outil.Bullet5Fr = rdr.GetString(22);
                        if (!rdr.IsDBNull(23)) outil.Bullet5An = rdr.GetString(23);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return outil;
                }
            }

            /// <summary>
            /// Returns true when at least one product of the category has a produit_en_ligne row.
            /// The category test sits in the join condition, and LIMIT 1 stops at the first match.
            /// </summary>
            public bool ProduitEnLigneExistParCategorie(int idCat)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    cmd.CommandText = "SELECT param.idproduit_en_ligne FROM produit_en_ligne as param join produit as p on p.id = param.idproduit and p.categorieproduit = @idCat limit 1;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var trouv = rdr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return trouv;
                }
            }

            /// <summary>
            /// Returns true when at least one produit_en_ligne row points to the subcategory
            /// through idsous_categorie. The produit table is not consulted.
            /// </summary>
            public bool ProduitEnLigneExistParSousCategorie(int idSousCat)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idSousCat;
                    cmd.CommandText = "SELECT param.idproduit_en_ligne FROM produit_en_ligne as param where param.idsous_categorie = @id limit 1;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var trouv = rdr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return trouv;
                }
            }

            /// <summary>
            /// Same check as the other SeVendEnLigne overload, but on the connection given by
            /// Connexion(true) and selecting the stock id instead of idproduit. The answer depends
            /// only on whether any row exists.
            /// </summary>
            public bool SeVendEnLigne(int idProduit)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", System.Data.DbType.Int32).Value = idProduit;
                    cmd.CommandText = "select id from stock where idproduit = @id and en_ligne = 1;";
                    cmd.Connection.Open();
                    var rdr = cmd.ExecuteReader();
                    var trouv = rdr.HasRows;
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return trouv;
                }
            }

            /// <summary>
            /// Sets allow_backorder on every stock_en_ligne row whose stock belongs to a product of
            /// the category. Stock without a stock_en_ligne row is not touched, because the UPDATE
            /// uses inner joins and adds no rows.
            /// </summary>
            public void SetAutoriserBackorderParCategorie(int idCat, bool autoriser)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    // Convert.ToInt16 turns the bool into 1 or 0 for the bit column.
                    cmd.Parameters.Add("@autoriser", MySqlConnector.MySqlDbType.Bit).Value = Convert.ToInt16(autoriser);
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat set stck_ligne.allow_backorder = @autoriser;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same update by subcategory. Here the subcategory comes from
            /// produit_en_ligne.idsous_categorie, so products without an online settings row are
            /// left unchanged.
            /// </summary>
            public void SetAutoriserBackorderParSousCategorie(int idSousCat, bool autoriser)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idSousCat;
                    cmd.Parameters.Add("@autoriser", MySqlConnector.MySqlDbType.Bit).Value = Convert.ToInt16(autoriser);
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit_en_ligne as p_ligne on p_ligne.idproduit = stck.idproduit and p_ligne.idsous_categorie = @id set stck_ligne.allow_backorder = @autoriser;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets show_quantity on the stock_en_ligne rows of every product in the category,
            /// reached through stock and produit.categorieproduit. Only existing stock_en_ligne
            /// rows change.
            /// </summary>
            public void SetAfficherQuantiteParCategorie(int idCat, bool aff)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    cmd.Parameters.Add("@aff", MySqlConnector.MySqlDbType.Bit).Value = Convert.ToInt16(aff);
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat set stck_ligne.show_quantity = @aff;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Subcategory version of the show_quantity update. It reaches stock_en_ligne through
            /// produit_en_ligne.idsous_categorie, the same way as
            /// SetAutoriserBackorderParSousCategorie.
            /// </summary>
            public void SetAfficherQuantiteParSousCategorie(int idSousCat, bool aff)
            {
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idSousCat;
                    cmd.Parameters.Add("@aff", MySqlConnector.MySqlDbType.Bit).Value = Convert.ToInt16(aff);
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit_en_ligne as p_ligne on p_ligne.idproduit = stck.idproduit and p_ligne.idsous_categorie = @id set stck_ligne.show_quantity = @aff;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Sets the delivery delay used when stock is on hand
            /// (iddelai_livraison_avec_qte_enmain) for all stock_en_ligne rows of the category's
            /// products.
            /// </summary>
            public void SetDelaiLivraisonAvecQteParCategorie(int idCat, int? idDtlLivraison)
            {
                // An id of zero or below is replaced by null before binding. For example, 0 and -1
                // both bind null, while 7 binds 7, so only a positive id reaches the column.
                if (idDtlLivraison.HasValue && idDtlLivraison.Value <= 0) idDtlLivraison = null;
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    cmd.Parameters.Add("@dtl", MySqlConnector.MySqlDbType.Int32).Value = idDtlLivraison;
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat set stck_ligne.iddelai_livraison_avec_qte_enmain = @dtl;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Same as SetDelaiLivraisonAvecQteParCategorie, but it writes the delay used when no
            /// stock is on hand (iddelai_livraison_sans_qte_enmain). Ids of zero or below are again
            /// bound as null.
            /// </summary>
            public void SetDelaiLivraisonSansQteParCategorie(int idCat, int? idDtlLivraison)
            {
                if (idDtlLivraison.HasValue && idDtlLivraison.Value <= 0) idDtlLivraison = null;
                using (Connexion conn = new Connexion(true))
                {
                    var cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    cmd.Parameters.Add("@dtl", MySqlConnector.MySqlDbType.Int32).Value = idDtlLivraison;
                    cmd.CommandText = "update stock_en_ligne as stck_ligne join stock as stck on stck.id = stck_ligne.idstock join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat set stck_ligne.iddelai_livraison_sans_qte_enmain = @dtl;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }
        }
    }
}
