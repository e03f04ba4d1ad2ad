/*
 * Reads MySQL rows into entity objects: sub-categories, sold-quantity controls per supplier,
 * profit margins, default manufacturing processes, images, entity types and client price
 * agreements. Each method works on a MySqlCommand handed in by the caller, so the connection and
 * any transaction tied to it belong to the caller and are shared across calls. The usual sequence
 * is to add parameters, set CommandText, execute, map each row by column position, dispose the
 * reader, then clear the parameters so the next method can add its own names. Because columns are
 * read by ordinal, each table's column order must match the indexes used here.
 */
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using MySqlCommand = MySqlConnector.MySqlCommand;
using MySqlConnection = MySqlConnector.MySqlConnection;
using MySqlDataReader = MySqlConnector.MySqlDataReader;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        #region Classes

        #region Categorie

        public partial class Categorie
        {
            #region Sous-catégorie

            /// <summary>
            /// Returns every sub-category row whose idcategories equals idCategorie, in whatever
            /// order the server returns them since the query has no ORDER BY. An unknown id gives
            /// an empty list, not null.
            /// </summary>
            public List<Categories.SousCategorie> GetLstSousCategoriesParCategorie(MySqlCommand commande, int idCategorie)
            {
                // @id is added without clearing first, so this relies on the command arriving with
                // no leftover parameters, which the Clear at the end of the other methods
                // provides.
                commande.Parameters.Add("@id", DbType.Int32).Value = idCategorie;
                commande.CommandText = "select * from categories_sous_categories where idcategories = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.SousCategorie> lstSousCategories = new List<Categories.SousCategorie>();

                while (dr.Read())
                {
                    Categories.SousCategorie sousCat = new Categories.SousCategorie();

                    // Columns 0 to 3 (both ids and both descriptions) are read without NULL
                    // checks, so a NULL in any of them makes the typed getter throw.
                    sousCat.IdSousCategories = dr.GetInt32(0);
                    sousCat.IdCategories = dr.GetInt32(1);
                    sousCat.DescriptionFr = dr.GetString(2);
                    sousCat.DescriptionAn = dr.GetString(3);
                    // Nullable columns are tested with IsDBNull first; when NULL, the property
                    // keeps whatever value the new SousCategorie already had.
                    if (!dr.IsDBNull(4)) sousCat.IdDelaiLivraisonAvecQte = dr.GetInt32(4);
                    // The three flags are stored as small integers; Convert.ToBoolean turns any
                    // non-zero value into true, so 0 gives false while 1 and 2 both give true.
                    sousCat.AutoriserBackorder = Convert.ToBoolean(dr.GetInt16(5));
                    sousCat.AfficherQuantite = Convert.ToBoolean(dr.GetInt16(6));
                    sousCat.AfficherPageAccueil = Convert.ToBoolean(dr.GetInt16(7));
                    // Columns 8 to 15 are optional SEO texts: four plain ones and four with the
                    // Produit suffix, each as a Fr/An pair.
                    if (!dr.IsDBNull(8)) sousCat.SEOTitleFr = dr.GetString(8);
                    if (!dr.IsDBNull(9)) sousCat.SEOTitleAn = dr.GetString(9);
                    if (!dr.IsDBNull(10)) sousCat.SEODescriptionFr = dr.GetString(10);
                    if (!dr.IsDBNull(11)) sousCat.SEODescriptionAn = dr.GetString(11);
                    if (!dr.IsDBNull(12)) sousCat.SEOTitleFrProduit = dr.GetString(12);
                    if (!dr.IsDBNull(13)) sousCat.SEOTitleAnProduit = dr.GetString(13);
                    if (!dr.IsDBNull(14)) sousCat.SEODescriptionFrProduit = dr.GetString(14);
                    if (!dr.IsDBNull(15)) sousCat.SEODescriptionAnProduit = dr.GetString(15);
                    if (!dr.IsDBNull(16)) sousCat.IdDelaiLivraisonSansQte = dr.GetInt16(16);

                    lstSousCategories.Add(sousCat);
                }

                // Disposing the reader frees the connection for the next command, and clearing the
                // parameters lets the next method reuse @id and other names.
                dr.Dispose();
                commande.Parameters.Clear();
                return lstSousCategories;
            }
            /// <summary>
            /// Retourne la liste des sous-catégories provenant de toutes les catégories sans cas de rupture.
            /// </summary>
            /// <param name="commande"></param>
            /// <returns></returns>
            public List<Categories.SousCategorie> GetLstSousCategories(MySqlCommand commande)
            {
                // Same row mapping as GetLstSousCategoriesParCategorie but with no filter, so
                // every sub-category of every category comes back; if the table's columns change,
                // both mappings must be kept in step.
                commande.CommandText = "select * from categories_sous_categories;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.SousCategorie> lstSousCategories = new List<Categories.SousCategorie>();

                while (dr.Read())
                {
                    Categories.SousCategorie sousCat = new Categories.SousCategorie();

                    sousCat.IdSousCategories = dr.GetInt32(0);
                    sousCat.IdCategories = dr.GetInt32(1);
                    sousCat.DescriptionFr = dr.GetString(2);
                    sousCat.DescriptionAn = dr.GetString(3);
                    if (!dr.IsDBNull(4)) sousCat.IdDelaiLivraisonAvecQte = dr.GetInt32(4);
                    sousCat.AutoriserBackorder = Convert.ToBoolean(dr.GetInt16(5));
                    sousCat.AfficherQuantite = Convert.ToBoolean(dr.GetInt16(6));
                    sousCat.AfficherPageAccueil = Convert.ToBoolean(dr.GetInt16(7));
                    if (!dr.IsDBNull(8)) sousCat.SEOTitleFr = dr.GetString(8);
                    if (!dr.IsDBNull(9)) sousCat.SEOTitleAn = dr.GetString(9);
                    if (!dr.IsDBNull(10)) sousCat.SEODescriptionFr = dr.GetString(10);
                    if (!dr.IsDBNull(11)) sousCat.SEODescriptionAn = dr.GetString(11);
                    if (!dr.IsDBNull(12)) sousCat.SEOTitleFrProduit = dr.GetString(12);
                    if (!dr.IsDBNull(13)) sousCat.SEOTitleAnProduit = dr.GetString(13);
                    if (!dr.IsDBNull(14)) sousCat.SEODescriptionFrProduit = dr.GetString(14);
                    if (!dr.IsDBNull(15)) sousCat.SEODescriptionAnProduit = dr.GetString(15);
                    if (!dr.IsDBNull(16)) sousCat.IdDelaiLivraisonSansQte = dr.GetInt16(16);

                    lstSousCategories.Add(sousCat);
                }

                dr.Dispose();
                // No parameter was added here, yet the collection is still cleared, leaving the
                // command empty for the next call.
                commande.Parameters.Clear();
                return lstSousCategories;
            }

            #endregion

            #region Gestion des contrôles de quantité vendu par fournisseur

            /// <summary>
            /// Looks up the control rule for one category and supplier pair. Only the first
            /// matching row is used, and null is returned when none exists, so callers must handle
            /// null.
            /// </summary>
            public Categories.ControleQteVendueFournisseur GetControleQteVendue(MySqlCommand commande, int idCat, int idFourn)
            {
                commande.Parameters.Add("@idCat", DbType.Int32).Value = idCat;
                commande.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;
                commande.CommandText = "select * from categories_controle_quantite_vendue where idcategories = @idCat and idfournisseur = @idFourn;";
                MySqlDataReader dr = commande.ExecuteReader();
                Categories.ControleQteVendueFournisseur ctrlQte = null;
                if (dr.Read())
                {
                    // Column 2 is a small integer cast straight to Produit.ControleDeLaQuantite; a
                    // stored number with no matching enum member still yields an enum value rather
                    // than an error.
                    ctrlQte = new Categories.ControleQteVendueFournisseur(dr.GetInt32(0), dr.GetInt32(1), (RENSATIX.Entites.Produit.ControleDeLaQuantite)dr.GetInt16(2));
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return ctrlQte;
            }

            #endregion

            #region Marge de profit et marge de profit plancher

            /// <summary>
            /// Finds the margin row for an exact category, supplier and manufacturer triple. Only
            /// the first row read is used, and null means no row matched.
            /// </summary>
            public Categories.MargeProfit GetMargeProfit(MySqlCommand commande, int idCat, int idFourn, string fabricant)
            {
                // A null manufacturer is bound as an empty string, so a call without a
                // manufacturer matches rows whose fabricant is stored as an empty string.
                if (fabricant == null) fabricant = String.Empty;
                commande.Parameters.Add("@idCat", DbType.Int32).Value = idCat;
                commande.Parameters.Add("@idFourn", DbType.Int32).Value = idFourn;
                commande.Parameters.Add("@fabricant", DbType.String).Value = fabricant;
                commande.CommandText = "select * from categories_marge_profit where idcategorie = @idCat and idfournisseur = @idFourn and fabricant = @fabricant;";
                MySqlDataReader dr = commande.ExecuteReader();
                Categories.MargeProfit margeprofit = null;
                if (dr.Read())
                {
                    // Columns 3 to 6 (margin, floor margin, discount percentage and limit date)
                    // may be NULL. Each stays an empty nullable unless the column holds a value,
                    // so callers can tell an unset value from zero.
                    decimal? margeProfit = new decimal?();
                    if (!dr.IsDBNull(3)) margeProfit = dr.GetDecimal(3);
                    decimal? margeProfitPlancher = new decimal?();
                    if (!dr.IsDBNull(4)) margeProfitPlancher = dr.GetDecimal(4);
                    decimal? pourcentageEscompte = new decimal?();
                    if (!dr.IsDBNull(5)) pourcentageEscompte = dr.GetDecimal(5);
                    DateTime? dateLimite = new DateTime?();
                    if (!dr.IsDBNull(6)) dateLimite = dr.GetDateTime(6);
                    // Columns 0 to 2 form the key (category id, supplier id and manufacturer) and
                    // are read without NULL checks.
                    margeprofit = new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), margeProfit, margeProfitPlancher, pourcentageEscompte, dateLimite);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return margeprofit;
            }
            /// <summary>
            /// Returns all margin rows of one supplier across every category and manufacturer,
            /// using the same column mapping as GetMargeProfit. An empty list means the supplier
            /// has none.
            /// </summary>
            public List<Categories.MargeProfit> GetLstMargeProfitParFournisseur(MySqlCommand commande, int idFournisseur)
            {
                commande.Parameters.Add("@idFourn", DbType.Int32).Value = idFournisseur;
                commande.CommandText = "select c.* from categories_marge_profit as c where c.idfournisseur = @idFourn;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.MargeProfit> lstMargeProfits = new List<Categories.MargeProfit>();
                while (dr.Read())
                {
                    decimal? margeProfit = new decimal?();
                    if (!dr.IsDBNull(3)) margeProfit = dr.GetDecimal(3);
                    decimal? margeProfitPlancher = new decimal?();
                    if (!dr.IsDBNull(4)) margeProfitPlancher = dr.GetDecimal(4);
                    decimal? pourcentageEscompte = new decimal?();
                    if (!dr.IsDBNull(5)) pourcentageEscompte = dr.GetDecimal(5);
                    DateTime? dateLimite = new DateTime?();
                    if (!dr.IsDBNull(6)) dateLimite = dr.GetDateTime(6);
                    lstMargeProfits.Add(new Categories.MargeProfit(dr.GetInt32(0), dr.GetInt32(1), dr.GetString(2), margeProfit, margeProfitPlancher, pourcentageEscompte, dateLimite));
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lstMargeProfits;
            }

            #endregion

            #region ProcedeFabricationDefaut

            public List<Categories.ProcedeFabricationDefaut> GetLstProcedeFabricationDefaut(MySqlCommand commande)
            {
                // Loads every category/process pair. Only the two id columns are read, so
                // CodeProcede and DescriptionProcede are not set by this method.
                commande.CommandText = "select cpf.* from categories_procedes_defaut as cpf;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.ProcedeFabricationDefaut> lstDefaut = new List<Categories.ProcedeFabricationDefaut>();
                while (dr.Read())
                {
                    Categories.ProcedeFabricationDefaut proceDef = new Categories.ProcedeFabricationDefaut(dr.GetInt32(0), dr.GetInt32(1));
                    lstDefaut.Add(proceDef);
                }
                dr.Dispose();
                commande.Parameters.Clear();
                return lstDefaut;
            }

            public List<Categories.ProcedeFabricationDefaut> GetLstProcedeFabricationDefautParCategorie(MySqlCommand commande, int idCategorie, bool isAnglais)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idCategorie;
                // The join appends pf.code, pf.description and pf.description_an after cpf.*, so
                // indexes 2, 3 and 4 assume the defaults table has exactly two columns. An added
                // column there would shift every later index.
                commande.CommandText = "select cpf.*, pf.code, pf.description, pf.description_an from categories_procedes_defaut as cpf join procede_fabrication as pf on pf.idprocede = cpf.idprocede where idcategories = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.ProcedeFabricationDefaut> lstDefaut = new List<Categories.ProcedeFabricationDefaut>();
                while (dr.Read())
                {
                    Categories.ProcedeFabricationDefaut proceDef = new Categories.ProcedeFabricationDefaut(dr.GetInt32(0), dr.GetInt32(1));
                    proceDef.CodeProcede = dr.GetString(2);
                    // isAnglais picks the language: true reads description_an at index 4, and
                    // false reads description at index 3. The code at index 2 is the same for
                    // both.
                    proceDef.DescriptionProcede = isAnglais ? dr.GetString(4) : dr.GetString(3);
                    lstDefaut.Add(proceDef);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lstDefaut;
            }
            public List<Categories.ProcedeFabricationDefaut> GetLstProcedeFabricationDefautParProduit(MySqlCommand commande, int idProduit, bool isAnglais)
            {
                commande.Parameters.Add("@id", DbType.Int32).Value = idProduit;
                // Reaches the defaults through the product's category: produit.categorieproduit is
                // joined to cpf.idcategories, so a product gets its category's default processes.
                // An unknown product id yields an empty list. The column layout matches the
                // by-category query.
                commande.CommandText = "select cpf.*, pf.code, pf.description, pf.description_an from categories_procedes_defaut as cpf join procede_fabrication as pf on pf.idprocede = cpf.idprocede join produit as p on p.categorieproduit = cpf.idcategories where p.id = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                List<Categories.ProcedeFabricationDefaut> lstDefaut = new List<Categories.ProcedeFabricationDefaut>();
                while (dr.Read())
                {
                    Categories.ProcedeFabricationDefaut proceDef = new Categories.ProcedeFabricationDefaut(dr.GetInt32(0), dr.GetInt32(1));
                    proceDef.CodeProcede = dr.GetString(2);
                    proceDef.DescriptionProcede = isAnglais ? dr.GetString(4) : dr.GetString(3);
                    lstDefaut.Add(proceDef);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lstDefaut;
            }
            #endregion
        }

        #endregion

        #region Image

        public class Image
        {
            #region Constructeur

            public Image()
            {

            }

            #endregion

            #region Méthodes

           
            /// <summary>
            /// Retourne la liste des images correspondant au paramètre.
            /// </summary>
            /// <param name="type">Type d'entité</param>
            /// <returns></returns>
            public List<RENSATIX.Entites.Image> GetLstImageEnLigne(MySqlCommand commande, int idEntite, RENSATIX.Entites.Image.Entite type)
            {
                
                // The entity kind is bound from the enum's integer value. Rows are returned sorted
                // by the image table's ordre column.
                commande.Parameters.Add("@idEntite", DbType.Int32).Value = idEntite;
                commande.Parameters.Add("@type", DbType.Int16).Value = (int)type;
                commande.CommandText = "select * from image where identite = @idEntite and entite = @type order by ordre;";

                MySqlDataReader dr = commande.ExecuteReader();
                List<RENSATIX.Entites.Image> lstImages = new List<RENSATIX.Entites.Image>();

                while (dr.Read())
                {
                    // Column 6 (description) may be NULL and is then passed as null. Columns 0, 1,
                    // 4, 8 and 10 go to the constructor unchecked, with 4 and 10 cast to the
                    // Entite and TypeImage enums.
                    string description = null;
                    if (!dr.IsDBNull(6)) description = dr.GetString(6);
                    RENSATIX.Entites.Image image = new RENSATIX.Entites.Image(dr.GetInt32(0), dr.GetInt32(1), (RENSATIX.Entites.Image.Entite)dr.GetInt16(4), description, dr.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)dr.GetInt16(10));
                    // The image bytes, MIME type and URL (columns 2, 3 and 9) are optional and are
                    // assigned only when present.
                    if (!dr.IsDBNull(2)) image.ByteImage = (byte[])dr.GetValue(2);
                    if (!dr.IsDBNull(3)) image.MimeType = dr.GetString(3);
                    if (!dr.IsDBNull(9)) image.URL = dr.GetString(9);
                    // Only for the succursale entity kind are the stored bytes passed through
                    // Methodes.DeCompressByteArray; images of other kinds are returned as read.
                    if (type == RENSATIX.Entites.Image.Entite.succursale) image.ByteImage = Methodes.DeCompressByteArray(image.ByteImage);
                    lstImages.Add(image);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lstImages;

            }

            /// <summary>
            /// Returns the images tied to one exact combination of three sub-option ids. All three
            /// must match, so a combination that differs in any one id gives a different or empty
            /// result.
            /// </summary>
            public List<RENSATIX.Entites.Image> GetLstImageEnLigneParCombinaison(MySqlCommand commande, int idSousOption01, int idSousOption02, int idSousOption03)
            {
                commande.Parameters.Add("@idOpt01", DbType.Int32).Value = idSousOption01;
                commande.Parameters.Add("@idOpt02", DbType.Int32).Value = idSousOption02;
                commande.Parameters.Add("@idOpt03", DbType.Int32).Value = idSousOption03;
                // cmb.ordre is selected after img.* but is not read. Rows are sorted by the
                // combination's own ordre, and the image columns keep the same indexes as in
                // GetLstImageEnLigne.
                commande.CommandText = "select img.*, cmb.ordre from produit_sous_option_combinaison_image as cmb join image as img on img.idimage = cmb.idimage where cmb.idsous_option_01 = @idOpt01 and cmb.idsous_option_02 = @idOpt02 and idsous_option_03 = @idOpt03 order by cmb.ordre;";

                MySqlDataReader dr = commande.ExecuteReader();
                List<RENSATIX.Entites.Image> lstImages = new List<RENSATIX.Entites.Image>();

                while (dr.Read())
                {
                    string description = null;
                    if (!dr.IsDBNull(6)) description = dr.GetString(6);
                    RENSATIX.Entites.Image image = new RENSATIX.Entites.Image(dr.GetInt32(0), dr.GetInt32(1), (RENSATIX.Entites.Image.Entite)dr.GetInt16(4), description, dr.GetInt16(8), (RENSATIX.Entites.Image.TypeImage)dr.GetInt16(10));
                    if (!dr.IsDBNull(2)) image.ByteImage = (byte[])dr.GetValue(2);
                    if (!dr.IsDBNull(3)) image.MimeType = dr.GetString(3);
                    if (!dr.IsDBNull(9)) image.URL = dr.GetString(9);
                    lstImages.Add(image);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return lstImages;
            }

            #endregion
        }

        #endregion

        #region TypeEntite

        public class TypeEntite
        {
            #region Constructeur

            public TypeEntite()
            {

            }

            #endregion

            #region Méthodes

            /// <summary>
            /// Obtient la liste de tous les types d'entité.
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.TypeEntite> GetListeType(MySqlCommand commande)
            {


                // Loads every row of typeentite, whatever its kind.
                commande.CommandText = "SELECT * FROM typeentite;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<RENSATIX.Entites.TypeEntite> liste = new List<RENSATIX.Entites.TypeEntite>();

                while (dr.Read())
                {
                    // The constructor takes columns in a different order from the table: id (0),
                    // the two descriptions (2, 3), the kind (1, cast to TypesEntite), then columns
                    // 4 to 7, with the last read as a boolean.
                    RENSATIX.Entites.TypeEntite type = new RENSATIX.Entites.TypeEntite(dr.GetInt32(0), dr.GetString(2), dr.GetString(3), (TypesEntite)dr.GetInt16(1), dr.GetInt32(4), dr.GetString(5), dr.GetString(6), dr.GetBoolean(7));
                    liste.Add(type);
                }

                dr.Dispose();
                commande.Parameters.Clear();

                return liste;
            }

            /// <summary>
            /// Obtient la liste des statuts appliquables à l'entité spécifiée.
            /// </summary>
            /// <param name="type">Type du statut</param>
            /// <returns></returns>
            public List<RENSATIX.Entites.TypeEntite> GetListeType(MySqlCommand commande, Entites.TypesEntite type)
            {


                // Filters on the Type column, bound from the TypesEntite value's integer, so only
                // types of that kind are returned. The mapping matches the unfiltered overload.
                commande.Parameters.Add("@type", System.Data.DbType.Int16).Value = (int)type;
                commande.CommandText = "SELECT * FROM typeentite WHERE Type = @type;";

                MySqlDataReader dr = commande.ExecuteReader();

                List<RENSATIX.Entites.TypeEntite> liste = new List<RENSATIX.Entites.TypeEntite>();

                while (dr.Read())
                {
                    RENSATIX.Entites.TypeEntite typeE = new RENSATIX.Entites.TypeEntite(dr.GetInt32(0), dr.GetString(2), dr.GetString(3), (TypesEntite)dr.GetInt16(1), dr.GetInt32(4), dr.GetString(5), dr.GetString(6), dr.GetBoolean(7));
                    liste.Add(typeE);
                }

                dr.Dispose();
                commande.Parameters.Clear();

                return liste;
            }

            /// <summary>
            /// Obtient le type d'entité ayant l'id spécifié.
            /// </summary>
            /// <param name="ceId">Id du type d'entité</param>
            /// <returns></returns>
            public Entites.TypeEntite GetEntiteParId(MySqlCommand commande, int ceId)
            {


                // Returns null when no row has this id. The row mapping is the same as in
                // GetListeType.
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = ceId;
                commande.CommandText = "SELECT * FROM typeentite WHERE Id = @id;";

                MySqlDataReader dr = commande.ExecuteReader();

                RENSATIX.Entites.TypeEntite typeE = null;
                if (dr.Read())
                {
                    typeE = new RENSATIX.Entites.TypeEntite(dr.GetInt32(0), dr.GetString(2), dr.GetString(3), (TypesEntite)dr.GetInt16(1), dr.GetInt32(4), dr.GetString(5), dr.GetString(6), dr.GetBoolean(7));
                    typeE.Couleur = dr.GetString(6);
                }

                dr.Dispose();
                commande.Parameters.Clear();

                return typeE;
            }

            /// <summary>
            /// Returns a two-element array with the French description at index 0 and the English
            /// one at index 1. When the id does not exist both elements stay null, so callers
            /// always get an array, never null.
            /// </summary>
            public string[] GetDescriptionParId(MySqlCommand commande, int idType)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idType;
                commande.CommandText = "select descriptionfr, descriptionan from typeentite where id = @id;";
                MySqlDataReader dr = commande.ExecuteReader();
                string[] description = new string[2];
                if (dr.Read())
                {
                    description[0] = dr.GetString(0);
                    description[1] = dr.GetString(1);
                }

                dr.Dispose();
                commande.Parameters.Clear();
                return description;
            }

            /// <summary>
            /// Retourne l'id du type d'installation correspondant au numéro passé en paramètre.
            /// </summary>
            /// <param name="num">Numéro de l'installation</param>
            /// <returns></returns>
            public int GetIdParNumeroInstallation(MySqlCommand commande, int num)
            {
                commande.Parameters.Add("@num", System.Data.DbType.Int32).Value = num;
                // Restricted to rows of type 7, the same kind used by the other installation
                // lookups below.
                commande.CommandText = "select id from typeentite where type = 7 and numero = @num;";
                // ExecuteScalar yields null when no row matches, and unboxing null to int throws,
                // so this method throws instead of returning a default. The column must also come
                // back as a 32-bit integer for the cast to succeed.
                int id = (int)commande.ExecuteScalar();

                commande.Parameters.Clear();
                return id;
            }

            /// <summary>
            /// Returns 0 when no row has this id, so that case cannot be told apart from a stored
            /// numero of 0.
            /// </summary>
            public int GetNumeroParId(MySqlCommand commande, int idStatut)
            {
                commande.Parameters.Add("@id", System.Data.DbType.Int32).Value = idStatut;
                commande.CommandText = "select numero from typeentite where id = @id; ";

                MySqlDataReader dr = commande.ExecuteReader();

                int numero = 0;

                if (dr.Read()) numero = dr.GetInt32(0);

                dr.Dispose();
                commande.Parameters.Clear();

                return numero;
            }

            public int GetIdInstallationBLPrepare(MySqlCommand commande)
            {
                // A fixed numero and type select the id. As in GetIdParNumeroInstallation, a
                // missing row makes the unboxing cast throw.
                commande.CommandText = "select id from typeentite where numero = 2 and type = 7;";
                int id = (int)commande.ExecuteScalar();
                return id;
            }
            public int GetIdInstallationComplete(MySqlCommand commande)
            {
                // Same lookup with numero 9; it throws the same way if that row is missing.
                commande.CommandText = "select id from typeentite where numero = 9 and type = 7;";
                int id = (int)commande.ExecuteScalar();
                return id;
            }
            public int GetIdInstallationEnAttente(MySqlCommand commande)
            {
                // Unlike the two ExecuteScalar lookups above, this one uses a reader and returns 0
                // when the row is missing.
                commande.CommandText = "select id from typeentite where numero = 1 and type = 7;";
                MySqlDataReader dr = commande.ExecuteReader();
                int id = 0;
                if (dr.Read()) id = dr.GetInt32(0);

                dr.Dispose();
                commande.Parameters.Clear();

                return id;
            }
            #endregion
        }
        #endregion

        #region EntentePrixClient

        public partial class EntentePrixClient
        {
            #region Constructeur

            public EntentePrixClient()
            {

            }

            #endregion

            #region Méthodes

            /// <summary>
            /// Each row with the given name is read in turn and replaces the previous one, so with
            /// duplicate names the last row returned wins. No match gives null.
            /// </summary>
            public Entites.EntentePrixClient GetEntenteParNom(MySqlCommand commande, string nom)
            {


                commande.Parameters.Add("@nom", DbType.String).Value = nom;
                commande.CommandText = "select * from entente_prix_client where nom = @nom;";

                MySqlDataReader dr = commande.ExecuteReader();

                Entites.EntentePrixClient entente = null;

                while (dr.Read())
                {
                    entente = new Entites.EntentePrixClient(dr.GetInt32(0));
                    entente.Nom = dr.GetString(1);
                    entente.Date = dr.GetDateTime(2);

                    // ValideJusquau is set only when column 3 holds a date. The two flags in
                    // columns 4 and 5 are small integers, where any non-zero value means true.
                    if (!dr.IsDBNull(3)) entente.ValideJusquau = dr.GetDateTime(3);
                    entente.EntenteExpire = Convert.ToBoolean(dr.GetInt16(4));
                    entente.Defaut = Convert.ToBoolean(dr.GetInt16(5));
                }
                dr.Dispose();
                commande.Parameters.Clear();

                return entente;
            }
            #endregion
        }

        #endregion


        #endregion
    }
}
