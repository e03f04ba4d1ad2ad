/*
 * Reads and updates product rows in a MySQL database through MySqlConnector. Each method creates
 * its own Connexion and uses the command it exposes: it binds parameters, sets the SQL, opens the
 * connection, reads or executes, then closes. Nothing is kept between calls. The list readers map
 * columns by ordinal position, and three of them use select p.*, so they depend on the physical
 * column order of the produit table. Methods with optional database and address arguments pass
 * them to the Connexion constructor so they can work on another database than the default one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RENSATIX.Entites;
using ProduitEntite = RENSATIX.Entites.Produit;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Produit
        {
            #region Fonctions

            /// <summary>
            /// Looks up the category id stored in categorieproduit for one product id, using the
            /// default connection.
            /// </summary>
            public int GetIdCategorieParProduit(int idProduit)
            {
                using (Connexion cnn = new Connexion())
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.CommandText = "select categorieproduit from produit where id = @idProd;";

                    cmd.Connection.Open();
                    // idCat starts at 0, so an id that matches no row returns 0 instead of
                    // throwing.
                    var reader = cmd.ExecuteReader(); int idCat = 0;
                    if (reader.Read())
                        idCat = reader.GetInt32(0);
                    // The connection is closed before the parameters are cleared, and both happen
                    // before the using block disposes the Connexion.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return idCat;
                }
            }

            /// <summary>
            /// Rempli la liste.
            /// </summary>
            /// <param name="affInactif">Affiche les produits inactifs</param>
            /// <param name="code">Code de produit</param>
            /// <param name="descrip">Description du produit</param>
            /// <param name="inclureInstallationDetaille">Inclure les produits qui font partie d'une installation détaillé sur les documents.</param>
            public List<ProduitEntite> GetLstInstallationPourRecherche(bool affInactif, string code, string descrip, bool inclureInstallationDetaille = true)
            {
                // Builds the SQL in pieces, adding a filter only for each argument that is
                // supplied, and returns one lightweight ProduitEntite per row with only number,
                // both descriptions, retail price, unit code and purchase cost filled in.
                using (Connexion cnn = new Connexion())
                {
                    var cmd = cnn.MySqlCommande;
                    if (!string.IsNullOrWhiteSpace(code))
                        cmd.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = string.Format("{0}%", code);
                    cmd.CommandText = "select p.numero, p.descriptionfr, p.descriptionan, stck.prixdetail, um.codefr, stck.coutachat " +
                                      "from categories as c join produit as p on p.categorieproduit = c.idcategories ";
                    if (!affInactif)
                        cmd.CommandText += "and p.actif = 1 ";

                    if (!inclureInstallationDetaille)
                        cmd.CommandText += " and p.installation_detaille = 0 ";

                    if (!string.IsNullOrWhiteSpace(code))
                        cmd.CommandText += "and p.numero like @code ";
                    if (!string.IsNullOrWhiteSpace(descrip))
                    {
                        // Splitting on spaces with RemoveEmptyEntries means repeated spaces create
                        // no empty words.
                        string[] recherche = descrip.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        int i = 0;
                        // Each word gets its own parameter and LIKE condition, and the conditions
                        // are joined with AND. For example, "tapis gris" binds @descrip0 =
                        // "%tapis%" and @descrip1 = "%gris%", so both words must appear, in any
                        // order, in the description column for the current language.
                        foreach (string rech in recherche)
                        {
                            // The postfix i++ makes the first name @descrip0, then @descrip1, and
                            // so on, so every word has a distinct parameter.
                            string nomParam = "@descrip" + i++;
                            cmd.Parameters.Add(nomParam, MySqlConnector.MySqlDbType.String).Value = "%" + rech + "%";
                            if (Langue.IsAnglais())
                                cmd.CommandText += "and p.descriptionan like " + nomParam + " ";
                            else
                                cmd.CommandText += "and p.descriptionfr like " + nomParam + " ";
                        }
                    }
                    // The WHERE clause comes only after all joins. It keeps categories whose
                    // aucune_incidence is 1 or 3. With inner joins, a product that has no stock
                    // row or no unite_vente row is left out. A product with several stock rows
                    // produces one entry per stock row.
                    cmd.CommandText += "join stock as stck on stck.idproduit = p.id join unite_vente as um on um.id = p.unitemesureproduit " +
                                       "where c.aucune_incidence = 1 or c.aucune_incidence = 3 order by p.numero;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var lst = new List<ProduitEntite>();
                    while (reader.Read())
                    {
                        var prod = new ProduitEntite();
                        // The ordinals follow the select list above: 0 numero, 1 descriptionfr, 2
                        // descriptionan, 3 prixdetail, 4 codefr, 5 coutachat.
                        prod.numero = reader.GetString(0);
                        prod.descriptionFr = reader.GetString(1);
                        prod.descriptionAn = reader.GetString(2);
                        prod.Prix = reader.GetDecimal(3);
                        prod.UM = reader.GetString(4);
                        prod.Cout = reader.GetDecimal(5);
                        lst.Add(prod);
                    }
                    cmd.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Returns every product whose category has aucune_incidence equal to 0. It can run
            /// against another database or address.
            /// </summary>
            public List<ProduitEntite> GetLstEscompteSurVente(string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    // The category filter is bound as a parameter with the literal value 0, unlike
                    // GetLstFraisLivraison, which binds an enum value.
                    cmd.Parameters.Add("@trans", MySqlConnector.MySqlDbType.Int16).Value = 0;
                    cmd.CommandText = "select p.* from produit as p join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence = @trans;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var lst = new List<ProduitEntite>();
                    while (reader.Read())
                    {
                        // The constructor takes columns 0 to 10 by position. The property
                        // assignments that follow read further columns by position as well. Column
                        // 16 and columns 32 to 37 are not read here, so adding or reordering
                        // columns in produit shifts every index below.
                        var prod = new ProduitEntite(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        prod.actif = Convert.ToBoolean(reader.GetInt16(11));
                        prod.Prix1 = reader.GetFloat(12);
                        prod.Prix2 = reader.GetFloat(13);
                        prod.Prix3 = reader.GetFloat(14);
                        prod.CUP = reader.GetString(15);
                        prod.ControleQuantite = (ProduitEntite.ControleDeLaQuantite)reader.GetInt16(17);
                        prod.Style = reader.GetString(18);
                        prod.Couleur = reader.GetString(19);
                        prod.IdUniteAchat = reader.GetInt32(20);
                        prod.Longueur = reader.GetFloat(21);
                        prod.Largeur = reader.GetFloat(22);
                        prod.CoutPromotion = reader.GetFloat(23);
                        prod.PrixPromotion = reader.GetFloat(24);
                        prod.DuPromotion = reader.GetDateTime(25);
                        prod.AuPromotion = reader.GetDateTime(26);
                        prod.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        prod.ENFacturationForfaitaire = (ProduitEntite.FacturationForfaitaire)reader.GetInt16(28);
                        prod.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        // Only columns 30 and 31 are checked for NULL here. When either is NULL,
                        // its property keeps whatever value ProduitEntite gives it by default.
                        if (!reader.IsDBNull(30))
                            prod.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31))
                            prod.FinPromoCoutant = reader.GetDateTime(31);
                        // Column 38 is read directly as a boolean, with no NULL check.
                        prod.EstNonTaxable = reader.GetBoolean(38);
                        lst.Add(prod);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Same mapping as GetLstEscompteSurVente, but it filters on the category whose
            /// aucune_incidence equals the transport value of Categories.AucuneIncidenceInv. It
            /// always uses the default connection.
            /// </summary>
            public List<ProduitEntite> GetLstFraisLivraison()
            {
                using (Connexion cnn = new Connexion())
                {
                    var cmd = cnn.MySqlCommande;
                    // The enum is cast to int so the parameter receives its numeric value, which
                    // is compared to aucune_incidence.
                    cmd.Parameters.Add("@trans", MySqlConnector.MySqlDbType.Int16).Value = (int)Entites.Categories.AucuneIncidenceInv.transport;
                    cmd.CommandText = "select p.* from produit as p join categories as c on c.idcategories = p.categorieproduit and c.aucune_incidence = @trans;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var lst = new List<ProduitEntite>();
                    while (reader.Read())
                    {
                        var prod = new ProduitEntite(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        prod.actif = Convert.ToBoolean(reader.GetInt16(11));
                        prod.Prix1 = reader.GetFloat(12);
                        prod.Prix2 = reader.GetFloat(13);
                        prod.Prix3 = reader.GetFloat(14);
                        prod.CUP = reader.GetString(15);
                        prod.ControleQuantite = (ProduitEntite.ControleDeLaQuantite)reader.GetInt16(17);
                        prod.Style = reader.GetString(18);
                        prod.Couleur = reader.GetString(19);
                        prod.IdUniteAchat = reader.GetInt32(20);
                        prod.Longueur = reader.GetFloat(21);
                        prod.Largeur = reader.GetFloat(22);
                        prod.CoutPromotion = reader.GetFloat(23);
                        prod.PrixPromotion = reader.GetFloat(24);
                        prod.DuPromotion = reader.GetDateTime(25);
                        prod.AuPromotion = reader.GetDateTime(26);
                        prod.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        prod.ENFacturationForfaitaire = (ProduitEntite.FacturationForfaitaire)reader.GetInt16(28);
                        prod.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        if (!reader.IsDBNull(30))
                            prod.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31))
                            prod.FinPromoCoutant = reader.GetDateTime(31);
                        // Unlike GetLstEscompteSurVente, column 38 is not read, so EstNonTaxable
                        // keeps its default on these products.
                        lst.Add(prod);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Sets numero for one product id. Nothing is returned, and an id with no matching row
            /// changes nothing.
            /// </summary>
            public void UpdateCodeProduit(int idProd, string newCode, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    cmd.Parameters.Add("@code", MySqlConnector.MySqlDbType.String).Value = newCode;
                    cmd.CommandText = "update produit set numero = @code where id = @idProd;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Moves every product of one category to another in a single UPDATE on the default
            /// connection. This is, for example, what is needed before a category is removed or
            /// merged. If both ids are equal, the rows keep the same value.
            /// </summary>
            public void UpdateCategorieproduitPourTouteUneCategorie(int idCatAChanger, int idNouvelleCat)
            {
                using (Connexion cnn = new Connexion())
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idCatAChanger", MySqlConnector.MySqlDbType.Int32).Value = idCatAChanger;
                    cmd.Parameters.Add("@idNouvelleCat", MySqlConnector.MySqlDbType.Int32).Value = idNouvelleCat;
                    cmd.CommandText = "update produit set categorieproduit = @idNouvelleCat where categorieproduit = @idCatAChanger;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>
            /// Retourne la valeur en stock en coutachat et en prix de détail.
            /// </summary>
            public decimal[] GetValeurEnInventaire(int idProduit, string database = null, string address = null)
            {
                // Returns an array of two values. Index 0 is the stock value at cost and index 1
                // is the value at retail price, both summed over every stock location of the
                // product.
                using (Connexion cnn = new Connexion(database, address))
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // For each localisationstock row, the quantity is multiplied by a unit cost.
                    // The cost is stck.coutachat when the category has mode_reservation 0 or
                    // aucune_incidence 5, and p.coutmoyen otherwise. A NULL quantity counts as 0.
                    // Both sums are cast to decimal(9,2). Example: locations holding 3 and 2 units
                    // with coutachat 10.00 and prixdetail 15.00 give [50.00, 75.00].
                    cmd.CommandText = "select cast(sum(if (ls.quantite is null, 0, ls.Quantite * (if (c.mode_reservation = 0 or c.aucune_incidence = 5, stck.coutachat, p.coutmoyen)))) as decimal(9,2)), " +
                                      "cast(sum(if (ls.quantite is null, 0, ls.quantite * stck.prixdetail)) as decimal(9,2)) " +
                                      "from stock as stck join produit as p on p.id = @idProd join categories as c on c.idcategories = p.categorieproduit join localisationstock as ls on ls.idstock = stck.id where stck.idproduit = @idProd;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    // A new decimal array starts at zeros. A product with no location rows makes
                    // SUM return NULL, and the IsDBNull checks then leave both values at 0.
                    var montants = new decimal[2];
                    if (reader.Read())
                    {
                        if (!reader.IsDBNull(0))
                            montants[0] = reader.GetDecimal(0);
                        if (!reader.IsDBNull(1))
                            montants[1] = reader.GetDecimal(1);
                    }
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return montants;
                }
            }

            /// <summary>
            /// Returns every product of one category with the fullest mapping in this class. It
            /// reads columns 0 to 61 except 16, again by ordinal position from select *.
            /// </summary>
            public List<ProduitEntite> GetLstProduitParCategorie(int idCategorie)
            {
                using (Connexion cnn = new Connexion())
                {
                    var cmd = cnn.MySqlCommande;
                    cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCategorie;
                    cmd.CommandText = "select * from produit where categorieproduit = @idCat;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();
                    var list = new List<ProduitEntite>();
                    while (reader.Read())
                    {
                        // The first block matches the other list readers column for column.
                        // Columns from 32 onward are read only here, mostly with a NULL check.
                        var prod = new ProduitEntite(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetString(3), reader.GetString(4), reader.GetString(5), reader.GetInt32(6), reader.GetInt32(7), reader.GetDouble(8), reader.GetDouble(9), reader.GetString(10));
                        prod.actif = Convert.ToBoolean(reader.GetInt16(11));
                        prod.Prix1 = reader.GetFloat(12);
                        prod.Prix2 = reader.GetFloat(13);
                        prod.Prix3 = reader.GetFloat(14);
                        prod.CUP = reader.GetString(15);
                        prod.ControleQuantite = (ProduitEntite.ControleDeLaQuantite)reader.GetInt16(17);
                        prod.Style = reader.GetString(18);
                        prod.Couleur = reader.GetString(19);
                        prod.IdUniteAchat = reader.GetInt32(20);
                        prod.Longueur = reader.GetFloat(21);
                        prod.Largeur = reader.GetFloat(22);
                        prod.CoutPromotion = reader.GetFloat(23);
                        prod.PrixPromotion = reader.GetFloat(24);
                        prod.DuPromotion = reader.GetDateTime(25);
                        prod.AuPromotion = reader.GetDateTime(26);
                        prod.IgnorerReserve = Convert.ToBoolean(reader.GetInt16(27));
                        prod.ENFacturationForfaitaire = (ProduitEntite.FacturationForfaitaire)reader.GetInt16(28);
                        prod.InstallationDetaille = Convert.ToBoolean(reader.GetInt16(29));
                        if (!reader.IsDBNull(30))
                            prod.SurchargeAchat = reader.GetDecimal(30);
                        if (!reader.IsDBNull(31))
                            prod.FinPromoCoutant = reader.GetDateTime(31);
                        if (!reader.IsDBNull(32))
                            prod.CodeSolvaria = reader.GetString(32);
                        if (!reader.IsDBNull(33))
                            prod.Collection = reader.GetString(33);
                        if (!reader.IsDBNull(34))
                            prod.Poid = reader.GetDecimal(34);
                        if (!reader.IsDBNull(35))
                            prod.UniteMesurePoid = (ProduitEntite.MesurePoid)reader.GetInt16(35);
                        // Column 36 is cast to TypeConversion without a NULL check, unlike the
                        // optional columns around it.
                        prod.ConversionMetreCarre = (ProduitEntite.TypeConversion)reader.GetInt16(36);
                        if (!reader.IsDBNull(37))
                            prod.EscomptePromotion = reader.GetDecimal(37);
                        // Column 38 is read as a boolean with no NULL check, as in
                        // GetLstEscompteSurVente.
                        prod.EstNonTaxable = reader.GetBoolean(38);
                        if (!reader.IsDBNull(39))
                            prod.DebutEntentePrix = reader.GetDateTime(39);
                        if (!reader.IsDBNull(40))
                            prod.FinEntentePrix = reader.GetDateTime(40);
                        if (!reader.IsDBNull(41))
                            prod.PrixEntente = reader.GetDecimal(41);
                        if (!reader.IsDBNull(42))
                            prod.CoutEntente = reader.GetDecimal(42);
                        if (!reader.IsDBNull(43))
                            prod.EscompteEntente = reader.GetDecimal(43);
                        if (!reader.IsDBNull(44))
                            prod.UrlHandle = reader.GetString(44);
                        if (!reader.IsDBNull(45))
                            prod.Epaisseur = reader.GetDecimal(45);
                        if (!reader.IsDBNull(46))
                            prod.EnMultipleDe = reader.GetDecimal(46);
                        if (!reader.IsDBNull(47))
                            prod.EmplacementPlancher = reader.GetString(47);
                        if (!reader.IsDBNull(48))
                            prod.TypeVente = reader.GetString(48);
                        if (!reader.IsDBNull(49))
                            prod.IdPays = reader.GetInt32(49);
                        if (!reader.IsDBNull(50))
                            prod.Fabricant = reader.GetString(50);
                        if (!reader.IsDBNull(51))
                            prod.Importateur = reader.GetString(51);
                        if (!reader.IsDBNull(52))
                            prod.PDSF = reader.GetDecimal(52);
                        if (!reader.IsDBNull(53))
                            prod.CodeHS = reader.GetString(53);
                        if (!reader.IsDBNull(54))
                            prod.Couvrance = reader.GetDecimal(54);
                        if (!reader.IsDBNull(55))
                            prod.FacteurMultipleProcede = reader.GetDecimal(55);
                        if (!reader.IsDBNull(56))
                            prod.Essence = reader.GetString(56);
                        if (!reader.IsDBNull(57))
                            prod.Grade = reader.GetString(57);
                        if (!reader.IsDBNull(58))
                            prod.Modele = reader.GetString(58);
                        if (!reader.IsDBNull(59))
                            prod.Surface = reader.GetString(59);
                        if (!reader.IsDBNull(60))
                            prod.Attache = reader.GetString(60);
                        if (!reader.IsDBNull(61))
                            prod.Etat = reader.GetString(61);
                        // Each row becomes one ProduitEntite, so the list order is the order the
                        // database returns, since the query has no ORDER BY.
                        list.Add(prod);
                    }
                    // Closing and clearing follow the same order as in the other methods of this
                    // class.
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                    return list;
                }
            }

            #endregion
        }
    }
}
