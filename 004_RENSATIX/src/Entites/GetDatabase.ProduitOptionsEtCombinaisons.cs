/*
 * Reads product data from a MySQL database for the nested Produit part of GetDatabase. It covers
 * lists of product ids flagged by their French description, the options and sub-options of a
 * product, and the variant combinations built from up to three sub-options. Every method follows
 * the same sequence: build a Connexion, take its MySqlCommande, add any parameters, set the SQL,
 * open the connection, read rows into entity objects, then close the connection and clear the
 * parameters before returning. Most queries use select * and read columns by position, so the
 * mapping depends on each table's physical column order. Object lookups return null when nothing
 * matches, and list lookups return an empty list.
 */
using MySqlConnector;
using static ShopifySync.Synchronisation;
using System.Collections.Generic;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Produit

        public partial class Produit
        {
            #region Produit liste

            /// <summary>
            /// Collects the ids of products whose French description contains two asterisks and
            /// also the text RETIR. In a MySQL LIKE pattern the asterisk is an ordinary character,
            /// so '%**%' needs a literal '**' somewhere in the text. Because '%RETIR%' matches
            /// anything '%RETIRÉ%' matches, RETIRÉ with or without the accent qualifies. Returns an
            /// empty list when no row matches.
            /// </summary>
            public List<int> GetLstProduitRetire()
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.CommandText = @"select p.id from produit as p where descriptionfr like '%**%' AND (descriptionfr LIKE '%RETIRÉ%' OR descriptionfr LIKE '%RETIR%');";
                    // The connection is opened only after the command text is set, and it is
                    // closed only after the reader has been fully drained.
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<int> listeRetirerNew = new List<int>();
                    while (monReader.Read())
                    {
                        // Column 0 is p.id, the only column selected.
                        listeRetirerNew.Add(monReader.GetInt32(0));
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return listeRetirerNew;
                }
            }

            /// <summary>
            /// Same shape as GetLstProduitRetire, but it collects ids of products whose French
            /// description holds a literal '**' and the text DISC anywhere. For example, '** DISC'
            /// or '** DISCONTINUÉ' both match. Returns an empty list when none match.
            /// </summary>
            public List<int> GetLstProduitDiscontinue()
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.CommandText = @"select p.id from produit as p where descriptionfr like '%**%' AND (descriptionfr LIKE '%DISC%');";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<int> listeDisconNew = new List<int>();
                    while (monReader.Read())
                    {
                        listeDisconNew.Add(monReader.GetInt32(0));
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return listeDisconNew;
                }
            }

            #endregion Produit liste

            #region Option

            /// <summary>
            /// Loads one produit_option row by idoption. Columns 0 and 1 go to the Option
            /// constructor, and columns 2 to 4 fill Ordre, NomFr and NomAn. Returns null when no
            /// row has that id; if several did, only the first one read is used.
            /// </summary>
            public Entites.Produit.Option GetOption(int idOption)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    // The id travels as a typed Int32 parameter rather than being spliced into the
                    // SQL text.
                    Mycom.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                    Mycom.CommandText = @"select * from produit_option where idoption = @idOpt;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    Entites.Produit.Option myOption = null;
                    if (monReader.Read())
                    {
                        myOption = new Entites.Produit.Option(monReader.GetInt32(0), monReader.GetInt32(1));
                        myOption.Ordre = monReader.GetInt16(2);
                        // GetString throws on a NULL value, so the French and English names are
                        // expected to be filled for every option row.
                        myOption.NomFr = monReader.GetString(3);
                        myOption.NomAn = monReader.GetString(4);
                    }
                    Mycom.Connection.Close();
                    // Clearing after the close removes the @idOpt parameter added above, so it
                    // does not stay on the command object after this call.
                    Mycom.Parameters.Clear();

                    return myOption;
                }
            }

            /// <summary>
            /// Retourne toutes les options d'un produit.
            /// </summary>
            /// <param name="address">Default value for Server else the Prod Server IP address.</param>
            public List<Entites.Produit.Option> GetOptionsParProduit(int idProduit, string database = null, string address = null)
            {
                // The optional database and address are handed to Connexion unchanged, which lets
                // the same query run against another database or server.
                using (Connexion MysqlConn = new Connexion(database, address, true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idProduit", MySqlDbType.Int32).Value = idProduit;
                    Mycom.CommandText = @"select * from produit_option where idproduit = @idProduit;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option> myOptions = new List<Entites.Produit.Option>();
                    // Each row becomes a new Option mapped exactly as in GetOption. The list keeps
                    // whatever order the database returns, since the query has no order by.
                    while (monReader.Read())
                    {
                        Entites.Produit.Option myOption = new Entites.Produit.Option(monReader.GetInt32(0), monReader.GetInt32(1));
                        myOption.Ordre = monReader.GetInt16(2);
                        myOption.NomFr = monReader.GetString(3);
                        myOption.NomAn = monReader.GetString(4);
                        myOptions.Add(myOption);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myOptions;
                }
            }

            #endregion Option

            #region Sous-option

            /// <summary>
            /// Same mapping as GetOption, but it reads produit_sous_option keyed on idsous_option
            /// and forwards the optional database and address to Connexion. Returns null when the
            /// id is absent.
            /// </summary>
            public Entites.Produit.Option.SousOption GetSousOption(int idSousOption, string database = null, string address = null)
            {
                using (Connexion MysqlConn = new Connexion(database, address, true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idSousOpt", MySqlDbType.Int32).Value = idSousOption;
                    Mycom.CommandText = @"select * from produit_sous_option where idsous_option = @idSousOpt;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    Entites.Produit.Option.SousOption mySousOption = null;
                    if (monReader.Read())
                    {
                        mySousOption = new Entites.Produit.Option.SousOption(monReader.GetInt32(0), monReader.GetInt32(1));
                        mySousOption.Ordre = monReader.GetInt16(2);
                        mySousOption.NomFr = monReader.GetString(3);
                        mySousOption.NomAn = monReader.GetString(4);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return mySousOption;
                }
            }

            /// <summary>
            /// Retourne toutes les sous-options d'une option.
            /// </summary>
            /// <param name="address">Default value for Server else the Prod Server IP address.</param>
            public List<Entites.Produit.Option.SousOption> GetSousOptionsParOption(int idOption, string database = null, string address = null)
            {
                using (Connexion MysqlConn = new Connexion(database, address, true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                    // Filters on the parent option id, not on the sub-option id. Rows are not
                    // sorted by ordre here.
                    Mycom.CommandText = @"select * from produit_sous_option where idoption = @idOpt;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option.SousOption> mySousOptions = new List<Entites.Produit.Option.SousOption>();
                    while (monReader.Read())
                    {
                        Entites.Produit.Option.SousOption mySousOption = new Entites.Produit.Option.SousOption(monReader.GetInt32(0), monReader.GetInt32(1));
                        mySousOption.Ordre = monReader.GetInt16(2);
                        mySousOption.NomFr = monReader.GetString(3);
                        mySousOption.NomAn = monReader.GetString(4);
                        mySousOptions.Add(mySousOption);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return mySousOptions;
                }
            }

            /// <summary>
            /// Computes the ordre for a new sub-option of idOption as the highest existing ordre
            /// plus one. With existing ordres 1, 2 and 5, the query returns 5 and the method
            /// returns 6. With no sub-options the reader is empty, prochainOrdre stays 0, and the
            /// result is 1.
            /// </summary>
            public int GetProchainOrdreSousOption(int idOption)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                    // Sorting descending with limit 1 yields only the maximum, so gaps such as 3
                    // and 4 in the example above are never reused.
                    Mycom.CommandText = @"select ordre from produit_sous_option where idoption = @idOpt order by ordre desc limit 1;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    int prochainOrdre = 0;
                    if (monReader.Read()) prochainOrdre = monReader.GetInt16(0);
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();
                    // The increment runs whether or not a row was read, which is what turns an
                    // empty result into 1.
                    prochainOrdre++;

                    return prochainOrdre;
                }
            }

            #endregion Sous-option

            #region Combinaison

            /// <summary>
            /// Loads every combination whose idproduit_maitre is the given product, mapping columns
            /// 0 to 13 except 12. Nullable columns 4 and 7 to 10 are assigned only when not NULL,
            /// so those properties otherwise keep their default. Columns 5, 6, 11 and 13 are read
            /// unconditionally.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduit(int idProduit, string database = null, string address = null)
            {
                using (Connexion MysqlConn = new Connexion(database, address, true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    Mycom.CommandText = @"select * from produit_sous_option_combinaison where idproduit_maitre = @idProd;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option.Combinaison> myCombinaisons = new List<Entites.Produit.Option.Combinaison>();
                    while (monReader.Read())
                    {
                        // Columns 0 to 3 are read with GetInt32, which throws on NULL, so every
                        // combination row must hold values there.
                        Entites.Produit.Option.Combinaison myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        // The smallint is cast straight to MesurePoid; C# accepts any number in
                        // that cast, even one with no named member.
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        // Convert.ToBoolean on a short returns false for 0 and true for any other
                        // value, so a stored 1 or 2 both mean true.
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));

                        myCombinaisons.Add(myCombinaison);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaisons;
                }
            }

            /// <summary>
            /// Finds the combination tied to a Shopify variant id in the given boutique and maps it
            /// like GetCombinaisonsParProduit. Returns null when no row matches.
            /// </summary>
            public Entites.Produit.Option.Combinaison GetCombinaisonParShopifyId(long idShopify, Boutique boutiqueDeLaCommandeEnLigne)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    // The id is bound as Int64, the same width as the GetInt64 read of column 10.
                    Mycom.Parameters.Add("@id", MySqlDbType.Int64).Value = idShopify;
                    // The boutique picks which id column to match. SurfaceMagasin searches
                    // idshopify_variant and Dravono searches idshopify_boutique2. ShopifyVariant
                    // on the result is always filled from column 10, whichever column matched.
                    if (boutiqueDeLaCommandeEnLigne == Boutique.SurfaceMagasin)
                        Mycom.CommandText = @"select * from produit_sous_option_combinaison where idshopify_variant = @id;";
                    else if (boutiqueDeLaCommandeEnLigne == Boutique.Dravono)
                        Mycom.CommandText = @"select * from produit_sous_option_combinaison where idshopify_boutique2 = @id;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    Entites.Produit.Option.Combinaison myCombinaison = null;
                    if (monReader.Read())
                    {
                        myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaison;
                }
            }

            /// <summary>
            /// Looks up the combination made of exactly these three sub-option ids, and all three
            /// must match. A 0 passed for a slot matches only rows storing 0 in that slot. Returns
            /// the first row read, or null when there is none.
            /// </summary>
            public Entites.Produit.Option.Combinaison GetCombinaison(int idSousOpt01, int idSousOpt02, int idSousOpt03)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idSousOpt01", MySqlDbType.Int32).Value = idSousOpt01;
                    Mycom.Parameters.Add("@idSousOpt02", MySqlDbType.Int32).Value = idSousOpt02;
                    Mycom.Parameters.Add("@idSousOpt03", MySqlDbType.Int32).Value = idSousOpt03;
                    Mycom.CommandText = @"select * from produit_sous_option_combinaison where idsous_option_01 = @idSousOpt01 and idsous_option_02 = @idSousOpt02 and idsous_option_03 = @idSousOpt03;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    Entites.Produit.Option.Combinaison myCombinaison = null;
                    if (monReader.Read())
                    {
                        myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaison;
                }
            }

            /// <summary>
            /// Builds the combination list for display. It reads the same columns 0 to 13 as
            /// GetCombinaisonsParProduit, plus column 14 as DateEnVigueurEnLigne. It adds the
            /// French and English names of the three sub-options, the linked product's numero, and
            /// a price taken from stock when one exists.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitPourAffichage(int idProduit)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    // The last selected expression is the prixdetail of the stock row with the
                    // highest id for the combination's idproduit, or c.prix when that is NULL. For
                    // example, stock rows with ids 5 and 9 give the price from row 9. When
                    // c.idproduit is NULL, or no stock row exists, the subquery yields NULL and
                    // c.prix is used.
                    Mycom.CommandText = @"select c.*, opt01.nom_fr, opt01.nom_an, opt02.nom_fr, opt02.nom_an, opt03.nom_fr, opt03.nom_an, p.numero, ifnull((select stck.prixdetail from stock as stck where stck.idproduit = c.idproduit order by stck.id desc limit 1),c.prix) from produit_sous_option_combinaison as c
                                            left join produit_sous_option as opt01 on opt01.idsous_option = c.idsous_option_01
                                            left join produit_sous_option as opt02 on opt02.idsous_option = c.idsous_option_02
                                            left join produit_sous_option as opt03 on opt03.idsous_option = c.idsous_option_03
                                            left join produit as p on p.id = c.idproduit
                                            where c.idproduit_maitre = @idProd;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option.Combinaison> myCombinaisons = new List<Entites.Produit.Option.Combinaison>();
                    while (monReader.Read())
                    {
                        Entites.Produit.Option.Combinaison myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));

                        // Indexes 0 to 14 belong to c.*, so the joined values start at 15:
                        // sub-option names in 15 to 20, p.numero in 21 and the price in 22. This
                        // numbering shifts if the combination table gains or loses a column.
                        if (!monReader.IsDBNull(14)) myCombinaison.DateEnVigueurEnLigne = monReader.GetDateTime(14);
                        // A left join leaves these names NULL when no produit_sous_option row has
                        // the slot's id, and the matching property is then left unset.
                        if (!monReader.IsDBNull(15)) myCombinaison.SousOption01Fr = monReader.GetString(15);
                        if (!monReader.IsDBNull(16)) myCombinaison.SousOption01An = monReader.GetString(16);
                        if (!monReader.IsDBNull(17)) myCombinaison.SousOption02Fr = monReader.GetString(17);
                        if (!monReader.IsDBNull(18)) myCombinaison.SousOption02An = monReader.GetString(18);
                        if (!monReader.IsDBNull(19)) myCombinaison.SousOption03Fr = monReader.GetString(19);
                        if (!monReader.IsDBNull(20)) myCombinaison.SousOption03An = monReader.GetString(20);
                        // The product join is also a left join, so CodeProduit stays unset when
                        // idproduit is NULL or points to no produit row.
                        if (!monReader.IsDBNull(21)) myCombinaison.CodeProduit = monReader.GetString(21);

                        // Replaces the Prix read from column 6 with the stock-based price. Column
                        // 6 was already read without a NULL check, so the ifnull fallback to
                        // c.prix keeps this value non-NULL.
                        myCombinaison.Prix = monReader.GetDecimal(22);

                        myCombinaisons.Add(myCombinaison);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaisons;
                }
            }

            /// <summary>
            /// Returns the product's combinations whose first sub-option slot holds 0, mapped like
            /// GetCombinaisonsParProduit. Returns an empty list when none match.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption01AZero(int idProduit)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    Mycom.CommandText = @"select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_01 = 0;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option.Combinaison> myCombinaisons = new List<Entites.Produit.Option.Combinaison>();
                    while (monReader.Read())
                    {
                        Entites.Produit.Option.Combinaison myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));

                        myCombinaisons.Add(myCombinaison);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaisons;
                }
            }

            /// <summary>
            /// Same as GetCombinaisonsParProduitEtIdSousOption01AZero, but it filters on
            /// idsous_option_02 = 0 instead of the first slot.
            /// </summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption02AZero(int idProduit)
            {
                using (Connexion MysqlConn = new Connexion(true))
                {
                    MySqlCommand Mycom = MysqlConn.MySqlCommande;
                    Mycom.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                    Mycom.CommandText = @"select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_02 = 0;";
                    Mycom.Connection.Open();
                    MySqlDataReader monReader = Mycom.ExecuteReader();
                    List<Entites.Produit.Option.Combinaison> myCombinaisons = new List<Entites.Produit.Option.Combinaison>();
                    while (monReader.Read())
                    {
                        Entites.Produit.Option.Combinaison myCombinaison = new Entites.Produit.Option.Combinaison(monReader.GetInt32(0), monReader.GetInt32(1), monReader.GetInt32(2), monReader.GetInt32(3));
                        if (!monReader.IsDBNull(4)) myCombinaison.IdProduit = monReader.GetInt32(4);
                        myCombinaison.Cout = monReader.GetDecimal(5);
                        myCombinaison.Prix = monReader.GetDecimal(6);
                        if (!monReader.IsDBNull(7)) myCombinaison.PrixComparer = monReader.GetDecimal(7);
                        if (!monReader.IsDBNull(8)) myCombinaison.Poid = monReader.GetDecimal(8);
                        if (!monReader.IsDBNull(9)) myCombinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)monReader.GetInt16(9);
                        if (!monReader.IsDBNull(10)) myCombinaison.ShopifyVariant = monReader.GetInt64(10);
                        myCombinaison.Desactiver = System.Convert.ToBoolean(monReader.GetInt16(11));
                        myCombinaison.RetarderSynchro = System.Convert.ToBoolean(monReader.GetInt16(13));

                        myCombinaisons.Add(myCombinaison);
                    }
                    Mycom.Connection.Close();
                    Mycom.Parameters.Clear();

                    return myCombinaisons;
                }
            }

            #endregion Combinaison
        }

        #endregion Produit
    }
}
