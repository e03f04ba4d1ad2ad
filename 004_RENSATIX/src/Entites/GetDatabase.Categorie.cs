/*
 * Loads product categories from the MySQL categories table into Categories objects: as a full
 * list, as lighter lists for display or search, or as one record found by category id, product id
 * or code. Every method opens its own Connexion inside a using block and takes the MySqlCommand
 * that object exposes. It then sets the SQL text and any parameter, opens the connection, reads
 * rows with a MySqlDataReader and closes the connection before returning. The full-record readers
 * map columns by ordinal, so they rely on the column order of categories matching the indices
 * used. Nullable columns are checked with IsDBNull and otherwise left unassigned. The
 * single-record methods return null when no row matches.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        /// <summary>
        /// CLASSE CATEGORIE
        /// </summary>
        public partial class Categorie
        {
            //CONSTRUCTEUR
            public Categorie()
            {
            }
            
            /// <summary>
            /// Recupere la liste des categories
            /// </summary>
            /// <returns>Liste des Categorie</returns>
            public List<Categories> GetLstCategorie(string database = null,
                                       string address = null,
                                       bool pooling = true)
            {
                // Builds the full Categories record for every row of the table. The database,
                // address and pooling arguments are passed straight to Connexion, so with all
                // defaults it receives null, null and true. The using block disposes the Connexion
                // even if reading throws.
                using (var conn = new Connexion(database, address, pooling))
                {
                    // The command comes from the connection object rather than being created here,
                    // so CommandText and any parameters are set on that object's command.
                    MySqlCommand cmd = conn.MySqlCommande;
                    // select * returns the columns in table order. The ordinals read below, from 0
                    // to 40, only line up while the table keeps that order; adding or moving a
                    // column shifts every later index.
                    cmd.CommandText = "select * from categories;";

                    // The connection has to be opened before ExecuteReader, which cannot run on a
                    // closed connection.
                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    // Stays empty, not null, when the table has no rows.
                    List<Categories> _lstCategories = new List<Categories>();
                    while (rdr.Read())
                    {
                        // Id and code go through the constructor, and the columns up to 13 are set
                        // in the initializer. Small integer columns are read with GetInt16 and
                        // cast to enum types, so a stored value with no matching member still
                        // becomes that numeric enum value. Convert.ToBoolean turns 0 into false
                        // and any other value, such as 1 or 2, into true.
                        Categories cat = new Categories(rdr.GetInt32(0), rdr.GetString(1))
                        {
                            ModeDeReservation = (Categories.ModeReservation)rdr.GetInt16(2),
                            AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)rdr.GetInt16(3),
                            RetourEnInv = (Categories.Retour)rdr.GetInt16(4),
                            InclureDansRapportVente = Convert.ToBoolean(rdr.GetInt16(5)),
                            AffNbreBoiteLivraison = Convert.ToBoolean(rdr.GetInt16(6)),
                            CalculQuantite = (Categories.CalculDeLaQuantite)rdr.GetInt16(7),
                            ProfitMinimum = rdr.GetDecimal(8),
                            CalculProfit = rdr.GetDecimal(9),
                            CategorieAcomba = rdr.GetString(10),
                            DescriptionFr = rdr.GetString(11),
                            DescriptionAn = rdr.GetString(12),
                            EnLigne = Convert.ToBoolean(rdr.GetInt16(13))
                        };
                        // Only the columns guarded by IsDBNull may hold NULL; on NULL the property
                        // keeps whatever the new Categories object already holds. The unguarded
                        // columns must be non-NULL, because typed getters such as GetInt32 and
                        // GetString do not return null.
                        if (!rdr.IsDBNull(14))
                            cat.EIdDelaiLivraisonAvecQteEnMain = rdr.GetInt32(14);
                        cat.EAutoriserBackorder = Convert.ToBoolean(rdr.GetInt16(15));
                        cat.EAfficherQuantite = Convert.ToBoolean(rdr.GetInt16(16));
                        if (!rdr.IsDBNull(17))
                            cat.ESEOTitleFrancais = rdr.GetString(17);
                        if (!rdr.IsDBNull(18))
                            cat.ESEOTitleAnglais = rdr.GetString(18);
                        if (!rdr.IsDBNull(19))
                            cat.ESEODescriptionFrancais = rdr.GetString(19);
                        if (!rdr.IsDBNull(20))
                            cat.ESEODescriptionAnglais = rdr.GetString(20);
                        if (!rdr.IsDBNull(21))
                            cat.ESEOTitleFrancaisProduit = rdr.GetString(21);
                        if (!rdr.IsDBNull(22))
                            cat.ESEOTitleAnglaisProduit = rdr.GetString(22);
                        if (!rdr.IsDBNull(23))
                            cat.ESEODescriptionFrancaisProduit = rdr.GetString(23);
                        if (!rdr.IsDBNull(24))
                            cat.ESEODescriptionAnglaisProduit = rdr.GetString(24);
                        // The sales and purchase account ids are read as required integers. The
                        // display and search queries join these same two columns to comptes_gl.
                        cat.IdCompteGLVente = rdr.GetInt32(25);
                        cat.IdCompteGLAchat = rdr.GetInt32(26);
                        cat.EShowOnHomePage = Convert.ToBoolean(rdr.GetInt16(27));
                        // Uses the same cast rule as the initializer: a stored 2 becomes
                        // (Categories.Visibilite)2 whether or not a member has that value.
                        cat.VisibiliteCategorie = (Categories.Visibilite)rdr.GetInt16(28);
                        if (!rdr.IsDBNull(29))
                            cat.EIdDelaiLivraisonSansQteEnMain = rdr.GetInt32(29);
                        cat.EAfficherSpecificationsProduit = Convert.ToBoolean(rdr.GetInt16(30));
                        cat.RapportDrataRaActif = Convert.ToBoolean(rdr.GetInt16(31));
                        // Ordinal 32 is not mapped; the read after column 31 is column 33.
                        cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(rdr.GetInt16(33));
                        cat.CategoriePourStoreToile = Convert.ToBoolean(rdr.GetInt16(34));
                        cat.TypeDeLot = (Categories.TypeLot)rdr.GetInt16(35);
                        cat.ENePasInclureQteEnCommande = Convert.ToBoolean(rdr.GetInt16(36));
                        cat.ENePasUnpublished = Convert.ToBoolean(rdr.GetInt16(37));
                        if (!rdr.IsDBNull(38))
                            cat.ShopifyTemplate = rdr.GetString(38);
                        // Ordinal 39 is likewise not mapped. Column 40 is the last one read, so
                        // the result must have at least 41 columns, or IsDBNull(40) fails.
                        if (!rdr.IsDBNull(40))
                            cat.ChampExclureMAJRegroupement = rdr.GetString(40);
                        _lstCategories.Add(cat);
                    }
                    // The connection is closed explicitly once the reader is exhausted, and the
                    // using block then disposes the Connexion on return.
                    cmd.Connection.Close();
                    return _lstCategories;
                }
            }

            /// <summary>
            /// Recupere la liste des categories
            /// </summary>
            /// <returns>Liste des Categorie</returns>
            public  List<Categories> GetLstCategoriePourAff()
            {
                // Calls the Connexion(bool) overload, so unlike GetLstCategorie the caller cannot
                // choose a database or address here.
                using (var conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The left joins keep categories whose sales or purchase account id has no
                    // comptes_gl row. ifnull turns those missing descriptions into empty strings,
                    // so GetString at ordinals 4 and 5 never meets NULL. Rows are sorted by code
                    // as text, so for example code 10 comes before 9.
                    cmd.CommandText = "select c.idcategories, c.code, c.descriptionfr, c.descriptionan, ifnull(v.description, " +
                        "''), ifnull(a.description, ''), c.en_ligne " +
                        "from categories as c " +
                        "left join comptes_gl as v on v.idcomptes_gl = c.idcompte_gl_vente " +
                        "left join comptes_gl as a on a.idcomptes_gl = c.idcompte_gl_achat " +
                        "order by c.code;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<Categories> _lstCategories = new List<Categories>();
                    while (rdr.Read())
                    {
                        // Passes the seven selected columns in query order: idcategories, code,
                        // descriptionfr, descriptionan, the two account descriptions, and en_ligne
                        // converted to bool. No other property is filled.
                        _lstCategories.Add(new Categories(rdr.GetInt32(0), rdr.GetString(1), rdr.GetString(2),
                            rdr.GetString(3), rdr.GetString(4), rdr.GetString(5), Convert.ToBoolean(rdr.GetInt16(6))));
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstCategories;
                }
            }


            /// <summary>
            /// Returns a lighter record for search lists, with only the columns selected below
            /// filled in. The anglais flag decides which description is copied into
            /// DescriptionMobile.
            /// </summary>
            public List<Categories> GetLstCategoriePourRecherche(bool anglais, string database = null, string address = null)
            {
                // Unlike GetLstCategorie, no pooling argument is passed here.
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The sort puts codes not starting with a letter first, because REGEXP gives 0
                    // for them and 1 for letter-led codes. Within each group the order is by
                    // length, then by numeric value, then by text. For example, codes 10, 9, A2
                    // and B come back as 9, 10, B, A2: 9 sorts before 10 because it is shorter,
                    // and B before A2 for the same reason.
                    cmd.CommandText = "select c.idcategories, c.code, c.descriptionfr, c.descriptionan, c.mode_reservation, c.aucune_incidence, c.en_ligne, " +
                        "ifnull(v.description, ''), ifnull(a.description, '') " +
                        "from categories as c " +
                        "left join comptes_gl as v on v.idcomptes_gl = c.idcompte_gl_vente " +
                        "left join comptes_gl as a on a.idcomptes_gl = c.idcompte_gl_achat " +
                        "order by c.code REGEXP '^[a-zA-Z]', LENGTH(c.code), CAST(c.code AS UNSIGNED), c.code;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    List<Categories> _lstCategories = new List<Categories>();
                    while (rdr.Read())
                    {
                        // Columns 7 and 8 are the ifnull-wrapped account descriptions, so they are
                        // never NULL. When anglais is true, DescriptionMobile copies column 3
                        // (descriptionan); otherwise it copies column 2 (descriptionfr).
                        Categories cat = new Categories(rdr.GetInt32(0), rdr.GetString(1))
                        {
                            DescriptionFr = rdr.GetString(2),
                            DescriptionAn = rdr.GetString(3),
                            ModeDeReservation = (Categories.ModeReservation)rdr.GetInt16(4),
                            AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)rdr.GetInt16(5),
                            EnLigne = Convert.ToBoolean(rdr.GetInt16(6)),
                            CompteGLVente = rdr.GetString(7),
                            CompteGLAchat = rdr.GetString(8),
                            DescriptionMobile = anglais ? rdr.GetString(3) : rdr.GetString(2)
                        };

                        _lstCategories.Add(cat);
                    }
                    // Closing and clearing happen after the loop, once every row has been copied
                    // into the list.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return _lstCategories;
                }
            }

            /// <summary>
            /// Recupere la categorie par Id
            /// </summary>
            /// <param name="idCat">Id de la categorie</param>
            /// <returns>La Categorie</returns>
            public Categories GetCategorieParId(int idCat,
                                       string database = null,
                                       string address = null,
                                       bool pooling = true,
                                       int port = 0,
                                       string user = null,
                                       string pwd = null)
            {
                // Forwards every connection setting, including port, user and pwd, to Connexion.
                // With the defaults these arrive as 0 and null.
                using (var conn = new Connexion(database, address, pooling, port, user, pwd))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The id is bound as an Int32 parameter instead of being placed in the SQL
                    // text. Setting it before CommandText is fine, because both are in place
                    // before ExecuteReader runs.
                    cmd.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCat;
                    cmd.CommandText = "select * from categories where idcategories = @idCat;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    // Stays null when no row has this id, and that null is what the caller
                    // receives.
                    Categories cat = null;
                    // Uses if rather than while, so only the first returned row is mapped.
                    if (rdr.Read())
                    {
                        // Uses the same ordinal mapping as GetLstCategorie, including the skipped
                        // ordinals 32 and 39. Any change to the table's columns has to be made in
                        // all four copies of this mapping in this class.
                        cat = new Categories(rdr.GetInt32(0), rdr.GetString(1))
                        {
                            ModeDeReservation = (Categories.ModeReservation)rdr.GetInt16(2),
                            AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)rdr.GetInt16(3),
                            RetourEnInv = (Categories.Retour)rdr.GetInt16(4),
                            InclureDansRapportVente = Convert.ToBoolean(rdr.GetInt16(5)),
                            AffNbreBoiteLivraison = Convert.ToBoolean(rdr.GetInt16(6)),
                            CalculQuantite = (Categories.CalculDeLaQuantite)rdr.GetInt16(7),
                            ProfitMinimum = rdr.GetDecimal(8),
                            CalculProfit = rdr.GetDecimal(9),
                            CategorieAcomba = rdr.GetString(10),
                            DescriptionFr = rdr.GetString(11),
                            DescriptionAn = rdr.GetString(12),
                            EnLigne = Convert.ToBoolean(rdr.GetInt16(13))
                        };
                        if (!rdr.IsDBNull(14))
                            cat.EIdDelaiLivraisonAvecQteEnMain = rdr.GetInt32(14);
                        cat.EAutoriserBackorder = Convert.ToBoolean(rdr.GetInt16(15));
                        cat.EAfficherQuantite = Convert.ToBoolean(rdr.GetInt16(16));
                        if (!rdr.IsDBNull(17))
                            cat.ESEOTitleFrancais = rdr.GetString(17);
                        if (!rdr.IsDBNull(18))
                            cat.ESEOTitleAnglais = rdr.GetString(18);
                        if (!rdr.IsDBNull(19))
                            cat.ESEODescriptionFrancais = rdr.GetString(19);
                        if (!rdr.IsDBNull(20))
                            cat.ESEODescriptionAnglais = rdr.GetString(20);
                        if (!rdr.IsDBNull(21))
                            cat.ESEOTitleFrancaisProduit = rdr.GetString(21);
                        if (!rdr.IsDBNull(22))
                            cat.ESEOTitleAnglaisProduit = rdr.GetString(22);
                        if (!rdr.IsDBNull(23))
                            cat.ESEODescriptionFrancaisProduit = rdr.GetString(23);
                        if (!rdr.IsDBNull(24))
                            cat.ESEODescriptionAnglaisProduit = rdr.GetString(24);
                        cat.IdCompteGLVente = rdr.GetInt32(25);
                        cat.IdCompteGLAchat = rdr.GetInt32(26);
                        cat.EShowOnHomePage = Convert.ToBoolean(rdr.GetInt16(27));
                        cat.VisibiliteCategorie = (Categories.Visibilite)rdr.GetInt16(28);
                        if (!rdr.IsDBNull(29))
                            cat.EIdDelaiLivraisonSansQteEnMain = rdr.GetInt32(29);
                        cat.EAfficherSpecificationsProduit = Convert.ToBoolean(rdr.GetInt16(30));
                        cat.RapportDrataRaActif = Convert.ToBoolean(rdr.GetInt16(31));
                        cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(rdr.GetInt16(33));
                        cat.CategoriePourStoreToile = Convert.ToBoolean(rdr.GetInt16(34));
                        cat.TypeDeLot = (Categories.TypeLot)rdr.GetInt16(35);
                        cat.ENePasInclureQteEnCommande = Convert.ToBoolean(rdr.GetInt16(36));
                        cat.ENePasUnpublished = Convert.ToBoolean(rdr.GetInt16(37));
                        if (!rdr.IsDBNull(38))
                            cat.ShopifyTemplate = rdr.GetString(38);
                        if (!rdr.IsDBNull(40))
                            cat.ChampExclureMAJRegroupement = rdr.GetString(40);
                    }
                    cmd.Connection.Close();
                    // Removes @idCat from the command once the reader is done with it.
                    cmd.Parameters.Clear();
                    return cat;
                }
            }

            /// <summary>
            /// Finds the category that a product belongs to by joining produit to categories on
            /// categorieproduit.
            /// </summary>
            public Categories GetCategorieParIdProduit(int idProduit,
                                       string database = null,
                                       string address = null)
            {
                using (var conn = new Connexion(database, address))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // The inner join selects only c.*, so the columns come back in categories
                    // table order and the same ordinal mapping applies. A missing product, or one
                    // whose categorieproduit matches no category, yields no row, and the method
                    // returns null.
                    cmd.CommandText = "select c.* from produit as p join categories as " +
                        "c on c.idcategories = p.categorieproduit where p.id = @idProd;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Categories cat = null;
                    if (rdr.Read())
                    {
                        cat = new Categories(rdr.GetInt32(0), rdr.GetString(1))
                        {
                            ModeDeReservation = (Categories.ModeReservation)rdr.GetInt16(2),
                            AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)rdr.GetInt16(3),
                            RetourEnInv = (Categories.Retour)rdr.GetInt16(4),
                            InclureDansRapportVente = Convert.ToBoolean(rdr.GetInt16(5)),
                            AffNbreBoiteLivraison = Convert.ToBoolean(rdr.GetInt16(6)),
                            CalculQuantite = (Categories.CalculDeLaQuantite)rdr.GetInt16(7),
                            ProfitMinimum = rdr.GetDecimal(8),
                            CalculProfit = rdr.GetDecimal(9),
                            CategorieAcomba = rdr.GetString(10),
                            DescriptionFr = rdr.GetString(11),
                            DescriptionAn = rdr.GetString(12),
                            EnLigne = Convert.ToBoolean(rdr.GetInt16(13))
                        };
                        if (!rdr.IsDBNull(14))
                            cat.EIdDelaiLivraisonAvecQteEnMain = rdr.GetInt32(14);
                        cat.EAutoriserBackorder = Convert.ToBoolean(rdr.GetInt16(15));
                        cat.EAfficherQuantite = Convert.ToBoolean(rdr.GetInt16(16));
                        if (!rdr.IsDBNull(17))
                            cat.ESEOTitleFrancais = rdr.GetString(17);
                        if (!rdr.IsDBNull(18))
                            cat.ESEOTitleAnglais = rdr.GetString(18);
                        if (!rdr.IsDBNull(19))
                            cat.ESEODescriptionFrancais = rdr.GetString(19);
                        if (!rdr.IsDBNull(20))
                            cat.ESEODescriptionAnglais = rdr.GetString(20);
                        if (!rdr.IsDBNull(21))
                            cat.ESEOTitleFrancaisProduit = rdr.GetString(21);
                        if (!rdr.IsDBNull(22))
                            cat.ESEOTitleAnglaisProduit = rdr.GetString(22);
                        if (!rdr.IsDBNull(23))
                            cat.ESEODescriptionFrancaisProduit = rdr.GetString(23);
                        if (!rdr.IsDBNull(24))
                            cat.ESEODescriptionAnglaisProduit = rdr.GetString(24);
                        cat.IdCompteGLVente = rdr.GetInt32(25);
                        cat.IdCompteGLAchat = rdr.GetInt32(26);
                        cat.EShowOnHomePage = Convert.ToBoolean(rdr.GetInt16(27));
                        cat.VisibiliteCategorie = (Categories.Visibilite)rdr.GetInt16(28);
                        if (!rdr.IsDBNull(29))
                            cat.EIdDelaiLivraisonSansQteEnMain = rdr.GetInt32(29);
                        cat.EAfficherSpecificationsProduit = Convert.ToBoolean(rdr.GetInt16(30));
                        cat.RapportDrataRaActif = Convert.ToBoolean(rdr.GetInt16(31));
                        cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(rdr.GetInt16(33));
                        cat.CategoriePourStoreToile = Convert.ToBoolean(rdr.GetInt16(34));
                        cat.TypeDeLot = (Categories.TypeLot)rdr.GetInt16(35);
                        cat.ENePasInclureQteEnCommande = Convert.ToBoolean(rdr.GetInt16(36));
                        cat.ENePasUnpublished = Convert.ToBoolean(rdr.GetInt16(37));
                        if (!rdr.IsDBNull(38))
                            cat.ShopifyTemplate = rdr.GetString(38);
                        if (!rdr.IsDBNull(40))
                            cat.ChampExclureMAJRegroupement = rdr.GetString(40);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Returns null when the join produced no row.
                    return cat;
                }
            }



            /// <summary>
            /// Recupere la categorie par Code
            /// </summary>
            /// <param name="code">Code de la categorie</param>
            /// <returns>La Categorie</returns>
            public Categories GetCategorieParCode(string code)
            {
                // Like GetLstCategoriePourAff, this uses Connexion(true), so the caller cannot
                // choose a database or address.
                using (var conn = new Connexion(true))
                {
                    MySqlCommand cmd = conn.MySqlCommande;
                    // The code is bound as a string parameter and compared with = in SQL. The
                    // match therefore follows the column's collation rules rather than C# string
                    // equality.
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;
                    cmd.CommandText = "select * from categories where code = @code;";

                    cmd.Connection.Open();
                    MySqlDataReader rdr = cmd.ExecuteReader();
                    Categories cat = null;
                    // If several categories share this code, only the first row the server returns
                    // is mapped.
                    if (rdr.Read())
                    {
                        cat = new Categories(rdr.GetInt32(0), rdr.GetString(1))
                        {
                            ModeDeReservation = (Categories.ModeReservation)rdr.GetInt16(2),
                            AucuneIncidenceEnInv = (Categories.AucuneIncidenceInv)rdr.GetInt16(3),
                            RetourEnInv = (Categories.Retour)rdr.GetInt16(4),
                            InclureDansRapportVente = Convert.ToBoolean(rdr.GetInt16(5)),
                            AffNbreBoiteLivraison = Convert.ToBoolean(rdr.GetInt16(6)),
                            CalculQuantite = (Categories.CalculDeLaQuantite)rdr.GetInt16(7),
                            ProfitMinimum = rdr.GetDecimal(8),
                            CalculProfit = rdr.GetDecimal(9),
                            CategorieAcomba = rdr.GetString(10),
                            DescriptionFr = rdr.GetString(11),
                            DescriptionAn = rdr.GetString(12),
                            EnLigne = Convert.ToBoolean(rdr.GetInt16(13))
                        };
                        if (!rdr.IsDBNull(14))
                            cat.EIdDelaiLivraisonAvecQteEnMain = rdr.GetInt32(14);
                        cat.EAutoriserBackorder = Convert.ToBoolean(rdr.GetInt16(15));
                        cat.EAfficherQuantite = Convert.ToBoolean(rdr.GetInt16(16));
                        if (!rdr.IsDBNull(17))
                            cat.ESEOTitleFrancais = rdr.GetString(17);
                        if (!rdr.IsDBNull(18))
                            cat.ESEOTitleAnglais = rdr.GetString(18);
                        if (!rdr.IsDBNull(19))
                            cat.ESEODescriptionFrancais = rdr.GetString(19);
                        if (!rdr.IsDBNull(20))
                            cat.ESEODescriptionAnglais = rdr.GetString(20);
                        if (!rdr.IsDBNull(21))
                            cat.ESEOTitleFrancaisProduit = rdr.GetString(21);
                        if (!rdr.IsDBNull(22))
                            cat.ESEOTitleAnglaisProduit = rdr.GetString(22);
                        if (!rdr.IsDBNull(23))
                            cat.ESEODescriptionFrancaisProduit = rdr.GetString(23);
                        if (!rdr.IsDBNull(24))
                            cat.ESEODescriptionAnglaisProduit = rdr.GetString(24);
                        cat.IdCompteGLVente = rdr.GetInt32(25);
                        cat.IdCompteGLAchat = rdr.GetInt32(26);
                        cat.EShowOnHomePage = Convert.ToBoolean(rdr.GetInt16(27));
                        cat.VisibiliteCategorie = (Categories.Visibilite)rdr.GetInt16(28);
                        if (!rdr.IsDBNull(29))
                            cat.EIdDelaiLivraisonSansQteEnMain = rdr.GetInt32(29);
                        cat.EAfficherSpecificationsProduit = Convert.ToBoolean(rdr.GetInt16(30));
                        cat.RapportDrataRaActif = Convert.ToBoolean(rdr.GetInt16(31));
                        cat.SynchroniserMiseAJourRegroupement = Convert.ToBoolean(rdr.GetInt16(33));
                        cat.CategoriePourStoreToile = Convert.ToBoolean(rdr.GetInt16(34));
                        cat.TypeDeLot = (Categories.TypeLot)rdr.GetInt16(35);
                        cat.ENePasInclureQteEnCommande = Convert.ToBoolean(rdr.GetInt16(36));
                        cat.ENePasUnpublished = Convert.ToBoolean(rdr.GetInt16(37));
                        if (!rdr.IsDBNull(38))
                            cat.ShopifyTemplate = rdr.GetString(38);
                        if (!rdr.IsDBNull(40))
                            cat.ChampExclureMAJRegroupement = rdr.GetString(40);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    // Null when no category has this code.
                    return cat;
                }
            }
        }
    }
}
