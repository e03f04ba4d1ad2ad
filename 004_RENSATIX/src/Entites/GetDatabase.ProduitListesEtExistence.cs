/*
 * Reads products and single product values from the MySQL produit table, going through the
 * Connexion helper. Each method creates a Connexion in a using block and takes its MySqlCommande.
 * It then binds any parameters, sets the SQL, opens the connection, reads, closes the connection
 * and returns, usually clearing the command's parameters first. The three list methods build a
 * Produit from each row of select p.* by reading columns by position, so they depend on the column
 * order of produit. The lookup methods return a fixed default (empty strings, 0, -1, false or year
 * 1) when no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using MySqlConnector;
using System.Data;
using System.Windows.Forms;
using Interfaces;
using System.Net.Http;
using WELMEVEX;
using System.Net.NetworkInformation;


namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
       
        public partial class Produit
        {
            /// <summary>
            /// Recupere la liste des produits d'un fournisseur
            /// </summary>
            /// <param name="numeroFournisseur"></param>
            /// <returns></returns>
            public List<RENSATIX.Entites.Produit> GetLstProduitParFournisseur(string numeroFournisseur)
            {
                // The using block disposes the Connexion even if a read below throws; the explicit
                // Close further down only runs when every row has been read without error.
                using(Connexion c = new Connexion(true))
                {
                    // The parameter and the SQL below are set on the command that this Connexion
                    // exposes, so they run against its connection.
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@numeroFournisseur", MySqlDbType.String).Value = numeroFournisseur;

                    // The join on stock yields one row per matching stock line, so a product with
                    // two stock rows for the same fournisseur is returned twice; nothing here
                    // removes duplicates. Only products whose actif equals 1 are kept.
                    cmd.CommandText = "select p.* from produit as p join stock as s on s.idproduit = p.id where s.fournisseur = @numeroFournisseur and p.actif = 1;";

                    // The connection is opened only after the parameters and SQL are in place, and
                    // it stays open while the reader is consumed.
                    cmd.Connection.Open();

                    MySqlDataReader readerPorduit = cmd.ExecuteReader();

                    // A supplier with no active product gives an empty list, never null.
                    List<RENSATIX.Entites.Produit> lstProduit = new List<RENSATIX.Entites.Produit>();

                    while (readerPorduit.Read())
                    {
                        // The constructor takes columns 0 to 10 in table order: integers at 0, 6
                        // and 7, doubles at 8 and 9, strings elsewhere. Adding, removing or
                        // reordering a column in produit shifts every index used in this loop.
                        RENSATIX.Entites.Produit produit = new RENSATIX.Entites.Produit(readerPorduit.GetInt32(0), readerPorduit.GetString(1),
                            readerPorduit.GetString(2), readerPorduit.GetString(3), readerPorduit.GetString(4), readerPorduit.GetString(5),
                            readerPorduit.GetInt32(6), readerPorduit.GetInt32(7), readerPorduit.GetDouble(8), readerPorduit.GetDouble(9),
                            readerPorduit.GetString(10));
                        // Columns 11 to 29 are read with no IsDBNull check, so a NULL in any of
                        // them makes the typed read throw and ends the whole call.
                        // Convert.ToBoolean on the smallint gives true for any non-zero value, for
                        // example 1 or 2, and false only for 0.
                        produit.actif = Convert.ToBoolean(readerPorduit.GetInt16(11));
                        produit.Prix1 = readerPorduit.GetFloat(12);
                        produit.Prix2 = readerPorduit.GetFloat(13);
                        produit.Prix3 = readerPorduit.GetFloat(14);
                        produit.CUP = readerPorduit.GetString(15);
                        // Index 16 is skipped and nothing is read from it. Casting a short to an
                        // enum accepts any number, so a stored value the enum does not define
                        // passes through unchecked.
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)readerPorduit.GetInt16(17);
                        produit.Style = readerPorduit.GetString(18);
                        produit.Couleur = readerPorduit.GetString(19);
                        produit.IdUniteAchat = readerPorduit.GetInt32(20);
                        produit.Longueur = readerPorduit.GetFloat(21);
                        produit.Largeur = readerPorduit.GetFloat(22);
                        produit.CoutPromotion = readerPorduit.GetFloat(23);
                        produit.PrixPromotion = readerPorduit.GetFloat(24);
                        // The two promotion dates are read without a null check, so rows must have
                        // both dates set.
                        produit.DuPromotion = readerPorduit.GetDateTime(25);
                        produit.AuPromotion = readerPorduit.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(readerPorduit.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)readerPorduit.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(readerPorduit.GetInt16(29));
                        // From index 30 on, most columns are guarded by IsDBNull. When a column is
                        // NULL, its property keeps the value the Produit constructor gave it
                        // instead of being overwritten.
                        if (!readerPorduit.IsDBNull(30)) produit.SurchargeAchat = readerPorduit.GetDecimal(30);
                        if (!readerPorduit.IsDBNull(31)) produit.FinPromoCoutant = readerPorduit.GetDateTime(31);
                        if (!readerPorduit.IsDBNull(32)) produit.CodeSolvaria = readerPorduit.GetString(32);
                        if (!readerPorduit.IsDBNull(33)) produit.Collection = readerPorduit.GetString(33);
                        if (!readerPorduit.IsDBNull(34)) produit.Poid = readerPorduit.GetDecimal(34);
                        if (!readerPorduit.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)readerPorduit.GetInt16(35);
                        // Unlike its neighbours, this column and the tax flag at index 38 have no
                        // null guard, so they must never be NULL.
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)readerPorduit.GetInt16(36);
                        if (!readerPorduit.IsDBNull(37)) produit.EscomptePromotion = readerPorduit.GetDecimal(37);
                        // GetBoolean lets the reader convert the stored number itself, while the
                        // other flags go through GetInt16 and Convert.ToBoolean.
                        produit.EstNonTaxable = readerPorduit.GetBoolean(38);
                        if (!readerPorduit.IsDBNull(39)) produit.DebutEntentePrix = readerPorduit.GetDateTime(39);
                        if (!readerPorduit.IsDBNull(40)) produit.FinEntentePrix = readerPorduit.GetDateTime(40);
                        if (!readerPorduit.IsDBNull(41)) produit.PrixEntente = readerPorduit.GetDecimal(41);
                        if (!readerPorduit.IsDBNull(42)) produit.CoutEntente = readerPorduit.GetDecimal(42);
                        if (!readerPorduit.IsDBNull(43)) produit.EscompteEntente = readerPorduit.GetDecimal(43);
                        if (!readerPorduit.IsDBNull(44)) produit.UrlHandle = readerPorduit.GetString(44);
                        if (!readerPorduit.IsDBNull(45)) produit.Epaisseur = readerPorduit.GetDecimal(45);
                        if (!readerPorduit.IsDBNull(46)) produit.EnMultipleDe = readerPorduit.GetDecimal(46);
                        if (!readerPorduit.IsDBNull(47)) produit.EmplacementPlancher = readerPorduit.GetString(47);
                        if (!readerPorduit.IsDBNull(48)) produit.TypeVente = readerPorduit.GetString(48);
                        if (!readerPorduit.IsDBNull(49)) produit.IdPays = readerPorduit.GetInt32(49);
                        if (!readerPorduit.IsDBNull(50)) produit.Fabricant = readerPorduit.GetString(50);
                        if (!readerPorduit.IsDBNull(51)) produit.Importateur = readerPorduit.GetString(51);
                        if (!readerPorduit.IsDBNull(52)) produit.PDSF = readerPorduit.GetDecimal(52);
                        if (!readerPorduit.IsDBNull(53)) produit.CodeHS = readerPorduit.GetString(53);
                        if (!readerPorduit.IsDBNull(54)) produit.Couvrance = readerPorduit.GetDecimal(54);
                        if (!readerPorduit.IsDBNull(55)) produit.FacteurMultipleProcede = readerPorduit.GetDecimal(55);
                        if (!readerPorduit.IsDBNull(56)) produit.Essence = readerPorduit.GetString(56);
                        if (!readerPorduit.IsDBNull(57)) produit.Grade = readerPorduit.GetString(57);
                        if (!readerPorduit.IsDBNull(58)) produit.Modele = readerPorduit.GetString(58);
                        if (!readerPorduit.IsDBNull(59)) produit.Surface = readerPorduit.GetString(59);
                        if (!readerPorduit.IsDBNull(60)) produit.Attache = readerPorduit.GetString(60);
                        if (!readerPorduit.IsDBNull(61)) produit.Etat = readerPorduit.GetString(61);
                        // The product is added only after all its columns are read, so a read that
                        // throws leaves no partial product in the list.
                        lstProduit.Add(produit);
                    }

                    // The reader has been read to the end before the connection is closed.
                    cmd.Connection.Close();

                    // The supplier parameter is removed from the command before it is returned.
                    cmd.Parameters.Clear();

                    return lstProduit;
                }
            }

            /// <summary>
            /// Recupere la liste des produits
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.Produit> GetLstTousProduits()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande; 

                    // With no WHERE and no join, every product appears once, including inactive
                    // ones, unlike the supplier and ordered-product lists.
                    cmd.CommandText = "select * from produit;";

                    cmd.Connection.Open();

                    MySqlDataReader readerPorduit = cmd.ExecuteReader();

                    List<RENSATIX.Entites.Produit> lstProduit = new List<RENSATIX.Entites.Produit>();

                    while (readerPorduit.Read())
                    {
                        // This mapping is the same as in the supplier list. A change to produit
                        // columns has to be made in each copy, and the ordered-product list stops
                        // earlier.
                        RENSATIX.Entites.Produit produit = new RENSATIX.Entites.Produit(readerPorduit.GetInt32(0), readerPorduit.GetString(1),
                            readerPorduit.GetString(2), readerPorduit.GetString(3), readerPorduit.GetString(4), readerPorduit.GetString(5),
                            readerPorduit.GetInt32(6), readerPorduit.GetInt32(7), readerPorduit.GetDouble(8), readerPorduit.GetDouble(9),
                            readerPorduit.GetString(10));
                        produit.actif = Convert.ToBoolean(readerPorduit.GetInt16(11));
                        produit.Prix1 = readerPorduit.GetFloat(12);
                        produit.Prix2 = readerPorduit.GetFloat(13);
                        produit.Prix3 = readerPorduit.GetFloat(14);
                        produit.CUP = readerPorduit.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)readerPorduit.GetInt16(17);
                        produit.Style = readerPorduit.GetString(18);
                        produit.Couleur = readerPorduit.GetString(19);
                        produit.IdUniteAchat = readerPorduit.GetInt32(20);
                        produit.Longueur = readerPorduit.GetFloat(21);
                        produit.Largeur = readerPorduit.GetFloat(22);
                        produit.CoutPromotion = readerPorduit.GetFloat(23);
                        produit.PrixPromotion = readerPorduit.GetFloat(24);
                        produit.DuPromotion = readerPorduit.GetDateTime(25);
                        produit.AuPromotion = readerPorduit.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(readerPorduit.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)readerPorduit.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(readerPorduit.GetInt16(29));
                        if (!readerPorduit.IsDBNull(30)) produit.SurchargeAchat = readerPorduit.GetDecimal(30);
                        if (!readerPorduit.IsDBNull(31)) produit.FinPromoCoutant = readerPorduit.GetDateTime(31);
                        if (!readerPorduit.IsDBNull(32)) produit.CodeSolvaria = readerPorduit.GetString(32);
                        if (!readerPorduit.IsDBNull(33)) produit.Collection = readerPorduit.GetString(33);
                        if (!readerPorduit.IsDBNull(34)) produit.Poid = readerPorduit.GetDecimal(34);
                        if (!readerPorduit.IsDBNull(35)) produit.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)readerPorduit.GetInt16(35);
                        produit.ConversionMetreCarre = (RENSATIX.Entites.Produit.TypeConversion)readerPorduit.GetInt16(36);
                        if (!readerPorduit.IsDBNull(37)) produit.EscomptePromotion = readerPorduit.GetDecimal(37);
                        produit.EstNonTaxable = readerPorduit.GetBoolean(38);
                        if (!readerPorduit.IsDBNull(39)) produit.DebutEntentePrix = readerPorduit.GetDateTime(39);
                        if (!readerPorduit.IsDBNull(40)) produit.FinEntentePrix = readerPorduit.GetDateTime(40);
                        if (!readerPorduit.IsDBNull(41)) produit.PrixEntente = readerPorduit.GetDecimal(41);
                        if (!readerPorduit.IsDBNull(42)) produit.CoutEntente = readerPorduit.GetDecimal(42);
                        if (!readerPorduit.IsDBNull(43)) produit.EscompteEntente = readerPorduit.GetDecimal(43);
                        if (!readerPorduit.IsDBNull(44)) produit.UrlHandle = readerPorduit.GetString(44);
                        if (!readerPorduit.IsDBNull(45)) produit.Epaisseur = readerPorduit.GetDecimal(45);
                        if (!readerPorduit.IsDBNull(46)) produit.EnMultipleDe = readerPorduit.GetDecimal(46);
                        if (!readerPorduit.IsDBNull(47)) produit.EmplacementPlancher = readerPorduit.GetString(47);
                        if (!readerPorduit.IsDBNull(48)) produit.TypeVente = readerPorduit.GetString(48);
                        if (!readerPorduit.IsDBNull(49)) produit.IdPays = readerPorduit.GetInt32(49);
                        if (!readerPorduit.IsDBNull(50)) produit.Fabricant = readerPorduit.GetString(50);
                        if (!readerPorduit.IsDBNull(51)) produit.Importateur = readerPorduit.GetString(51);
                        if (!readerPorduit.IsDBNull(52)) produit.PDSF = readerPorduit.GetDecimal(52);
                        if (!readerPorduit.IsDBNull(53)) produit.CodeHS = readerPorduit.GetString(53);
                        if (!readerPorduit.IsDBNull(54)) produit.Couvrance = readerPorduit.GetDecimal(54);
                        if (!readerPorduit.IsDBNull(55)) produit.FacteurMultipleProcede = readerPorduit.GetDecimal(55);
                        if (!readerPorduit.IsDBNull(56)) produit.Essence = readerPorduit.GetString(56);
                        if (!readerPorduit.IsDBNull(57)) produit.Grade = readerPorduit.GetString(57);
                        if (!readerPorduit.IsDBNull(58)) produit.Modele = readerPorduit.GetString(58);
                        if (!readerPorduit.IsDBNull(59)) produit.Surface = readerPorduit.GetString(59);
                        if (!readerPorduit.IsDBNull(60)) produit.Attache = readerPorduit.GetString(60);
                        if (!readerPorduit.IsDBNull(61)) produit.Etat = readerPorduit.GetString(61);
                        lstProduit.Add(produit);
                    }

                    cmd.Connection.Close();

                    // No parameter was added here, so Clear has nothing to remove.
                    cmd.Parameters.Clear();

                    return lstProduit;
                }
            }

            /// <summary>
            /// Recupere les descriptions francaises et anglaises du produit dont l'id est donne en parametre
            /// </summary>
            /// <param name="idProduit"></param>
            /// <returns></returns>
            public string[] GetDescProduitParId(int idProduit)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;

                    // At most one row is expected because the filter is on id. The select order
                    // puts descriptionfr first and descriptionan second.
                    cmd.CommandText = "select descriptionfr, descriptionan from produit where id = @id;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // If no product has this id, the caller still gets a two-element array, both
                    // elements empty strings.
                    string[] desc = new string[2] { string.Empty, String.Empty };
                    if (reader.Read())
                    {
                        // Index 0 holds the French description and index 1 the English one.
                        // GetString throws if either column is NULL.
                        desc[0] = reader.GetString(0);
                        desc[1] = reader.GetString(1);
                    }

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return desc;
                }
            }

            /// <summary>
            /// Verifie s'il existe un produit dont le numero est le meme que celui passe en parametre
            /// </summary>
            /// <param name="code"></param>
            /// <returns>True si ce produit existe, false sinon</returns> 
            public bool ExistParCode(string code)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@code", MySqlDbType.String).Value = code;

                    // Because LIKE is used, % and _ in code act as wildcards. For example, "AB%"
                    // matches every numero that starts with AB; without wildcards it is a plain
                    // match on numero.
                    cmd.CommandText = "select id from produit where numero like @code;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // HasRows is true as soon as at least one row matches, without reading any, so
                    // several matches give the same result as one.
                    bool exist = reader.HasRows;

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Verifie s'il existe un produit dont la description est la meme que celle passe en parametre et dont l'id est differente a celui en parametre
            /// </summary>
            /// <param name="description"></param>
            /// <param name="idProduit"></param>
            /// <returns>True s'il existe un autre produit avec cette description et False sinon</returns>
            public bool IsExistParDescription(string description, int idProduit)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = description;
                    // The id is bound as an integer and used only to exclude that product from the
                    // search.
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;

                    // Both language columns are tested, so a match in either counts. Excluding the
                    // id lets a caller editing product 42 pass 42, so its own description is not
                    // reported as a duplicate. An id that matches no product makes this behave
                    // like the one-argument overload.
                    cmd.CommandText = "select id from produit where (descriptionfr like @descrip or descriptionan like @descrip) and id <> @id;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // True means at least one other product carries a matching French or English
                    // description.
                    bool exist = reader.HasRows;

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            /// Verifie s'il existe un produit dont la description est la meme que celle passe en parametre
            /// </summary>
            /// <param name="description"></param>
            /// <returns>True s'il existe un produit avec cette description</returns>
            public bool IsExistParDescription(string description)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@descrip", MySqlDbType.String).Value = description;

                    // The same test without exclusion: the product being edited, if it exists,
                    // counts as a match. LIKE wildcards in description apply here as well.
                    cmd.CommandText = "select id from produit where (descriptionfr like @descrip or descriptionan like @descrip);";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Only the presence of a row is checked; the returned ids are not read.
                    bool exist = reader.HasRows;

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return exist;
                }
            }

            /// <summary>
            ///  Recupere l'id du produit dont l'id du stock est celui passé en paramètre
            /// </summary>
            /// <param name="idStock"></param>
            /// <returns>L'id du produit</returns>
            public int GetIdProduitParIdStock(int idStock)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idStock;

                    cmd.CommandText = "select idproduit from stock where id = @id;";

                    cmd.Connection.Open();

                    // ExecuteScalar returns the first column of the first row, or null when no
                    // stock row has this id.
                    var id = cmd.ExecuteScalar();

                    if (id == null)
                    {
                        cmd.Connection.Close();
                        // -1 tells the caller that no stock row was found, which keeps it apart
                        // from any real product id.
                        return -1;
                    }
                        

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    // The scalar comes back boxed, and Convert.ToInt32 turns it into the int the
                    // method returns.
                    return Convert.ToInt32(id);
                }
            }

            /// <summary>
            /// Recupere l'id de l'unite de vente du produit dont l'id est donne en parametre
            /// </summary>
            /// <param name="idProduit"></param>
            /// <returns></returns>
            public int GetIdUniteMesureParIdProduit(int idProduit)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;

                    // Despite the method name, the column read is unitemesureproduit of the
                    // product row.
                    cmd.CommandText = "select unitemesureproduit from produit where id = @id;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // 0 is returned when no product has this id, so a caller cannot tell a missing
                    // product from a stored value of 0.
                    int idUniteMesure = 0;

                    // At most one row is read; GetInt32 throws if the column is NULL.
                    if (reader.Read())
                        idUniteMesure = reader.GetInt32(0);

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return idUniteMesure;
                }
            }

            /// <summary>
            /// Recupere la date de creation du produit dont l'id est donne en parametre
            /// </summary>
            /// <param name="idProduit"></param>
            /// <returns></returns>
            public DateTime GetDateCreation(int idProduit)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;

                    cmd.CommandText = "select datecreation from produit where id = @id;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // Year 1, January 1 equals DateTime.MinValue. A caller can compare against it
                    // to detect that no product with this id exists.
                    DateTime date = new DateTime(1, 1, 1);

                    // The date is replaced only when a row is found; a NULL datecreation makes
                    // GetDateTime throw.
                    if (reader.Read())
                        date = reader.GetDateTime(0);

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return date;
                }
            }

            /// <summary>
            /// Recupere la liste des produits actifs presents dans au moins un detail de commande
            /// </summary>
            /// <returns></returns>
            public List<RENSATIX.Entites.Produit> getLstProduitsActifsCommandes()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    // The join keeps only active products referenced by at least one
                    // detail_commande line. GROUP BY p.id collapses the join, so a product used in
                    // ten order lines appears once.
                    cmd.CommandText = "SELECT p.* FROM produit AS p JOIN detail_commande AS dc ON dc.idProduit = p.id WHERE p.actif = 1 GROUP BY p.id;";

                    cmd.Connection.Open();

                    MySqlDataReader readerPorduit = cmd.ExecuteReader();

                    List<RENSATIX.Entites.Produit> lstProduit = new List<RENSATIX.Entites.Produit>();

                    while (readerPorduit.Read())
                    {
                        // The constructor reads columns 0 to 10 the same way as the other two
                        // lists.
                        RENSATIX.Entites.Produit produit = new RENSATIX.Entites.Produit(readerPorduit.GetInt32(0), readerPorduit.GetString(1),
                            readerPorduit.GetString(2), readerPorduit.GetString(3), readerPorduit.GetString(4), readerPorduit.GetString(5),
                            readerPorduit.GetInt32(6), readerPorduit.GetInt32(7), readerPorduit.GetDouble(8), readerPorduit.GetDouble(9),
                            readerPorduit.GetString(10));
                        // These are the same positional reads as the other lists, but they stop
                        // after CodeSolvaria.
                        produit.actif = Convert.ToBoolean(readerPorduit.GetInt16(11));
                        produit.Prix1 = readerPorduit.GetFloat(12);
                        produit.Prix2 = readerPorduit.GetFloat(13);
                        produit.Prix3 = readerPorduit.GetFloat(14);
                        produit.CUP = readerPorduit.GetString(15);
                        produit.ControleQuantite = (RENSATIX.Entites.Produit.ControleDeLaQuantite)readerPorduit.GetInt16(17);
                        produit.Style = readerPorduit.GetString(18);
                        produit.Couleur = readerPorduit.GetString(19);
                        produit.IdUniteAchat = readerPorduit.GetInt32(20);
                        produit.Longueur = readerPorduit.GetFloat(21);
                        produit.Largeur = readerPorduit.GetFloat(22);
                        produit.CoutPromotion = readerPorduit.GetFloat(23);
                        produit.PrixPromotion = readerPorduit.GetFloat(24);
                        produit.DuPromotion = readerPorduit.GetDateTime(25);
                        produit.AuPromotion = readerPorduit.GetDateTime(26);
                        produit.IgnorerReserve = Convert.ToBoolean(readerPorduit.GetInt16(27));
                        produit.ENFacturationForfaitaire = (RENSATIX.Entites.Produit.FacturationForfaitaire)readerPorduit.GetInt16(28);
                        produit.InstallationDetaille = Convert.ToBoolean(readerPorduit.GetInt16(29));
                        // Index 30 and 31 use the same null guards as in the full mapping.
                        if (!readerPorduit.IsDBNull(30)) produit.SurchargeAchat = readerPorduit.GetDecimal(30);
                        if (!readerPorduit.IsDBNull(31)) produit.FinPromoCoutant = readerPorduit.GetDateTime(31);
                        // Properties after CodeSolvaria (Collection, weights, price agreements and
                        // the rest) are not loaded here and keep their constructor values.
                        if (!readerPorduit.IsDBNull(32)) produit.CodeSolvaria = readerPorduit.GetString(32);

                        lstProduit.Add(produit);
                    }

                    // The list has already been filled, so closing here does not affect the
                    // products returned.
                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return lstProduit;
                }
            }

            /// <summary>
            /// Recupere si ce produit ignore les reserves dans la quantite dispo
            /// </summary>
            /// <param name="idProduit"></param>
            /// <returns>True s'il ignore, false sinon</returns>
            public bool GetIgnorerReserveDispo(int idProduit)
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    //declaration des parametres mysql
                    cmd.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;

                    // The flag is read for a single product chosen by id.
                    cmd.CommandText = "select ignorer_reserve_dispo from produit where id = @idProd;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    // false is returned when no product has this id, which matches a product whose
                    // flag is 0.
                    bool ignorer = false;
                    // Convert.ToBoolean on the smallint gives true for any non-zero stored value.
                    if (reader.Read())
                        ignorer = Convert.ToBoolean(reader.GetInt16(0));

                    cmd.Connection.Close();

                    cmd.Parameters.Clear();

                    return ignorer;
                }
            }

            /// <summary>
            /// Recupere la liste des differents formats
            /// </summary>
            /// <returns></returns>
            public List<string> GetFormats()
            {
                using (Connexion c = new Connexion(true))
                {
                    MySqlCommand cmd = c.MySqlCommande;

                    // The inner query keeps products whose largeur and longueur are both non-zero
                    // and joins them as text. For example, width 12 and length 24 give "12 X 24".
                    // DISTINCT applies to all three columns, so products sharing the same
                    // dimensions yield one entry. Ordering is numeric on width, then length: 6 X
                    // 36 comes before 12 X 24, even though a text sort would put "12" first.
                    cmd.CommandText = @"select distinct(Format), Largeur, Longueur from (select concat(p.largeur, ' X ', p.longueur) Format, p.largeur Largeur, p.longueur Longueur from produit as p where p.largeur <> 0 and p.longueur <> 0) x order by Largeur, Longueur;";

                    cmd.Connection.Open();

                    MySqlDataReader reader = cmd.ExecuteReader();

                    List<string> lstFormat = new List<string>();
                    // Only the Format text at index 0 is kept. Largeur and Longueur are selected
                    // so the query can order by them.
                    while (reader.Read())
                        lstFormat.Add(reader.GetString(0));

                    // No parameters were added, so none are cleared before returning the list.
                    cmd.Connection.Close();

                    return lstFormat;
                }
            }
        }
    }
}
