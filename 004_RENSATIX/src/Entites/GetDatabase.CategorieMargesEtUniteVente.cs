/*
 * Reads margin-profit rules, subcategories, sold-quantity controls and sale units from MySQL
 * tables and turns each row into an entity object. Every method follows the same steps: it creates
 * a Connexion, takes its MySqlCommand, binds parameters, sets the SQL, opens the connection, reads
 * columns by ordinal, closes the connection and clears the parameters before returning. Methods
 * that return one object give null when no row matches, and list methods give an empty list.
 * Because fields are read by ordinal, changing a table's column order changes what each position
 * maps to.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static RENSATIX.Entites.Produit;
using System.Data.Common;
using static RENSATIX.Entites.GetDatabase;
namespace RENSATIX.Entites
{
    public partial class GetDatabase {
        public partial class Categorie {
            /// <summary>
            /// Returns the margin rules of one category, each joined to its supplier's name and
            /// sorted by that name. The inner join drops any rule whose supplier has no row in
            /// fournisseur_s. The code reads c.* as ordinals 0 to 6, so f.nom lands at ordinal 7;
            /// an extra column in categories_marge_profit would move the name to another position.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitParCategorie(int idCat) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // The id is bound as a typed parameter rather than placed into the SQL text,
                    // so the query text stays the same for every category.
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    cmd.CommandText = "select c.*, f.nom from categories_marge_profit as c join fournisseur_s as f on f.idfournisseur = c.idfournisseur where c.idcategorie = @idCat order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.MargeProfit> lstMargeProfit = new List<Categories.MargeProfit>();
                    while (dr.Read()) {
                        // Columns 3 to 6 may be NULL and are read into nullable locals. A rule
                        // with no maximum price keeps null instead of 0, so callers can tell "no
                        // limit" apart from a real zero.
                        decimal? maxUltimoPrice = null;
                        if (!dr.IsDBNull(3))
                            maxUltimoPrice = dr.GetDecimal(3);

                        decimal? minMargeProfit = null;
                        if (!dr.IsDBNull(4))
                            minMargeProfit = dr.GetDecimal(4);

                        decimal? maxDifBasePrice = null;
                        if (!dr.IsDBNull(5))
                            maxDifBasePrice = dr.GetDecimal(5);

                        DateTime? dateMAJ = null;
                        if (!dr.IsDBNull(6))
                            dateMAJ = dr.GetDateTime(6);

                        // Columns 0 to 2 are read without a null check, so they must hold values.
                        // The eight-argument constructor also carries the supplier name from
                        // ordinal 7.
                        lstMargeProfit.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), maxUltimoPrice, minMargeProfit, maxDifBasePrice, dateMAJ, dr.GetString(7)));
                    }
                    // Close and Clear run only when every row is read without an exception; if a
                    // read throws, only the using block's disposal of the Connexion runs.
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstMargeProfit;
                }
            }
            /// <summary>
            /// Same mapping as GetLstMargeProfitParCategorie, narrowed to one supplier, so it
            /// usually yields zero or one row. It can still return several if the table holds
            /// duplicates for the pair, and the result is always a list.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitParCategorieParFournisseur(int idCat, int idFournisseur) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // The ORDER BY on f.nom has little effect here because the supplier is fixed,
                    // but the join still drops the row if the supplier is missing from
                    // fournisseur_s.
                    cmd.CommandText = "select c.*, f.nom from categories_marge_profit as c join fournisseur_s as f on f.idfournisseur = c.idfournisseur where c.idcategorie = @idCat and c.idfournisseur = @idFourn order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.MargeProfit> lstMargeProfit = new List<Categories.MargeProfit>();
                    while (dr.Read()) {
                        decimal? maxUltimoPrice = null;
                        if (!dr.IsDBNull(3))
                            maxUltimoPrice = dr.GetDecimal(3);

                        decimal? minMargeProfit = null;
                        if (!dr.IsDBNull(4))
                            minMargeProfit = dr.GetDecimal(4);

                        decimal? maxDifBasePrice = null;
                        if (!dr.IsDBNull(5))
                            maxDifBasePrice = dr.GetDecimal(5);

                        DateTime? dateMAJ = null;
                        if (!dr.IsDBNull(6))
                            dateMAJ = dr.GetDateTime(6);

                        lstMargeProfit.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), maxUltimoPrice, minMargeProfit, maxDifBasePrice, dateMAJ, dr.GetString(7)));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstMargeProfit;
                }
            }
            /// <summary>
            /// Finds a supplier's margin rules for one manufacturer value. It has no join, so
            /// ordinal 7 is never read and the seven-argument constructor is used, leaving the
            /// supplier name out of the result.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitParFournisseurParFabricant(int idFournisseur, string fabricant) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // This parameter uses the generic DbType overload, unlike the MySqlDbType
                    // overload used for the id. Both bind the value by name.
                    cmd.Parameters.Add("@fabricant", DbType.String).Value = fabricant;
                    // The fabricant column is not qualified with the alias c, which works because
                    // only one table is in the query.
                    cmd.CommandText = "select c.* from categories_marge_profit as c where c.idfournisseur = @idFourn and fabricant = @fabricant;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.MargeProfit> lstMargeProfit = new List<Categories.MargeProfit>();
                    while (dr.Read()) {
                        decimal? maxUltimoPrice = null;
                        if (!dr.IsDBNull(3))
                            maxUltimoPrice = dr.GetDecimal(3);

                        decimal? minMargeProfit = null;
                        if (!dr.IsDBNull(4))
                            minMargeProfit = dr.GetDecimal(4);

                        decimal? maxDifBasePrice = null;
                        if (!dr.IsDBNull(5))
                            maxDifBasePrice = dr.GetDecimal(5);

                        DateTime? dateMAJ = null;
                        if (!dr.IsDBNull(6))
                            dateMAJ = dr.GetDateTime(6);

                        // The seven-argument constructor omits the supplier name, so objects from
                        // this method differ from those built by the category queries.
                        lstMargeProfit.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), maxUltimoPrice, minMargeProfit, maxDifBasePrice, dateMAJ));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstMargeProfit;
                }
            }
            /// <summary>
            /// Returns every margin rule of one supplier from the server chosen by database,
            /// address and pooling. These are passed as given to Connexion; the defaults null, null
            /// and true leave the choice to Connexion.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitParFournisseur(int idFournisseur, string database = null, string address = null, bool pooling = true) {
                using (Connexion connexion = new Connexion(database, address, pooling)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFournisseur;
                    // There is no ORDER BY, so the order of the rows is whatever the server
                    // returns and callers should not depend on it.
                    cmd.CommandText = "select c.* from categories_marge_profit as c where c.idfournisseur = @idFourn;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.MargeProfit> lstMargeProfit = new List<Categories.MargeProfit>();
                    while (dr.Read()) {
                        decimal? maxUltimoPrice = null;
                        if (!dr.IsDBNull(3))
                            maxUltimoPrice = dr.GetDecimal(3);

                        decimal? minMargeProfit = null;
                        if (!dr.IsDBNull(4))
                            minMargeProfit = dr.GetDecimal(4);

                        decimal? maxDifBasePrice = null;
                        if (!dr.IsDBNull(5))
                            maxDifBasePrice = dr.GetDecimal(5);

                        DateTime? dateMAJ = null;
                        if (!dr.IsDBNull(6))
                            dateMAJ = dr.GetDateTime(6);

                        // Same per-row mapping as the other methods that have no join, without the
                        // supplier name.
                        lstMargeProfit.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), maxUltimoPrice, minMargeProfit, maxDifBasePrice, dateMAJ));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstMargeProfit;
                }
            }
            /// <summary>
            /// Loads the whole categories_marge_profit table with no filter, join or order. Its
            /// cost grows with the table size.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitComplet() {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select c.* from categories_marge_profit as c;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.MargeProfit> lstMargeProfit = new List<Categories.MargeProfit>();
                    while (dr.Read()) {
                        decimal? maxUltimoPrice = null;
                        if (!dr.IsDBNull(3))
                            maxUltimoPrice = dr.GetDecimal(3);

                        decimal? minMargeProfit = null;
                        if (!dr.IsDBNull(4))
                            minMargeProfit = dr.GetDecimal(4);

                        decimal? maxDifBasePrice = null;
                        if (!dr.IsDBNull(5))
                            maxDifBasePrice = dr.GetDecimal(5);

                        DateTime? dateMAJ = null;
                        if (!dr.IsDBNull(6))
                            dateMAJ = dr.GetDateTime(6);

                        lstMargeProfit.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), maxUltimoPrice, minMargeProfit, maxDifBasePrice, dateMAJ));
                    }
                    connexion.MySqlCommande.Connection.Close();
                    // No parameters are bound here, so Clear has nothing to remove, but it keeps
                    // the same ending as the other methods.
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstMargeProfit;
                }
            }
            /// <summary>
            /// Loads one subcategory by its id and returns null when none matches. Ordinals 0 to 3
            /// and 5 to 7 are read without a null check, so those columns must never be NULL.
            /// Optional columns that are NULL leave the property at whatever the SousCategorie
            /// constructor set.
            /// </summary>
            public Categories.SousCategorie GetSousCategorie(int idSousCat) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idSousCat;
                    cmd.CommandText = "select * from categories_sous_categories where idsous_categories = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Categories.SousCategorie sousCategorie = null;
                    // The method uses if instead of while, so only the first row is mapped. The id
                    // filter is expected to match at most one row.
                    if (dr.Read()) {
                        sousCategorie = new Categories.SousCategorie();
                        sousCategorie.IdSousCategories = dr.GetInt32(0);
                        sousCategorie.IdCategories = dr.GetInt32(1);
                        sousCategorie.DescriptionFr = dr.GetString(2);
                        sousCategorie.DescriptionAn = dr.GetString(3);
                        // The delivery-delay id at ordinal 4 is read as Int32, while the one at
                        // ordinal 16 is read as Int16. Each read has to match how its column is
                        // stored.
                        if (!dr.IsDBNull(4))
                            sousCategorie.IdDelaiLivraisonAvecQte = dr.GetInt32(4);
                        // Flags are stored as small integers. Convert.ToBoolean turns 0 into false
                        // and any other value into true, so a stored 2 also gives true.
                        sousCategorie.AutoriserBackorder = Convert.ToBoolean(dr.GetInt16(5));
                        sousCategorie.AfficherQuantite = Convert.ToBoolean(dr.GetInt16(6));
                        sousCategorie.AfficherPageAccueil = Convert.ToBoolean(dr.GetInt16(7));
                        // Ordinals 8 to 15 are the optional SEO texts, French and English, for the
                        // subcategory page and then for product pages. Each one is copied only
                        // when it is not NULL.
                        if (!dr.IsDBNull(8))
                            sousCategorie.SEOTitleFr = dr.GetString(8);
                        if (!dr.IsDBNull(9))
                            sousCategorie.SEOTitleAn = dr.GetString(9);
                        if (!dr.IsDBNull(10))
                            sousCategorie.SEODescriptionFr = dr.GetString(10);
                        if (!dr.IsDBNull(11))
                            sousCategorie.SEODescriptionAn = dr.GetString(11);
                        if (!dr.IsDBNull(12))
                            sousCategorie.SEOTitleFrProduit = dr.GetString(12);
                        if (!dr.IsDBNull(13))
                            sousCategorie.SEOTitleAnProduit = dr.GetString(13);
                        if (!dr.IsDBNull(14))
                            sousCategorie.SEODescriptionFrProduit = dr.GetString(14);
                        if (!dr.IsDBNull(15))
                            sousCategorie.SEODescriptionAnProduit = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            sousCategorie.IdDelaiLivraisonSansQte = dr.GetInt16(16);
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return sousCategorie;
                }
            }
            /// <summary>
            /// Returns all subcategories of one category with the same per-row mapping as
            /// GetSousCategorie. A change to the column layout has to be made in both methods.
            /// There is no ORDER BY, so the list order is not fixed.
            /// </summary>
            public List<Categories.SousCategorie> GetLstSousCategoriesParCategorie(int idCategorie) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idCategorie;
                    cmd.CommandText = "select * from categories_sous_categories where idcategories = @id;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.SousCategorie> lstSousCategories = new List<Categories.SousCategorie>();
                    while (dr.Read()) {
                        Categories.SousCategorie sousCategorie = new Categories.SousCategorie();
                        sousCategorie.IdSousCategories = dr.GetInt32(0);
                        sousCategorie.IdCategories = dr.GetInt32(1);
                        sousCategorie.DescriptionFr = dr.GetString(2);
                        sousCategorie.DescriptionAn = dr.GetString(3);
                        if (!dr.IsDBNull(4))
                            sousCategorie.IdDelaiLivraisonAvecQte = dr.GetInt32(4);
                        sousCategorie.AutoriserBackorder = Convert.ToBoolean(dr.GetInt16(5));
                        sousCategorie.AfficherQuantite = Convert.ToBoolean(dr.GetInt16(6));
                        sousCategorie.AfficherPageAccueil = Convert.ToBoolean(dr.GetInt16(7));
                        if (!dr.IsDBNull(8))
                            sousCategorie.SEOTitleFr = dr.GetString(8);
                        if (!dr.IsDBNull(9))
                            sousCategorie.SEOTitleAn = dr.GetString(9);
                        if (!dr.IsDBNull(10))
                            sousCategorie.SEODescriptionFr = dr.GetString(10);
                        if (!dr.IsDBNull(11))
                            sousCategorie.SEODescriptionAn = dr.GetString(11);
                        if (!dr.IsDBNull(12))
                            sousCategorie.SEOTitleFrProduit = dr.GetString(12);
                        if (!dr.IsDBNull(13))
                            sousCategorie.SEOTitleAnProduit = dr.GetString(13);
                        if (!dr.IsDBNull(14))
                            sousCategorie.SEODescriptionFrProduit = dr.GetString(14);
                        if (!dr.IsDBNull(15))
                            sousCategorie.SEODescriptionAnProduit = dr.GetString(15);
                        if (!dr.IsDBNull(16))
                            sousCategorie.IdDelaiLivraisonSansQte = dr.GetInt16(16);

                        // The object is added only after all its fields are set, so the list never
                        // holds a partly built subcategory.
                        lstSousCategories.Add(sousCategorie);
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstSousCategories;
                }
            }

            /// <summary>
            /// Returns the sold-quantity control rule for one category and supplier pair, or null
            /// when the pair has none. Only the first matching row is used.
            /// </summary>
            public Categories.ControleQteVendueFournisseur GetControleQteVendue(int idCat, int idFourn){
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    cmd.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idFourn;
                    cmd.CommandText = "select * from categories_controle_quantite_vendue where idcategories = @idCat and idfournisseur = @idFourn;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Categories.ControleQteVendueFournisseur ctrlQtyVendue = null;
                    if (dr.Read()) {

                       // The small integer at ordinal 2 is cast straight to ControleDeLaQuantite.
                       // A C# enum cast does not check the value, so a number with no named member
                       // still produces a value instead of throwing.
                       ctrlQtyVendue = new Categories.ControleQteVendueFournisseur(dr.GetInt32(0), dr.GetInt32(1), (Entites.Produit.ControleDeLaQuantite)(dr.GetInt16(2))); 
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return ctrlQtyVendue;
                }
            }
            /// <summary>
            /// Lists the sold-quantity controls of one category with each supplier's name, sorted
            /// by name. The join drops controls whose supplier is missing, and the name is read at
            /// ordinal 3, which assumes the control table has exactly three columns.
            /// </summary>
            public List<Categories.ControleQteVendueFournisseur> GetLstControleQteVendue(int idCat) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    cmd.CommandText = "select c.*, f.nom from categories_controle_quantite_vendue as c join fournisseur_s as f on f.idfournisseur = c.idfournisseur where c.idcategories = @idCat order by f.nom;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Categories.ControleQteVendueFournisseur> lstControleQteCat = new List<Categories.ControleQteVendueFournisseur>();
                    while (dr.Read()) {
                        Categories.ControleQteVendueFournisseur ctrlQtyVendue = new Categories.ControleQteVendueFournisseur(dr.GetInt32(0), dr.GetInt32(1), (Entites.Produit.ControleDeLaQuantite)(dr.GetInt16(2)));
                        // NomFournisseur is set after construction because the constructor takes
                        // only the three table columns.
                        ctrlQtyVendue.NomFournisseur = dr.GetString(3);
                        lstControleQteCat.Add(ctrlQtyVendue);
                    }
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return lstControleQteCat;
                }
            }
        }
        public partial class UniteVente {
            /// <summary>
            /// Parameterless constructor, so callers can create an instance and then call its query
            /// methods.
            /// </summary>
            public UniteVente() {
            }
            /// <summary>
            /// Loads every sale unit from the chosen server. All eight columns are read without
            /// null checks, so a NULL in any of them makes the read throw. Column 5 is a double and
            /// column 7 is cast to TypeUniteMesure without a range check.
            /// </summary>
            public List<Mesure> GetLstUniteVente(string database = null, string address = null, bool pooling = true) {
                using (Connexion connexion = new Connexion(database, address, pooling)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.CommandText = "select * from unite_vente;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    List<Mesure> Mesures = new List<Mesure>();
                    while (dr.Read())
                        Mesures.Add(new Mesure(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDouble(5), dr.GetBoolean(6), (Mesure.TypeUniteMesure)(dr.GetInt16(7))));
                    // This method binds no parameters, so unlike the others it does not call
                    // Parameters.Clear.
                    connexion.MySqlCommande.Connection.Close();
                    return Mesures;
                }
            }
            /// <summary>
            /// Loads one sale unit by id. Besides database, address and pooling, this overload
            /// passes port, user and pwd to Connexion; the defaults are 0 and null, and what they
            /// select is decided inside Connexion. It returns null when no unit has that id.
            /// </summary>
            public Mesure GetMesureParId(int id, string database = null, string address = null, bool pooling = true, int port = 0, string user = null, string pwd = null) {
                using (Connexion connexion = new Connexion(database, address, pooling, port, user, pwd)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = id;
                    cmd.CommandText = "SELECT * FROM unite_vente WHERE Id=@id";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Mesure Mesure = null;
                    if (dr.Read())
                        Mesure = new Mesure(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDouble(5), dr.GetBoolean(6), (Mesure.TypeUniteMesure)(dr.GetInt16(7)));
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return Mesure;
                }
            }
            /// <summary>
            /// Goes from a stock row to its product and then to the product's unit through
            /// produit.unitemesureproduit. Because all three joins are inner joins, it returns null
            /// when the stock row, its product or the referenced unit is missing.
            /// </summary>
            public Mesure GetMesureParIdStock(int idStock, string database = null, string address = null) {
                using (Connexion connexion = new Connexion(database, address)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;
                    // um.* limits the result to unite_vente's columns, so the shared eight-ordinal
                    // Mesure mapping applies unchanged.
                    cmd.CommandText = "SELECT um.* FROM stock as stck join produit as p on p.id = stck.idproduit join unite_vente as um on um.id = p.unitemesureproduit WHERE stck.id=@id;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Mesure Mesure = null;
                    if (dr.Read())
                        Mesure = new Mesure(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDouble(5), dr.GetBoolean(6), (Mesure.TypeUniteMesure)(dr.GetInt16(7)));
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return Mesure;
                }
            }
            /// <summary>
            /// Looks up a unit by its French or its English code. If the value matches different
            /// rows, for example the French code of one unit and the English code of another, only
            /// the first row returned is used. With no ORDER BY, which row comes first is not
            /// fixed.
            /// </summary>
            public Mesure GetMesure(string code, string database = null, string address = null) {
                using (Connexion connexion = new Connexion(database, address)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    // A single @code parameter is used in both comparisons, so one bound value
                    // serves both columns.
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    cmd.CommandText = "SELECT * FROM unite_vente WHERE Codefr = @code or codean = @code;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Mesure Mesure = null;
                    if (dr.Read())
                        Mesure = new Mesure(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDouble(5), dr.GetBoolean(6), (Mesure.TypeUniteMesure)(dr.GetInt16(7)));
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return Mesure;
                }
            }
            /// <summary>
            /// Widens GetMesure to match the value against both codes and both descriptions, and it
            /// always uses the Connexion(true) connection. For example, a value equal to one unit's
            /// code and another unit's description matches two rows, and only the first read
            /// becomes the result.
            /// </summary>
            public Mesure GetMesureParCodeOuDescrip(string code) {
                using (Connexion connexion = new Connexion(true)) {
                    MySqlCommand cmd = connexion.MySqlCommande;
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    cmd.CommandText = "SELECT * FROM unite_vente WHERE Codefr = @code or codean = @code or descriptionan = @code or descriptionfr = @code;";
                    cmd.Connection.Open();
                    MySqlDataReader dr = cmd.ExecuteReader();
                    Mesure Mesure = null;
                    if (dr.Read())
                        Mesure = new Mesure(dr.GetInt32(0), dr.GetString(1), dr.GetString(2), dr.GetString(3), dr.GetString(4), dr.GetDouble(5), dr.GetBoolean(6), (Mesure.TypeUniteMesure)(dr.GetInt16(7)));
                    // Close runs before the using block ends, and the connection is then released
                    // again when the Connexion is disposed.
                    connexion.MySqlCommande.Connection.Close();
                    connexion.MySqlCommande.Parameters.Clear();
                    return Mesure;
                }
            }
        }
    }
}
