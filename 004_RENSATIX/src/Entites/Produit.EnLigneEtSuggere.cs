/*
 * Writes product-related records to MySQL through parameterized commands: a product's online
 * listing text, links from a master product to a suggested product, and a per-product settings row
 * in produit_solvaria. Before writing, the listing and settings methods turn blank strings into
 * null, and the listing methods do the same for a zero subcategory id, so those columns receive
 * SQL NULL rather than empty text or 0. Most methods build their own Connexion, open its
 * connection only around a single execute, close it and then clear the parameters. The overloads
 * that take a MySqlCommand run on the caller's command instead, and leave opening and closing the
 * connection to the caller. ProduitSolvaria.Insert and InsertSansProduitBanniere check Exist first
 * and hand off to Update when a row is already there, while InsertScript inserts without any
 * check.
 */
using WELMEVEX;
using MySqlConnector;
using System;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace RENSATIX.Entites
{
    public partial class Produit
    {
        public partial class EnLigne
        {
            /// <summary>
            /// Adds a new produit_en_ligne row for IdProduit from this object's text fields. Blank
            /// inputs are first normalised on the object itself, so after the call the caller's
            /// instance holds null wherever it held "" or whitespace.
            /// </summary>
            public void Insert()
            {
                // IsNullOrWhiteSpace treats null, "" and whitespace-only text such as "  \t"
                // alike. Each of these becomes null so that the parameter below sends SQL NULL.
                // Text with any visible character, even " a ", is kept exactly as it is, with no
                // trimming.
                bool detailFrVide = string.IsNullOrWhiteSpace(this.DetailFr);
                if (detailFrVide)
                {
                    this.DetailFr = null;
                }
                bool detailAnVide = string.IsNullOrWhiteSpace(this.DetailAn);
                if (detailAnVide)
                {
                    this.DetailAn = null;
                }
                bool seoTitreFrVide = string.IsNullOrWhiteSpace(this.SEOTitreFrancais);
                if (seoTitreFrVide)
                {
                    this.SEOTitreFrancais = null;
                }
                bool seoTitreAnVide = string.IsNullOrWhiteSpace(this.SEOTitreAnglais);
                if (seoTitreAnVide)
                {
                    this.SEOTitreAnglais = null;
                }
                bool seoDescriptionFrVide = string.IsNullOrWhiteSpace(this.SEODescriptionFrancais);
                if (seoDescriptionFrVide)
                {
                    this.SEODescriptionFrancais = null;
                }
                bool seoDescriptionAnVide = string.IsNullOrWhiteSpace(this.SEODescriptionAnglais);
                if (seoDescriptionAnVide)
                {
                    this.SEODescriptionAnglais = null;
                }
                // A subcategory id of 0 is stored as NULL rather than 0. For example, 0 becomes
                // null and 5 stays 5, and a value that is already null is left alone by the null
                // check before .Value is read.
                bool sousCategorieZero = this.IdSousCategorie != null && this.IdSousCategorie.Value == 0;
                if (sousCategorieZero)
                {
                    this.IdSousCategorie = null;
                }
                bool detailFrPlainTextVide = string.IsNullOrWhiteSpace(this.DetailFrPlainText);
                if (detailFrPlainTextVide)
                {
                    this.DetailFrPlainText = null;
                }
                bool detailAnPlainTextVide = string.IsNullOrWhiteSpace(this.DetailAnPlainText);
                if (detailAnPlainTextVide)
                {
                    this.DetailAnPlainText = null;
                }
                bool templateVide = string.IsNullOrWhiteSpace(this.TemplateShopify);
                if (templateVide)
                {
                    this.TemplateShopify = null;
                }
                bool typeProduitFrVide = string.IsNullOrWhiteSpace(this.TypeProduitFr);
                if (typeProduitFrVide)
                {
                    this.TypeProduitFr = null;
                }
                bool typeProduitAnVide = string.IsNullOrWhiteSpace(this.TypeProduitAn);
                if (typeProduitAnVide)
                {
                    this.TypeProduitAn = null;
                }
                bool bullet1FrVide = string.IsNullOrWhiteSpace(this.Bullet1Fr);
                if (bullet1FrVide)
                {
                    this.Bullet1Fr = null;
                }
                bool bullet1AnVide = string.IsNullOrWhiteSpace(this.Bullet1An);
                if (bullet1AnVide)
                {
                    this.Bullet1An = null;
                }
                bool bullet2FrVide = string.IsNullOrWhiteSpace(this.Bullet2Fr);
                if (bullet2FrVide)
                {
                    this.Bullet2Fr = null;
                }
                bool bullet2AnVide = string.IsNullOrWhiteSpace(this.Bullet2An);
                if (bullet2AnVide)
                {
                    this.Bullet2An = null;
                }
                bool bullet3FrVide = string.IsNullOrWhiteSpace(this.Bullet3Fr);
                if (bullet3FrVide)
                {
                    this.Bullet3Fr = null;
                }
                bool bullet3AnVide = string.IsNullOrWhiteSpace(this.Bullet3An);
                if (bullet3AnVide)
                {
                    this.Bullet3An = null;
                }
                bool bullet4FrVide = string.IsNullOrWhiteSpace(this.Bullet4Fr);
                if (bullet4FrVide)
                {
                    this.Bullet4Fr = null;
                }
                bool bullet4AnVide = string.IsNullOrWhiteSpace(this.Bullet4An);
                if (bullet4AnVide)
                {
                    this.Bullet4An = null;
                }
                bool bullet5FrVide = string.IsNullOrWhiteSpace(this.Bullet5Fr);
                if (bullet5FrVide)
                {
                    this.Bullet5Fr = null;
                }
                bool bullet5AnVide = string.IsNullOrWhiteSpace(this.Bullet5An);
                if (bullet5AnVide)
                {
                    this.Bullet5An = null;
                }
                // The Connexion is created with true and disposed by the using block even when an
                // execute throws. Its connection is opened explicitly below, only for the duration
                // of the statement.
                using (Connexion connexion = new Connexion(true))
                {
                    // The command comes from the Connexion, so the parameters added here belong to
                    // that command until Clear runs at the end.
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    // Parameter names must match the placeholders in CommandText below, because
                    // MySqlConnector binds parameters by name.
                    mySqlCommand.Parameters.Add("@idProd", MySqlDbType.Int32).Value = this.IdProduit;
                    mySqlCommand.Parameters.Add("@detailFr", MySqlDbType.LongText).Value = this.DetailFr;
                    mySqlCommand.Parameters.Add("@detailAn", MySqlDbType.LongText).Value = this.DetailAn;
                    mySqlCommand.Parameters.Add("@seoTitreFr", MySqlDbType.LongText).Value = this.SEOTitreFrancais;
                    mySqlCommand.Parameters.Add("@seoTitreAn", MySqlDbType.LongText).Value = this.SEOTitreAnglais;
                    mySqlCommand.Parameters.Add("@seoDescripFr", MySqlDbType.LongText).Value = this.SEODescriptionFrancais;
                    mySqlCommand.Parameters.Add("@seoDescripAn", MySqlDbType.LongText).Value = this.SEODescriptionAnglais;
                    mySqlCommand.Parameters.Add("@idSousCat", MySqlDbType.Int32).Value = this.IdSousCategorie;
                    mySqlCommand.Parameters.Add("@detailFrPlainText", MySqlDbType.LongText).Value = this.DetailFrPlainText;
                    mySqlCommand.Parameters.Add("@detailAnPlainText", MySqlDbType.LongText).Value = this.DetailAnPlainText;
                    mySqlCommand.Parameters.Add("@template", MySqlDbType.String).Value = this.TemplateShopify;
                    mySqlCommand.Parameters.Add("@typeProdFr", MySqlDbType.String).Value = this.TypeProduitFr;
                    mySqlCommand.Parameters.Add("@typeProdAn", MySqlDbType.String).Value = this.TypeProduitAn;
                    mySqlCommand.Parameters.Add("@bullet1Fr", MySqlDbType.String).Value = this.Bullet1Fr;
                    mySqlCommand.Parameters.Add("@bullet1An", MySqlDbType.String).Value = this.Bullet1An;
                    mySqlCommand.Parameters.Add("@bullet2Fr", MySqlDbType.String).Value = this.Bullet2Fr;
                    mySqlCommand.Parameters.Add("@bullet2An", MySqlDbType.String).Value = this.Bullet2An;
                    mySqlCommand.Parameters.Add("@bullet3Fr", MySqlDbType.String).Value = this.Bullet3Fr;
                    mySqlCommand.Parameters.Add("@bullet3An", MySqlDbType.String).Value = this.Bullet3An;
                    mySqlCommand.Parameters.Add("@bullet4Fr", MySqlDbType.String).Value = this.Bullet4Fr;
                    mySqlCommand.Parameters.Add("@bullet4An", MySqlDbType.String).Value = this.Bullet4An;
                    mySqlCommand.Parameters.Add("@bullet5Fr", MySqlDbType.String).Value = this.Bullet5Fr;
                    mySqlCommand.Parameters.Add("@bullet5An", MySqlDbType.String).Value = this.Bullet5An;
                    // The insert names no columns, so values are matched to the table's columns by
                    // position and their order here must follow the table definition. The first
                    // column is given null explicitly and is not taken from this object.
                    mySqlCommand.CommandText = "insert into produit_en_ligne values(null, @idProd, @detailFr, @detailAn, @seoTitreFr, @seoTitreAn, @seoDescripFr, @seoDescripAn, @idSousCat, @detailFrPlainText, @detailAnPlainText, @template, @typeProdFr, @typeProdAn, @bullet1Fr, @bullet1An, @bullet2Fr, @bullet2An, @bullet3Fr, @bullet3An, @bullet4Fr, @bullet4An, @bullet5Fr, @bullet5An);";
                    // The connection is opened only after every parameter and the command text are
                    // in place. It is closed again straight after the single execute.
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    // Clearing the parameters leaves the shared command empty, so a later use of
                    // the same command does not fail on duplicate parameter names.
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Rewrites every text column of the existing produit_en_ligne row whose key equals
            /// IdEnLigne. IdProduit is not part of the SET list, so the row's product link is left
            /// unchanged. Blank values become NULL in the database exactly as in Insert, which
            /// means an empty field clears the stored text rather than keeping it.
            /// </summary>
            public void Update()
            {
                // The same normalisation as Insert is applied field by field, so an update and an
                // insert of the same object store identical values.
                bool detailFrVide = string.IsNullOrWhiteSpace(this.DetailFr);
                if (detailFrVide)
                {
                    this.DetailFr = null;
                }
                bool detailAnVide = string.IsNullOrWhiteSpace(this.DetailAn);
                if (detailAnVide)
                {
                    this.DetailAn = null;
                }
                bool seoTitreFrVide = string.IsNullOrWhiteSpace(this.SEOTitreFrancais);
                if (seoTitreFrVide)
                {
                    this.SEOTitreFrancais = null;
                }
                bool seoTitreAnVide = string.IsNullOrWhiteSpace(this.SEOTitreAnglais);
                if (seoTitreAnVide)
                {
                    this.SEOTitreAnglais = null;
                }
                bool seoDescriptionFrVide = string.IsNullOrWhiteSpace(this.SEODescriptionFrancais);
                if (seoDescriptionFrVide)
                {
                    this.SEODescriptionFrancais = null;
                }
                bool seoDescriptionAnVide = string.IsNullOrWhiteSpace(this.SEODescriptionAnglais);
                if (seoDescriptionAnVide)
                {
                    this.SEODescriptionAnglais = null;
                }
                // A zero subcategory id is again written as NULL, so the update never stores 0 in
                // idsous_categorie.
                bool sousCategorieZero = this.IdSousCategorie != null && this.IdSousCategorie.Value == 0;
                if (sousCategorieZero)
                {
                    this.IdSousCategorie = null;
                }
                bool detailFrPlainTextVide = string.IsNullOrWhiteSpace(this.DetailFrPlainText);
                if (detailFrPlainTextVide)
                {
                    this.DetailFrPlainText = null;
                }
                bool detailAnPlainTextVide = string.IsNullOrWhiteSpace(this.DetailAnPlainText);
                if (detailAnPlainTextVide)
                {
                    this.DetailAnPlainText = null;
                }
                bool templateVide = string.IsNullOrWhiteSpace(this.TemplateShopify);
                if (templateVide)
                {
                    this.TemplateShopify = null;
                }
                bool typeProduitFrVide = string.IsNullOrWhiteSpace(this.TypeProduitFr);
                if (typeProduitFrVide)
                {
                    this.TypeProduitFr = null;
                }
                bool typeProduitAnVide = string.IsNullOrWhiteSpace(this.TypeProduitAn);
                if (typeProduitAnVide)
                {
                    this.TypeProduitAn = null;
                }
                bool bullet1FrVide = string.IsNullOrWhiteSpace(this.Bullet1Fr);
                if (bullet1FrVide)
                {
                    this.Bullet1Fr = null;
                }
                bool bullet1AnVide = string.IsNullOrWhiteSpace(this.Bullet1An);
                if (bullet1AnVide)
                {
                    this.Bullet1An = null;
                }
                bool bullet2FrVide = string.IsNullOrWhiteSpace(this.Bullet2Fr);
                if (bullet2FrVide)
                {
                    this.Bullet2Fr = null;
                }
                bool bullet2AnVide = string.IsNullOrWhiteSpace(this.Bullet2An);
                if (bullet2AnVide)
                {
                    this.Bullet2An = null;
                }
                bool bullet3FrVide = string.IsNullOrWhiteSpace(this.Bullet3Fr);
                if (bullet3FrVide)
                {
                    this.Bullet3Fr = null;
                }
                bool bullet3AnVide = string.IsNullOrWhiteSpace(this.Bullet3An);
                if (bullet3AnVide)
                {
                    this.Bullet3An = null;
                }
                bool bullet4FrVide = string.IsNullOrWhiteSpace(this.Bullet4Fr);
                if (bullet4FrVide)
                {
                    this.Bullet4Fr = null;
                }
                bool bullet4AnVide = string.IsNullOrWhiteSpace(this.Bullet4An);
                if (bullet4AnVide)
                {
                    this.Bullet4An = null;
                }
                bool bullet5FrVide = string.IsNullOrWhiteSpace(this.Bullet5Fr);
                if (bullet5FrVide)
                {
                    this.Bullet5Fr = null;
                }
                bool bullet5AnVide = string.IsNullOrWhiteSpace(this.Bullet5An);
                if (bullet5AnVide)
                {
                    this.Bullet5An = null;
                }
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    // The row is selected by IdEnLigne, unlike Insert, which only uses IdProduit.
                    // If no row has this id, ExecuteNonQuery changes nothing and the method
                    // returns without raising an error.
                    mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdEnLigne;
                    mySqlCommand.Parameters.Add("@detailFr", MySqlDbType.LongText).Value = this.DetailFr;
                    mySqlCommand.Parameters.Add("@detailAn", MySqlDbType.LongText).Value = this.DetailAn;
                    mySqlCommand.Parameters.Add("@seoTitreFr", MySqlDbType.LongText).Value = this.SEOTitreFrancais;
                    mySqlCommand.Parameters.Add("@seoTitreAn", MySqlDbType.LongText).Value = this.SEOTitreAnglais;
                    mySqlCommand.Parameters.Add("@seoDescripFr", MySqlDbType.LongText).Value = this.SEODescriptionFrancais;
                    mySqlCommand.Parameters.Add("@seoDescripAn", MySqlDbType.LongText).Value = this.SEODescriptionAnglais;
                    mySqlCommand.Parameters.Add("@idSousCat", MySqlDbType.Int32).Value = this.IdSousCategorie;
                    mySqlCommand.Parameters.Add("@detailFrPlainText", MySqlDbType.LongText).Value = this.DetailFrPlainText;
                    mySqlCommand.Parameters.Add("@detailAnPlainText", MySqlDbType.LongText).Value = this.DetailAnPlainText;
                    mySqlCommand.Parameters.Add("@template", MySqlDbType.String).Value = this.TemplateShopify;
                    mySqlCommand.Parameters.Add("@typeProdFr", MySqlDbType.String).Value = this.TypeProduitFr;
                    mySqlCommand.Parameters.Add("@typeProdAn", MySqlDbType.String).Value = this.TypeProduitAn;
                    mySqlCommand.Parameters.Add("@bullet1Fr", MySqlDbType.String).Value = this.Bullet1Fr;
                    mySqlCommand.Parameters.Add("@bullet1An", MySqlDbType.String).Value = this.Bullet1An;
                    mySqlCommand.Parameters.Add("@bullet2Fr", MySqlDbType.String).Value = this.Bullet2Fr;
                    mySqlCommand.Parameters.Add("@bullet2An", MySqlDbType.String).Value = this.Bullet2An;
                    mySqlCommand.Parameters.Add("@bullet3Fr", MySqlDbType.String).Value = this.Bullet3Fr;
                    mySqlCommand.Parameters.Add("@bullet3An", MySqlDbType.String).Value = this.Bullet3An;
                    mySqlCommand.Parameters.Add("@bullet4Fr", MySqlDbType.String).Value = this.Bullet4Fr;
                    mySqlCommand.Parameters.Add("@bullet4An", MySqlDbType.String).Value = this.Bullet4An;
                    mySqlCommand.Parameters.Add("@bullet5Fr", MySqlDbType.String).Value = this.Bullet5Fr;
                    mySqlCommand.Parameters.Add("@bullet5An", MySqlDbType.String).Value = this.Bullet5An;
                    // Every listed column is overwritten on each call, including bullets that the
                    // caller did not touch. To leave a column unchanged, the object must still
                    // hold that column's current value.
                    mySqlCommand.CommandText = "update produit_en_ligne set detail_fr = @detailFr, detail_an = @detailAn, seo_titre_fr = @seoTitreFr, seo_titre_an = @seoTitreAn, seo_description_fr = @seoDescripFr, seo_description_an = @seoDescripAn, idsous_categorie = @idsousCat, detail_fr_plain_text = @detailFrPlainText, detail_an_plain_text = @detailAnPlainText, template_shopify = @template, type_produit_fr = @typeProdFr, type_produit_an = @typeProdAn, bullet_01_fr = @bullet1Fr, bullet_01_an = @bullet1An, bullet_02_fr = @bullet2Fr, bullet_02_an = @bullet2An, bullet_03_fr = @bullet3Fr, bullet_03_an = @bullet3An, bullet_04_fr = @bullet4Fr, bullet_04_an = @bullet4An, bullet_05_fr = @bullet5Fr, bullet_05_an = @bullet5An where idproduit_en_ligne = @id;";
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }
        }

        /// <summary>
        /// Holds one link from a master product to a suggested product. The pair of ids is the only
        /// data used by Insert, Exist and Delete, and it cannot change after construction because
        /// both properties are get-only.
        /// </summary>
        public class Suggere
        {
            /// <summary>
            /// Id of the product that the suggestion is shown for. It is matched against
            /// idproduit_maitre in Exist and Delete.
            /// </summary>
            public int IdProduitMaitre { get; }

            /// <summary>
            /// Id of the suggested product. It is matched against idproduit_suggere.
            /// </summary>
            public int IdProduitSuggere { get; }

            /// <summary>
            /// Stores the pair as given, with no range check, so 0 or a negative id is accepted
            /// here and only the database can reject it.
            /// </summary>
            public Suggere(int idProdMaitre, int idProdSugg)
            {
                this.IdProduitMaitre = idProdMaitre;
                this.IdProduitSuggere = idProdSugg;
            }

            /// <summary>
            /// Adds the link through a connection it owns. It does not call Exist first, so callers
            /// that need to avoid duplicate pairs should check Exist beforehand.
            /// </summary>
            public void Insert()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    mySqlCommand.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = this.IdProduitMaitre;
                    mySqlCommand.Parameters.Add("@idProdSugg", MySqlDbType.Int32).Value = this.IdProduitSuggere;
                    // Positional insert: the master id goes in the first column and the suggested
                    // id in the second.
                    mySqlCommand.CommandText = "insert into produit_suggere values(@idProdMaitre, @idProdSugg);";
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Runs the same insert on a command supplied by the caller. The connection is never
            /// opened or closed here, so it must already be open, and any transaction on the
            /// command covers this insert too.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = this.IdProduitMaitre;
                commande.Parameters.Add("@idProdSugg", MySqlDbType.Int32).Value = this.IdProduitSuggere;
                commande.CommandText = "insert into produit_suggere values(@idProdMaitre, @idProdSugg);";
                commande.ExecuteNonQuery();
                // Parameters are cleared after the execute so that the caller can reuse the same
                // command for the next pair, or for Exist, without name clashes.
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Reports whether a row with exactly this master and suggested pair exists. It returns
            /// true when the select yields one or more rows, whatever the other columns hold.
            /// </summary>
            public bool Exist()
            {
                bool result;
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    mySqlCommand.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = this.IdProduitMaitre;
                    mySqlCommand.Parameters.Add("@idProdSugg", MySqlDbType.Int32).Value = this.IdProduitSuggere;
                    mySqlCommand.CommandText = "select * from produit_suggere where idproduit_maitre = @idProdMaitre and idproduit_suggere = @idProdSugg;";
                    mySqlCommand.Connection.Open();
                    MySqlDataReader mySqlDataReader = mySqlCommand.ExecuteReader();
                    // Only HasRows is read and no row is fetched, so the answer is the same for
                    // one matching row or many.
                    bool hasRows = mySqlDataReader.HasRows;
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                    // The result is copied out before leaving the using block so that it can be
                    // returned after the Connexion is disposed.
                    result = hasRows;
                }
                return result;
            }

            /// <summary>
            /// Performs the same lookup on the caller's open command, for use between other
            /// statements on the same connection.
            /// </summary>
            public bool Exist(MySqlCommand commande)
            {
                commande.Parameters.Add("@idProdMaitre", MySqlDbType.Int32).Value = this.IdProduitMaitre;
                commande.Parameters.Add("@idProdSugg", MySqlDbType.Int32).Value = this.IdProduitSuggere;
                commande.CommandText = "select * from produit_suggere where idproduit_maitre = @idProdMaitre and idproduit_suggere = @idProdSugg;";
                MySqlDataReader mySqlDataReader = commande.ExecuteReader();
                bool hasRows = mySqlDataReader.HasRows;
                // The reader is disposed before returning because MySqlConnector allows only one
                // open reader per connection. Without this, the next ExecuteNonQuery on the same
                // command, such as Insert(commande), would fail.
                mySqlDataReader.Dispose();
                commande.Parameters.Clear();
                return hasRows;
            }

            /// <summary>
            /// Deletes the row matching both ids. If no such pair exists, the statement affects no
            /// rows and no error is raised.
            /// </summary>
            public void Delete()
            {
                using (Connexion connexion = new Connexion(true))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    mySqlCommand.Parameters.Add("@idMaitre", MySqlDbType.Int32).Value = this.IdProduitMaitre;
                    mySqlCommand.Parameters.Add("@idSuggere", MySqlDbType.Int32).Value = this.IdProduitSuggere;
                    mySqlCommand.CommandText = "delete from produit_suggere where idproduit_maitre = @idMaitre and idproduit_suggere = @idSuggere;";
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }

            /// <summary>
            /// Descriptive fields with paired French and English values. They take no part in the
            /// database methods above, which match and write only the two ids.
            /// </summary>
            public string Code;

            public string DescriptionFr;

            public string DescriptionAn;

            public string CategorieFr;

            public string CategorieAn;

            /// <summary>
            /// Plain public boolean flags. Like the fields above, they are not sent to the database
            /// by any method of this class.
            /// </summary>
            public bool EnLigne;

            public bool SyncVersShopify;
        }

        public partial class ProduitSolvaria
        {
            /// <summary>
            /// Key of the produit_solvaria row. Insert, InsertSansProduitBanniere and InsertScript
            /// all write it as the first positional value.
            /// </summary>
            public int IdProduit { get; set; }

            /// <summary>
            /// This enum is passed directly as the value of an Int16 parameter, so the enum's
            /// numeric value is what gets stored in the column.
            /// </summary>
            public Produit.StatutSolvaria StatutRetrait { get; set; }

            /// <summary>
            /// A null date is sent as SQL NULL. InsertScript ignores this property and always
            /// writes null.
            /// </summary>
            public DateTime? DateRetrait { get; set; }

            public bool GelerCout { get; set; }

            public bool GelerPrix { get; set; }

            public bool ProduitBanniere { get; set; }

            public bool SeVendEnLigne { get; set; }

            public string NomProduitAbreger { get; set; }

            public bool ConceptF { get; set; }

            public bool HorsProgramme { get; set; }

            public bool Exclusivite { get; set; }

            public bool NePasSynchroniserAuxMarchands { get; set; }

            /// <summary>
            /// Sets only the seven values passed in. NomProduitAbreger stays null, and ConceptF,
            /// HorsProgramme, Exclusivite and NePasSynchroniserAuxMarchands stay false until they
            /// are set separately.
            /// </summary>
            public ProduitSolvaria(int id_produit, Produit.StatutSolvaria statut_retrait, DateTime? date_Retrait, bool geler_cout, bool geler_prix, bool estbanniere, bool vendu_en_ligne)
            {
                this.IdProduit = id_produit;
                this.StatutRetrait = statut_retrait;
                this.DateRetrait = date_Retrait;
                this.GelerCout = geler_cout;
                this.GelerPrix = geler_prix;
                this.ProduitBanniere = estbanniere;
                this.SeVendEnLigne = vendu_en_ligne;
            }

            /// <summary>
            /// The parameterless constructor leaves every property at its default: IdProduit 0, the
            /// flags false, and DateRetrait and NomProduitAbreger null.
            /// </summary>
            public ProduitSolvaria()
            {
            }

            /// <summary>
            /// Upsert through a connection this method owns. database, address and pooling are
            /// forwarded unchanged to Exist, Update and the Connexion constructor, so the existence
            /// check and the write both target the same server.
            /// </summary>
            public void Insert(string database = null, string address = null, bool pooling = true)
            {
                // A short name that is blank is stored as NULL. This change is made on the object,
                // so Update also sees the null if it is called next.
                bool nomVide = string.IsNullOrWhiteSpace(this.NomProduitAbreger);
                if (nomVide)
                {
                    this.NomProduitAbreger = null;
                }
                // Exist decides the branch. When the row is already there, the method hands off
                // entirely to Update and inserts nothing, so a second Insert of the same IdProduit
                // does not add a duplicate row.
                bool existe = this.Exist(database, address, pooling);
                if (existe)
                {
                    this.Update(database, address, pooling);
                }
                else
                {
                    // The last three constructor arguments are passed as the fixed values 0, null
                    // and null, while the caller's three settings come first.
                    using (Connexion connexion = new Connexion(database, address, pooling, 0, null, null))
                    {
                        MySqlCommand mySqlCommand = connexion.MySqlCommande;
                        mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                        mySqlCommand.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                        mySqlCommand.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = this.DateRetrait;
                        // The GelerCout, GelerPrix, ProduitBanniere and SeVendEnLigne booleans are
                        // assigned to Int16 parameters as bool values, leaving the conversion to
                        // MySqlConnector. ConceptF, HorsProgramme and Exclusivite below are
                        // converted explicitly instead.
                        mySqlCommand.Parameters.Add("@gelercout", MySqlDbType.Int16).Value = this.GelerCout;
                        mySqlCommand.Parameters.Add("@gelerprix", MySqlDbType.Int16).Value = this.GelerPrix;
                        mySqlCommand.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = this.ProduitBanniere;
                        mySqlCommand.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                        mySqlCommand.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                        // Convert.ToInt16 maps true to 1 and false to 0, so these three columns
                        // receive 1 or 0.
                        mySqlCommand.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(this.ConceptF);
                        mySqlCommand.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(this.HorsProgramme);
                        mySqlCommand.Parameters.Add("@exclusivite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Exclusivite);
                        // Positional insert whose order must match the produit_solvaria columns.
                        // The final column is always inserted as 0.
                        mySqlCommand.CommandText = "insert into produit_solvaria values(@id, @statut_retrait, @date_retrait,@gelercout,@gelerprix,@estbanniere,@vendu_en_ligne,@nomProduitAbreger,@conceptF,@horsProgramme,@exclusivite,0);";
                        mySqlCommand.Connection.Open();
                        mySqlCommand.ExecuteNonQuery();
                        mySqlCommand.Connection.Close();
                        mySqlCommand.Parameters.Clear();
                    }
                }
            }

            /// <summary>
            /// Upsert on the caller's command, for use inside an existing connection or
            /// transaction. The connection must already be open, because this method neither opens
            /// nor closes it.
            /// </summary>
            public void Insert(MySqlCommand commande)
            {
                bool nomVide = string.IsNullOrWhiteSpace(this.NomProduitAbreger);
                if (nomVide)
                {
                    this.NomProduitAbreger = null;
                }
                // Exist(commande) and Update(commande) run on the same command as the insert
                // below, so each of them must leave the command with no parameters and no open
                // reader. Otherwise the parameter names added next would collide.
                bool existe = this.Exist(commande);
                if (existe)
                {
                    this.Update(commande);
                }
                else
                {
                    // The insert branch mirrors the connection-owning overload value for value, so
                    // both paths produce the same row for the same object.
                    commande.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                    commande.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                    commande.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = this.DateRetrait;
                    commande.Parameters.Add("@gelercout", MySqlDbType.Int16).Value = this.GelerCout;
                    commande.Parameters.Add("@gelerprix", MySqlDbType.Int16).Value = this.GelerPrix;
                    commande.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = this.ProduitBanniere;
                    commande.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                    commande.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                    commande.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(this.ConceptF);
                    commande.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(this.HorsProgramme);
                    commande.Parameters.Add("@exclusivite", MySqlDbType.Int16).Value = Convert.ToInt16(this.Exclusivite);
                    // As in the connection-owning overload, the final column is always inserted
                    // as 0.
                    commande.CommandText = "insert into produit_solvaria values(@id, @statut_retrait, @date_retrait,@gelercout,@gelerprix,@estbanniere,@vendu_en_ligne,@nomProduitAbreger,@conceptF,@horsProgramme,@exclusivite,0);";
                    commande.ExecuteNonQuery();
                    // Clearing the parameters makes the command ready for the caller's next
                    // statement.
                    commande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Upsert identical to Insert except for the insert branch, where the Exclusivite
            /// property is not sent. Its column is written as literal 0. The Update branch is the
            /// same call as in Insert.
            /// </summary>
            public void InsertSansProduitBanniere(string database = null, string address = null, bool pooling = true)
            {
                bool nomVide = string.IsNullOrWhiteSpace(this.NomProduitAbreger);
                if (nomVide)
                {
                    this.NomProduitAbreger = null;
                }
                bool existe = this.Exist(database, address, pooling);
                if (existe)
                {
                    this.Update(database, address, pooling);
                }
                else
                {
                    using (Connexion connexion = new Connexion(database, address, pooling, 0, null, null))
                    {
                        MySqlCommand mySqlCommand = connexion.MySqlCommande;
                        mySqlCommand.Parameters.Add("@id", MySqlDbType.Int32).Value = this.IdProduit;
                        mySqlCommand.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                        mySqlCommand.Parameters.Add("@date_retrait", MySqlDbType.DateTime).Value = this.DateRetrait;
                        mySqlCommand.Parameters.Add("@gelercout", MySqlDbType.Int16).Value = this.GelerCout;
                        mySqlCommand.Parameters.Add("@gelerprix", MySqlDbType.Int16).Value = this.GelerPrix;
                        mySqlCommand.Parameters.Add("@estbanniere", MySqlDbType.Int16).Value = this.ProduitBanniere;
                        mySqlCommand.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                        mySqlCommand.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                        mySqlCommand.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(this.ConceptF);
                        mySqlCommand.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(this.HorsProgramme);
                        // The eleventh positional value is a literal 0 in place of @exclusivite,
                        // and the twelfth is 0 as in Insert. For example, an object with
                        // Exclusivite = true is still inserted with 0 in that column.
                        mySqlCommand.CommandText = "insert into produit_solvaria values(@id, @statut_retrait, @date_retrait,@gelercout,@gelerprix,@estbanniere,@vendu_en_ligne,@nomProduitAbreger,@conceptF,@horsProgramme,0,0);";
                        mySqlCommand.Connection.Open();
                        mySqlCommand.ExecuteNonQuery();
                        mySqlCommand.Connection.Close();
                        mySqlCommand.Parameters.Clear();
                    }
                }
            }

            /// <summary>
            /// Inserts a row unconditionally, without calling Exist, so calling it for an IdProduit
            /// that already has a row sends a second insert for the same id. Only the id, status,
            /// online flag, short name, ConceptF and HorsProgramme are taken from the object.
            /// </summary>
            public void InsertScript(string database = null, string address = null, bool pooling = true)
            {
                bool nomVide = string.IsNullOrWhiteSpace(this.NomProduitAbreger);
                if (nomVide)
                {
                    this.NomProduitAbreger = null;
                }
                using (Connexion connexion = new Connexion(database, address, pooling, 0, null, null))
                {
                    MySqlCommand mySqlCommand = connexion.MySqlCommande;
                    // The parameter is named @idproduit here rather than @id as in the other
                    // inserts, and it matches the placeholder in this method's own command text.
                    mySqlCommand.Parameters.Add("@idproduit", MySqlDbType.Int32).Value = this.IdProduit;
                    mySqlCommand.Parameters.Add("@statut_retrait", MySqlDbType.Int16).Value = this.StatutRetrait;
                    mySqlCommand.Parameters.Add("@vendu_en_ligne", MySqlDbType.Int16).Value = this.SeVendEnLigne;
                    mySqlCommand.Parameters.Add("@nomProduitAbreger", MySqlDbType.String).Value = this.NomProduitAbreger;
                    mySqlCommand.Parameters.Add("@conceptF", MySqlDbType.Int16).Value = Convert.ToInt16(this.ConceptF);
                    mySqlCommand.Parameters.Add("@horsProgramme", MySqlDbType.Int16).Value = Convert.ToInt16(this.HorsProgramme);
                    // The date is written as null and the freeze-cost, freeze-price and banner
                    // columns as 0, whatever the object holds. The last two columns are also 0.
                    // For example, an object with GelerPrix = true and a DateRetrait set is still
                    // stored with 0 and NULL in those columns.
                    mySqlCommand.CommandText = "insert into produit_solvaria values(@idproduit, @statut_retrait, null,0,0,0,@vendu_en_ligne,@nomProduitAbreger,@conceptF,@horsProgramme,0,0);";
                    mySqlCommand.Connection.Open();
                    mySqlCommand.ExecuteNonQuery();
                    mySqlCommand.Connection.Close();
                    mySqlCommand.Parameters.Clear();
                }
            }
        }
    }
}
