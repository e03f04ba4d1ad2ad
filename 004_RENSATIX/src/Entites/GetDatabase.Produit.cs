/*
 * Reads and updates product option combinations, their images, option and sub-option name checks,
 * supplier links and batch-label stock data in a MySQL database. Each method opens its own
 * Connexion in a using block and takes its MySqlCommande. It adds typed parameters, sets the SQL,
 * opens the connection, then either reads rows into entity objects or executes an update. It then
 * closes the connection and clears the parameters before returning. The methods keep no fields, so
 * calls are independent and need no particular order. Several queries use select * and map columns
 * by position, so they depend on the table's column order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        ///<summary>Regroup when possible requetes with idproduit.</summary>
        public partial class Produit
        {
            /// <summary>Retourne les combinaisons d'un produit qui ne sont pas relier aux options (idSousOption03 = 0).</summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption03AZero(int idProduit)
            {
                // Pooling is requested explicitly. The using block disposes the Connexion when the
                // method leaves, whether it returns normally or a query throws.
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // A zero in idsous_option_03 marks an unassigned third slot, so this returns
                    // only the rows of the master product whose third sub-option has not been set.
                    cmd.CommandText = "select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_03 = 0;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    List<Entites.Produit.Option.Combinaison> lstResultat = new List<Entites.Produit.Option.Combinaison>();
                    while (reader.Read())
                    {
                        // The first four columns go to the constructor by position, so the table's
                        // column order must match the constructor's parameter order.
                        var combinaison = new Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                        // Only the nullable columns are guarded with IsDBNull. Cost and price
                        // (columns 5 and 6) are read directly, so a NULL there would make
                        // GetDecimal throw.
                        if (!reader.IsDBNull(4)) combinaison.IdProduit = reader.GetInt32(4);
                        combinaison.Cout = reader.GetDecimal(5);
                        combinaison.Prix = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7)) combinaison.PrixComparer = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8)) combinaison.Poid = reader.GetDecimal(8);
                        // The stored small integer is cast straight to MesurePoid without checking
                        // that it is a defined member of the enum.
                        if (!reader.IsDBNull(9)) combinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(9);
                        if (!reader.IsDBNull(10)) combinaison.ShopifyVariant = reader.GetInt64(10);
                        // Convert.ToBoolean maps 0 to false and any other value to true, so a
                        // stored 1 or 2 both mean disabled.
                        combinaison.Desactiver = Convert.ToBoolean(reader.GetInt16(11));
                        // Column 12 is skipped here. GetCombinaisonsParProduitPourLog reads it as
                        // the second Shopify variant id.
                        combinaison.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(13));
                        lstResultat.Add(combinaison);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // When no row matches, the result is an empty list, not null.
                    return lstResultat;
                }
            }

            /// <summary>Retourne la liste des combinaisons d'un produit matre avec ses images associées.</summary>
            public List<Entites.Produit.Option.Combinaison.Image> GetLstImageDesCombinaisonsParProduitMaitre(int idProduitMaitre)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idProduitMaitre;
                    // The inner join matches a combination's three sub-option ids against image
                    // rows and keeps only combinations whose desactiver is 0. A combination with
                    // three images gives three rows, and a combination with none gives no row.
                    cmd.CommandText = "select img.idsous_option_01 IdSousOption01, img.idsous_option_02 IdSousOption02, img.idsous_option_03 IdSousOption03, img.idimage IdImage from produit_sous_option_combinaison as combi join produit_sous_option_combinaison_image as img on img.idsous_option_01 = combi.idsous_option_01 and img.idsous_option_02 = combi.idsous_option_02 and img.idsous_option_03 = combi.idsous_option_03 where combi.idproduit_maitre = @id and combi.desactiver = 0;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    List<Entites.Produit.Option.Combinaison.Image> lstResultat = new List<Entites.Produit.Option.Combinaison.Image>();
                    while (reader.Read())
                    {
                        // The four fields are filled by position from the aliased columns in the
                        // select list, so the select order and these reads must stay aligned.
                        Entites.Produit.Option.Combinaison.Image img = new Entites.Produit.Option.Combinaison.Image();
                        img.IdSousOption01 = reader.GetInt32(0);
                        img.IdSousOption02 = reader.GetInt32(1);
                        img.IdSousOption03 = reader.GetInt32(2);
                        img.IdImage = reader.GetInt32(3);
                        lstResultat.Add(img);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // An empty list is returned when no active combination of the master has an
                    // image.
                    return lstResultat;
                }
            }

            /// <summary>Retourne la combinaison d'un produit par ses options</summary>
            /// <param name="database">null = base de donnée en cour</param>
            public Entites.Produit.Option.Combinaison GetCombinaisonParIdSousOptions(int idsousoption01, int idsousoption02, int idsousoption03, string database = null, string address = null)
            {
                // The database and address arguments go straight to Connexion. Per the documented
                // parameter, null targets the current database.
                using (Connexion cn = new Connexion(database, address, pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@so1", MySqlConnector.MySqlDbType.Int32).Value = idsousoption01;
                    cmd.Parameters.Add("@so2", MySqlConnector.MySqlDbType.Int32).Value = idsousoption02;
                    cmd.Parameters.Add("@so3", MySqlConnector.MySqlDbType.Int32).Value = idsousoption03;
                    // The lookup matches on the three sub-option ids only, with no product filter.
                    // If several rows match, only the first one read is returned.
                    cmd.CommandText = "select * from produit_sous_option_combinaison where idsous_option_01 = @so1 and idsous_option_02 = @so2 and idsous_option_03 = @so3;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    // The result stays null when no combination has these three ids.
                    Entites.Produit.Option.Combinaison combinaison = null;
                    if (reader.Read())
                    {
                        combinaison = new Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                        if (!reader.IsDBNull(4)) combinaison.IdProduit = reader.GetInt32(4);
                        combinaison.Cout = reader.GetDecimal(5);
                        combinaison.Prix = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7)) combinaison.PrixComparer = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8)) combinaison.Poid = reader.GetDecimal(8);
                        // Only columns 0 to 9 are mapped here. ShopifyVariant, Desactiver and
                        // RetarderSynchro stay as the constructor leaves them, unlike in the other
                        // combination readers.
                        if (!reader.IsDBNull(9)) combinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(9);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return combinaison;
                }
            }

            /// <summary>Retourne la liste des combinaisons synchronisées (au moins une synchro shopify active)</summary>
            public List<Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitPourLog()
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    // c.* supplies columns 0 to 14. Next come the French and English names of the
                    // three sub-options (15 to 20), then the product number (21). Column 22 is the
                    // prixdetail of the stock row with the highest id for the product, falling
                    // back to the combination's own price when that value is NULL or no stock row
                    // exists. Only combinations with at least one of the two Shopify ids set are
                    // returned.
                    cmd.CommandText = "select c.*, opt01.nom_fr, opt01.nom_an, opt02.nom_fr, opt02.nom_an, opt03.nom_fr, opt03.nom_an, p.numero, ifnull((select stck.prixdetail from stock as stck where stck.idproduit = c.idproduit order by stck.id desc limit 1),c.prix) from produit_sous_option_combinaison as c left join produit_sous_option as opt01 on opt01.idsous_option = c.idsous_option_01 left join produit_sous_option as opt02 on opt02.idsous_option = c.idsous_option_02 left join produit_sous_option as opt03 on opt03.idsous_option = c.idsous_option_03 left join produit as p on p.id = c.idproduit where idshopify_variant is not null or idshopify_boutique2 is not null;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    List<Entites.Produit.Option.Combinaison> lstResultat = new List<Entites.Produit.Option.Combinaison>();
                    while (reader.Read())
                    {
                        var combinaison = new Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                        if (!reader.IsDBNull(4)) combinaison.IdProduit = reader.GetInt32(4);
                        combinaison.Cout = reader.GetDecimal(5);
                        combinaison.Prix = reader.GetDecimal(6);
                        if (!reader.IsDBNull(7)) combinaison.PrixComparer = reader.GetDecimal(7);
                        if (!reader.IsDBNull(8)) combinaison.Poid = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9)) combinaison.UniteMesurePoid = (Entites.Produit.MesurePoid)reader.GetInt16(9);
                        // Column 10 and column 12 hold the two Shopify variant ids. The where
                        // clause guarantees at least one of them is non-null.
                        if (!reader.IsDBNull(10)) combinaison.ShopifyVariant = reader.GetInt64(10);
                        combinaison.Desactiver = Convert.ToBoolean(reader.GetInt16(11));
                        if (!reader.IsDBNull(12)) combinaison.ShopifyVariant2 = reader.GetInt64(12);
                        combinaison.RetarderSynchro = Convert.ToBoolean(reader.GetInt16(13));
                        // Column 14 is the online effective date. It is left unset when NULL.
                        if (!reader.IsDBNull(14)) combinaison.DateEnVigueurEnLigne = reader.GetDateTime(14);
                        // The sub-option joins are left joins, so a slot holding 0 or an id with
                        // no matching sub-option yields NULL names. Those names stay unset here.
                        if (!reader.IsDBNull(15)) combinaison.SousOption01Fr = reader.GetString(15);
                        if (!reader.IsDBNull(16)) combinaison.SousOption01An = reader.GetString(16);
                        if (!reader.IsDBNull(17)) combinaison.SousOption02Fr = reader.GetString(17);
                        if (!reader.IsDBNull(18)) combinaison.SousOption02An = reader.GetString(18);
                        if (!reader.IsDBNull(19)) combinaison.SousOption03Fr = reader.GetString(19);
                        if (!reader.IsDBNull(20)) combinaison.SousOption03An = reader.GetString(20);
                        // The product number comes from the left join on c.idproduit and stays
                        // unset when the combination has no linked product.
                        if (!reader.IsDBNull(21)) combinaison.CodeProduit = reader.GetString(21);
                        // This overwrites the price read from column 6. For example, stock rows
                        // with id 5 at 10.00 and id 9 at 12.00 give 12.00; with no stock row, the
                        // value is column 6 again.
                        combinaison.Prix = reader.GetDecimal(22); //Appel ci-dessus du champ PrixDetail
                        lstResultat.Add(combinaison);
                    }

                    cmd.Connection.Close();
                    // No parameter was added in this method, so clearing has no effect here.
                    cmd.Parameters.Clear();

                    return lstResultat;
                }
            }

            /// <summary>Mise à jour de l'id sous-option 01 d'une combinaison</summary>
            public void UpdateIdSousOption01(int idProduit, int idSousOption01)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idSousOption01", MySqlConnector.MySqlDbType.Int32).Value = idSousOption01;
                    // Only rows of this master product whose first slot is still 0 are changed.
                    // For example, calling with 7 sets those zero slots to 7; a second call with 8
                    // then finds no zero slot and changes nothing.
                    cmd.CommandText = "update produit_sous_option_combinaison set idsous_option_01 = @idSousOption01 where idproduit_maitre = @idProd and idsous_option_01 = 0;";
                    cmd.Connection.Open();
                    // The affected-row count is discarded, so updating zero rows passes silently.
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>Mise à jour de l'id sous-option 02 d'une combinaison</summary>
            public void UpdateIdSousOption02(int idProduit, int idSousOption02)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idSousOption02", MySqlConnector.MySqlDbType.Int32).Value = idSousOption02;
                    // The same zero-slot rule applies to the second sub-option: already assigned
                    // values are never overwritten.
                    cmd.CommandText = "update produit_sous_option_combinaison set idsous_option_02 = @idSousOption02 where idproduit_maitre = @idProd and idsous_option_02 = 0;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>Mise à jour de l'id sous-option 03 d'une combinaison</summary>
            public void UpdateIdSousOption03(int idProduit, int idSousOption03)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idSousOption03", MySqlConnector.MySqlDbType.Int32).Value = idSousOption03;
                    // The same zero-slot rule applies to the third sub-option, which is also the
                    // slot GetCombinaisonsParProduitEtIdSousOption03AZero filters on.
                    cmd.CommandText = "update produit_sous_option_combinaison set idsous_option_03 = @idSousOption03 where idproduit_maitre = @idProd and idsous_option_03 = 0;";
                    cmd.Connection.Open();
                    cmd.ExecuteNonQuery();
                    cmd.Connection.Close();
                    cmd.Parameters.Clear();
                }
            }

            /// <summary>Retourne si le nom d'une option existe deja avec un idOption différent pour le même produit</summary>
            public bool ExistOption(int idProduit, int idOption, string nomFr, string nomAn)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProduit", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    cmd.Parameters.Add("@idOpt", MySqlConnector.MySqlDbType.Int32).Value = idOption;
                    cmd.Parameters.Add("@nomFr", MySqlConnector.MySqlDbType.String).Value = nomFr;
                    cmd.Parameters.Add("@nomAn", MySqlConnector.MySqlDbType.String).Value = nomAn;
                    // The query depends on which names are non-blank. Both non-blank matches
                    // either name. Only French matches nom_fr. Any other case, including both
                    // blank, compares nom_an with nomAn. Excluding idOption lets an option being
                    // renamed keep its own name without counting as a duplicate.
                    if (!string.IsNullOrWhiteSpace(nomFr) && !string.IsNullOrWhiteSpace(nomAn)) cmd.CommandText = "select * from produit_option where idoption <> @idOpt and idproduit = @idProduit and (nom_fr = @nomFr or nom_an = @nomAn);";
                    else if (!string.IsNullOrWhiteSpace(nomFr)) cmd.CommandText = "select * from produit_option where idoption <> @idOpt and idproduit = @idProduit and nom_fr = @nomFr;";
                    else cmd.CommandText = "select * from produit_option where idoption <> @idOpt and idproduit = @idProduit and nom_an = @nomAn;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    // HasRows answers the question without reading any row, so any matching option
                    // makes the result true.
                    bool resultat = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return resultat;
                }
            }

            /// <summary>Retourne si le nom d'une sous-option existe deja avec un idSousoption différent pour la même option</summary>
            public bool ExistSousOption(int idOption, int idSousOption, string nomFr, string nomAn)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idOpt", MySqlConnector.MySqlDbType.Int32).Value = idOption;
                    cmd.Parameters.Add("@idSousOpt", MySqlConnector.MySqlDbType.Int32).Value = idSousOption;
                    cmd.Parameters.Add("@nomFr", MySqlConnector.MySqlDbType.String).Value = nomFr;
                    cmd.Parameters.Add("@nomAn", MySqlConnector.MySqlDbType.String).Value = nomAn;
                    // Unlike ExistOption, there is no branching on blank names. With nomAn empty,
                    // an empty string still matches any sibling sub-option whose nom_an is an
                    // empty string, which returns true.
                    cmd.CommandText = "select * from produit_sous_option where idsous_option <> @idSousOpt and idoption = @idOpt and (nom_fr = @nomFr or nom_an = @nomAn);";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    // A single matching sibling under the same option is enough for true. The
                    // excluded id keeps the edited sub-option from matching itself.
                    bool resultat = reader.HasRows;

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return resultat;
                }
            }

            /// <summary>Retourne le code master d'un produit (Doit être un produit enfant avec options).</summary>
            public string GetCodeMasterParVariant(int idproduit, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@id", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                    // The lookup goes from the child product id to its combination, then to the
                    // master product and its stock. It keeps only a combination that is not
                    // disabled, stock that is online and a master that is active. limit 1 keeps
                    // the first such master number.
                    cmd.CommandText = "select p.numero from produit_sous_option_combinaison as psoc join produit as p on psoc.idproduit_maitre = p.id join stock as s on s.idproduit  = p.id where psoc.idproduit = @id and psoc.desactiver = 0 and s.en_ligne = 1 and p.actif = 1 limit 1;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    // string.Empty, not null, is returned when no master meets all the conditions.
                    string codeproduit = string.Empty;
                    if (reader.Read())
                        codeproduit = reader.GetString(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return codeproduit;
                }
            }

            /// <summary>Total enregistrés dans la liste des combinaisons du produit (idSousOption dont 0 = option non assignée).</summary>
            public int GetNbreCombinaisonsParProduit(int idProduit)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProduit;
                    // count always returns exactly one row, so the read below succeeds and a
                    // product with no combinations yields 0. Slots holding 0 are still counted.
                    cmd.CommandText = "select count(idproduit_maitre) from produit_sous_option_combinaison where idproduit_maitre = @idProd;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    int nbre = 0;
                    if (reader.Read())
                        nbre = reader.GetInt32(0);

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return nbre;
                }
            }

            /// <summary>Lecture des produits pour l'objet de l'étiquette en lot.
            /// <para>Pour la gestion des stocks seulement.</para></summary>
            public List<frmEtiquetteEnLot.Produit> GetLstProduitPourEtiquetteEnLot(int idCat, string numFourn, int idLoc, bool seulementAvecInv)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    // Each parameter is added only when its filter is used. The matching condition
                    // is appended below under the same test, so the two tests must stay in sync or
                    // the SQL will reference a missing parameter.
                    if (idCat > 0) cmd.Parameters.Add("@idCat", MySqlConnector.MySqlDbType.Int32).Value = idCat;
                    if (!string.IsNullOrWhiteSpace(numFourn)) cmd.Parameters.Add("@numFourn", MySqlConnector.MySqlDbType.String).Value = numFourn;
                    if (idLoc > 0) cmd.Parameters.Add("@idLoc", MySqlConnector.MySqlDbType.Int32).Value = idLoc;
                    // The quantity is summed over every stock row and location of the product. The
                    // unit code is coalesced to an empty string so GetString(4) below never meets
                    // NULL.
                    cmd.CommandText = "select p.id, p.DescriptionFr, p.DescriptionAn, sum(ls.quantite), ifnull(um.codefr,'') from produit as p join stock as stck on stck.idproduit = p.id join localisationstock as ls on ls.idstock = stck.id ";
                    // This is appended to the localisationstock join condition before the left
                    // join, so zero-quantity locations are dropped. A product whose locations all
                    // hold 0 disappears from the list.
                    if (seulementAvecInv) cmd.CommandText += "and ls.quantite > 0 ";
                    // where 1 = 1 lets every optional filter below start with and, whichever
                    // filters are active.
                    cmd.CommandText += "left join unite_vente as um on um.id = p.unitemesureproduit where 1 = 1 ";
                    if (idCat > 0) cmd.CommandText += " and p.categorieproduit = @idCat ";
                    if (!string.IsNullOrWhiteSpace(numFourn)) cmd.CommandText += " and stck.fournisseur = @numFourn ";
                    if (idLoc > 0) cmd.CommandText += " and ls.idlocalisation = @idLoc ";
                    // Grouping by p.id gives one row per product. For example, two locations
                    // holding 3 and 5 give a sum of 8; with idLoc set, only that location's
                    // quantity is summed.
                    cmd.CommandText += " group by p.id;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    List<frmEtiquetteEnLot.Produit> lstResultat = new List<frmEtiquetteEnLot.Produit>();
                    while (reader.Read())
                        lstResultat.Add(new frmEtiquetteEnLot.Produit(reader.GetInt32(0), reader.GetString(1), reader.GetString(2), reader.GetDecimal(3), reader.GetString(4)));

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstResultat;
                }
            }

            /// <summary>Liste des succursales et des min pour le produit inclus (si aucune on ne met pas de min par succursale)</summary>
            public List<SuccursaleProduit> GetLstMinParProduit(int idProd)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idProd;
                    // The columns are mapped by position: 0 and 1 to the constructor, 2 to the
                    // minimum and 3 to the maximum, both read as double.
                    cmd.CommandText = "select * from succursale_produit where idproduit = @idProd;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    // An empty list means the product has no per-branch rows. Per the summary, no
                    // per-branch minimum then applies.
                    List<SuccursaleProduit> lstMinParSucc = new List<SuccursaleProduit>();
                    while (reader.Read())
                    {
                        var minparsucc = new SuccursaleProduit(reader.GetInt32(0), reader.GetInt32(1));
                        minparsucc.Minimum = reader.GetDouble(2);
                        minparsucc.Maximum = reader.GetDouble(3);
                        lstMinParSucc.Add(minparsucc);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return lstMinParSucc;
                }
            }

            /// <summary>Lit le lien entre un produit et un fournisseur</summary>
            public Entites.Produit.ProduitFournisseur GetProduitFournisseur(int idproduit, int idfournisseur, string database = null, string address = null)
            {
                using (Connexion cn = new Connexion(database, address, pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@idProd", MySqlConnector.MySqlDbType.Int32).Value = idproduit;
                    cmd.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = idfournisseur;
                    // The lookup keys on the product and supplier pair. The first matching row
                    // builds the result, and null is returned when the link does not exist.
                    cmd.CommandText = "select pf.* from produit_fournisseur as pf where pf.idproduit = @idProd and pf.idfournisseur = @idFourn;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    Entites.Produit.ProduitFournisseur pf = null;
                    if (reader.Read())
                    {
                        // The first three columns of produit_fournisseur are passed to the
                        // constructor by position.
                        pf = new Entites.Produit.ProduitFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return pf;
                }
            }

            /// <summary>Lit dans la base choisi le lien entre un produit et un fournisseur par le code fournisseur</summary>
            public Entites.Produit.ProduitFournisseur GetProduitFournisseurParCodeEtIdFournisseur(string codefourn, int idfournisseur, string database = null, string address = null, bool pooling = true)
            {
                // The pooling flag is passed through, unlike the other methods, which always
                // request pooling.
                using (Connexion cn = new Connexion(database, address, pooling))
                {
                    var cmd = cn.MySqlCommande;
                    cmd.Parameters.Add("@codeFourn", MySqlConnector.MySqlDbType.String).Value = codefourn;
                    cmd.Parameters.Add("@idFourn", MySqlConnector.MySqlDbType.Int32).Value = idfournisseur;
                    // The search uses the supplier's code instead of the product id. The result is
                    // null when no link has this code for this supplier.
                    cmd.CommandText = "select pf.* from produit_fournisseur as pf where pf.code_fournisseur = @codeFourn and pf.idfournisseur = @idFourn;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    Entites.Produit.ProduitFournisseur pf = null;
                    if (reader.Read())
                    {
                        pf = new Entites.Produit.ProduitFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    return pf;
                }
            }


            /// <summary>Retourne les fournisseurs qui ont déjà eu des commandes pour ce produit</summary>
            public List<Comptabilite.Fournisseur> GetDistinctFournisseursAPartirDesCommandes(int idProduit)
            {
                using (Connexion cn = new Connexion(pooling: true))
                {
                    var cmd = cn.MySqlCommande;
                    // The parameter is typed with System.Data.DbType here rather than MySqlDbType
                    // as elsewhere in the class.
                    cmd.Parameters.Add("@id", System.Data.DbType.Int32).Value = idProduit;
                    // DISTINCT applies to the whole selected row, not only to f.nom, so a supplier
                    // on many orders of this product appears once. Suppliers are matched to orders
                    // through their number.
                    cmd.CommandText = "select distinct(f.nom), f.idfournisseur, f.numero, f.nom from detail_commande as dtl join commande as c on c.id = dtl.idcommande join fournisseur_s as f on f.numero = c.fournisseur where dtl.idproduit = @id;";
                    cmd.Connection.Open();
                    var reader = cmd.ExecuteReader();

                    var lstResultat = new List<Comptabilite.Fournisseur>();
                    while (reader.Read())
                    {
                        // Column 0 (the first copy of the name) is ignored. The constructor takes
                        // the id and number, and the name comes from column 3.
                        var founr = new Comptabilite.Fournisseur(reader.GetInt32(1), reader.GetString(2));
                        founr.Nom = reader.GetString(3);
                        lstResultat.Add(founr);
                    }

                    cmd.Connection.Close();
                    cmd.Parameters.Clear();

                    // An empty list is returned when the product never appeared on an order.
                    return lstResultat;
                }
            }
        }
    }
}
