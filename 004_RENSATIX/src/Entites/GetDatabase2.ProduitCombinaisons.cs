/*
 * Reads and updates product option combinations, supplier links and store product ids in MySQL,
 * and runs a filtered product search. Every method takes a command supplied by the caller, so one
 * command can serve many calls. Each method adds its own parameters, sets CommandText, runs the
 * command, disposes any reader and then clears the parameters. This leaves the command ready for
 * the next call. Rows are mapped by column position rather than by name, so the column order of
 * the tables read with select * must stay as the code expects.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MySqlConnector;
using ClosedXML.Excel;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Produit
        {
            /// <summary>
            /// Returns the first combination whose store-specific variant id equals idShopify, or
            /// null when no row matches. VELROVIA searches idshopify_variant and QUABELIX_GENEVE
            /// searches idshopify_boutique2. The row is read by ordinal: columns 0 to 3 go to the
            /// constructor, 4 is the nullable product id, 5 and 6 are cost and price, 7 to 9 are
            /// the nullable compare price, weight and weight unit, and 11 is the disabled flag.
            /// </summary>
            public RENSATIX.Entites.Produit.Option.Combinaison GetCombinaisonParShopifyId(MySqlCommand commande, long idShopify, ShopifySync.Synchronisation.Boutique boutiqueDeLaCommandeEnLigne)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int64).Value = idShopify;
                if(boutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.VELROVIA)
                    commande.CommandText = "select * from produit_sous_option_combinaison where idshopify_variant = @id;";
                else if(boutiqueDeLaCommandeEnLigne == ShopifySync.Synchronisation.Boutique.QUABELIX_GENEVE)
                    commande.CommandText = "select * from produit_sous_option_combinaison where idshopify_boutique2 = @id;";

                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Produit.Option.Combinaison comb = null;
                // Only the first matching row is mapped; any further rows with the same variant id
                // are ignored.
                if (reader.Read())
                {
                    comb = new RENSATIX.Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        comb.IdProduit = reader.GetInt32(4);
                    comb.Cout = reader.GetDecimal(5);
                    comb.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        comb.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        comb.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        comb.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(9);                  
                    // The disabled column is read as a 16-bit integer, and Convert.ToBoolean turns
                    // any non-zero value into true. For example, 0 gives false and 1 gives true.
                    comb.Desactiver = System.Convert.ToBoolean(reader.GetInt16(11));
                }
                // The reader is disposed before the parameters are cleared and the method returns,
                // so the same command and connection can run the next query.
                reader.Dispose();

                // Clearing the parameters means the next method starts with an empty collection
                // when it adds its own @id or @idProd.
                commande.Parameters.Clear();
                return comb;
            }

            /// <summary>
            /// Builds the display list of every combination that belongs to the master product
            /// idProduit. Each combination gets the French and English names of its three
            /// sub-options, the code of its own product and a display price.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitPourAffichage(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                // c.* fills ordinals 0 to 14, so the joined columns start at 15. The names of
                // sub-options 01 to 03 are at 15 to 20 (French then English), p.numero is at 21
                // and the computed price is at 22. Adding a column to
                // produit_sous_option_combinaison would shift every one of these ordinals. Left
                // joins keep a combination even when a sub-option or product is missing, and the
                // missing names then come back as null.
                commande.CommandText = "select c.*, opt01.nom_fr, opt01.nom_an, opt02.nom_fr, opt02.nom_an, opt03.nom_fr, opt03.nom_an, p.numero, " +
                                                       "ifnull((select stck.prixdetail from stock as stck where stck.idproduit = c.idproduit order by stck.id desc limit 1),c.prix) from produit_sous_option_combinaison as c" +
                                                       " left join produit_sous_option as opt01 on opt01.idsous_option = c.idsous_option_01" +
                                                       " left join produit_sous_option as opt02 on opt02.idsous_option = c.idsous_option_02" +
                                                       " left join produit_sous_option as opt03 on opt03.idsous_option = c.idsous_option_03" +
                                                       " left join produit as p on p.id = c.idproduit where c.idproduit_maitre = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Option.Combinaison> comb = new List<RENSATIX.Entites.Produit.Option.Combinaison>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit.Option.Combinaison combi = new RENSATIX.Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        combi.IdProduit = reader.GetInt32(4);
                    combi.Cout = reader.GetDecimal(5);
                    combi.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        combi.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        combi.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        combi.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(9);
                    if (!reader.IsDBNull(10))
                        combi.ShopifyVariant = reader.GetInt64(10);
                    combi.Desactiver = System.Convert.ToBoolean(reader.GetInt16(11));
                    // Column 12 is skipped; column 13 holds the delayed-sync flag, converted the
                    // same way as the disabled flag.
                    combi.RetarderSynchro = System.Convert.ToBoolean(reader.GetInt16(13));
                    if (!reader.IsDBNull(14))
                        combi.DateEnVigueurEnLigne = reader.GetDateTime(14);
                    if (!reader.IsDBNull(15))
                        combi.SousOption01Fr = reader.GetString(15);
                    if (!reader.IsDBNull(16))
                        combi.SousOption01An = reader.GetString(16);
                    if (!reader.IsDBNull(17))
                        combi.SousOption02Fr = reader.GetString(17);
                    if (!reader.IsDBNull(18))
                        combi.SousOption02An = reader.GetString(18);
                    if (!reader.IsDBNull(19))
                        combi.SousOption03Fr = reader.GetString(19);
                    if (!reader.IsDBNull(20))
                        combi.SousOption03An = reader.GetString(20);
                    if (!reader.IsDBNull(21))
                        combi.CodeProduit = reader.GetString(21);
                    // This overwrites the Prix read from column 6. The value comes from the retail
                    // price on the stock row with the highest id for the same product, or from
                    // c.prix when there is no such row or its price is null. For example, if the
                    // combination price is 20.00 and the latest stock price is 24.99, Prix becomes
                    // 24.99.
                    combi.Prix = reader.GetDecimal(22);
                    comb.Add(combi);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return comb;
            }

            /// <summary>
            /// Returns the combinations of the master product whose first sub-option slot holds 0.
            /// The mapping matches the display method for columns 0 to 13, without the joined names
            /// or the price override. UpdateIdSousOption01 fills in exactly these rows.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption01AZero(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_01 = 0;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Option.Combinaison> comb = new List<RENSATIX.Entites.Produit.Option.Combinaison>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit.Option.Combinaison combi = new RENSATIX.Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        combi.IdProduit = reader.GetInt32(4);
                    combi.Cout = reader.GetDecimal(5);
                    combi.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        combi.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        combi.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        combi.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(9);
                    if (!reader.IsDBNull(10))
                        combi.ShopifyVariant = reader.GetInt64(10);
                    combi.Desactiver = System.Convert.ToBoolean(reader.GetInt16(11));
                    combi.RetarderSynchro = System.Convert.ToBoolean(reader.GetInt16(13));
                    comb.Add(combi);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return comb;
            }

            /// <summary>
            /// Same as the slot 01 query, but it filters on the second sub-option slot being 0.
            /// UpdateIdSousOption02 is its counterpart.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption02AZero(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_02 = 0;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Option.Combinaison> comb = new List<RENSATIX.Entites.Produit.Option.Combinaison>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit.Option.Combinaison combi = new RENSATIX.Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        combi.IdProduit = reader.GetInt32(4);
                    combi.Cout = reader.GetDecimal(5);
                    combi.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        combi.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        combi.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        combi.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(9);
                    if (!reader.IsDBNull(10))
                        combi.ShopifyVariant = reader.GetInt64(10);
                    combi.Desactiver = System.Convert.ToBoolean(reader.GetInt16(11));
                    combi.RetarderSynchro = System.Convert.ToBoolean(reader.GetInt16(13));
                    comb.Add(combi);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return comb;
            }

            /// <summary>
            /// Same as the slot 01 query, but it filters on the third sub-option slot being 0.
            /// UpdateIdSousOption03 is its counterpart.
            /// </summary>
            public List<RENSATIX.Entites.Produit.Option.Combinaison> GetCombinaisonsParProduitEtIdSousOption03AZero(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select * from produit_sous_option_combinaison where idproduit_maitre = @idProd and idsous_option_03 = 0;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.Option.Combinaison> comb = new List<RENSATIX.Entites.Produit.Option.Combinaison>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit.Option.Combinaison combi = new RENSATIX.Entites.Produit.Option.Combinaison(reader.GetInt32(0), reader.GetInt32(1), reader.GetInt32(2), reader.GetInt32(3));
                    if (!reader.IsDBNull(4))
                        combi.IdProduit = reader.GetInt32(4);
                    combi.Cout = reader.GetDecimal(5);
                    combi.Prix = reader.GetDecimal(6);
                    if (!reader.IsDBNull(7))
                        combi.PrixComparer = reader.GetDecimal(7);
                    if (!reader.IsDBNull(8))
                        combi.Poid = reader.GetDecimal(8);
                    if (!reader.IsDBNull(9))
                        combi.UniteMesurePoid = (RENSATIX.Entites.Produit.MesurePoid)reader.GetInt16(9);
                    if (!reader.IsDBNull(10))
                        combi.ShopifyVariant = reader.GetInt64(10);
                    combi.Desactiver = System.Convert.ToBoolean(reader.GetInt16(11));
                    combi.RetarderSynchro = System.Convert.ToBoolean(reader.GetInt16(13));
                    comb.Add(combi);
                }
                reader.Dispose();

                commande.Parameters.Clear();
                return comb;
            }

            /// <summary>
            /// Returns the numero of the master product for the variant product idproduit. The link
            /// must come from a combination that is not disabled, and the master product must have
            /// a stock row marked en_ligne = 1. The stock join can return several rows, so limit 1
            /// keeps one. When nothing matches, the result is an empty string rather than null.
            /// </summary>
            public string GetCodeMasterParVariant(MySqlCommand commande, int idproduit)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select p.numero from produit_sous_option_combinaison as psoc join produit as p on psoc.idproduit_maitre = p.id join stock as s on s.idproduit  = p.id where psoc.idproduit = @id and psoc.desactiver = 0 and s.en_ligne = 1 limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                string code = String.Empty;
                if (reader.Read())
                    code = reader.GetString(0);

                reader.Dispose();

                commande.Parameters.Clear();
                return code;
            }

            /// <summary>
            /// Counts the combinations linked to the master product. A product without combinations
            /// gives 0.
            /// </summary>
            public int GetNbreCombinaisonsParProduit(MySqlCommand commande, int idProduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select count(idproduit_maitre) from produit_sous_option_combinaison where idproduit_maitre = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                int nbre = 0;
                if (reader.Read())                
                    nbre = reader.GetInt32(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return nbre;
            }

            /// <summary>
            /// Sets sub-option slot 01 on every combination of the master product where that slot
            /// is still 0. Slots that already hold a sub-option are left alone, and running the
            /// update twice changes nothing the second time.
            /// </summary>
            public void UpdateIdSousOption01(MySqlCommand commande, int idProduit, int idSousOption01)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idSousOption01", MySqlDbType.Int32).Value = idSousOption01;
                commande.CommandText = "update produit_sous_option_combinaison set idsous_option_01 = @idSousOption01 where idproduit_maitre = @idProd and idsous_option_01 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Fills sub-option slot 02 under the same rule: it changes only rows of this master
            /// product whose slot 02 is 0.
            /// </summary>
            public void UpdateIdSousOption02(MySqlCommand commande, int idProduit, int idSousOption02)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idSousOption02", MySqlDbType.Int32).Value = idSousOption02;
                commande.CommandText = "update produit_sous_option_combinaison set idsous_option_02 = @idSousOption02 where idproduit_maitre = @idProd and idsous_option_02 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Fills sub-option slot 03 under the same rule: it changes only rows of this master
            /// product whose slot 03 is 0.
            /// </summary>
            public void UpdateIdSousOption03(MySqlCommand commande, int idProduit, int idSousOption03)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProduit;
                commande.Parameters.Add("@idSousOption03", MySqlDbType.Int32).Value = idSousOption03;
                commande.CommandText = "update produit_sous_option_combinaison set idsous_option_03 = @idSousOption03 where idproduit_maitre = @idProd and idsous_option_03 = 0;";
                commande.ExecuteNonQuery();
                commande.Parameters.Clear();
            }

            /// <summary>
            /// Returns the highest ordre among the sub-options of idOption, plus one. For example,
            /// with orders 1, 2 and 5 it returns 6. With no sub-options, ordre stays 0 and the
            /// method returns 1. The column is read with GetInt16, so it is expected to be a small
            /// integer.
            /// </summary>
            public int GetProchainOrdreSousOption(MySqlCommand commande, int idOption)
            {
                commande.Parameters.Add("@idOpt", MySqlDbType.Int32).Value = idOption;
                commande.CommandText = "select ordre from produit_sous_option where idoption = @idOpt order by ordre desc limit 1;";
                MySqlDataReader reader = commande.ExecuteReader();
                int ordre = 0;
                if (reader.Read())
                    ordre = reader.GetInt16(0);
                reader.Dispose();

                commande.Parameters.Clear();

                ordre++;

                return ordre;
            }

            /// <summary>
            /// Returns the first store product id above 0 found through any stock row of idProduit.
            /// The id is read from stock_en_ligne, and 0 is returned when there is no row or the
            /// value is null.
            /// </summary>
            public long GetShopifyIDPourUnProduit(MySqlCommand commande, int idProduit, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
                // The selected column and the filtered column are chosen in two separate places.
                // For VELROVIA the query becomes "select param.shopify_id from stock as stck join
                // stock_en_ligne as param on param.idstock = stck.id and param.shopify_id > 0
                // where stck.idproduit = @id limit 1". QUABELIX_GENEVE uses shopify_idboutique2 in
                // both places.
                commande.CommandText = "select ";
                if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.VELROVIA)
                    commande.CommandText += " param.shopify_id ";
                else if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.QUABELIX_GENEVE)
                    commande.CommandText += " param.shopify_idboutique2 ";

                commande.CommandText += " from stock as stck " +
                                        "join stock_en_ligne as param on param.idstock = stck.id and " +
                                        (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.QUABELIX_GENEVE ? "param.shopify_idboutique2" : "param.shopify_id") +
                                        " > 0 where stck.idproduit = @id limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();

                long idShopify = 0;
                if (reader.Read() && !reader.IsDBNull(0))
                    idShopify = reader.GetInt64(0);

                reader.Dispose();
                commande.Parameters.Clear();
                return idShopify;
            }

            /// <summary>
            /// Returns the store variant id of the first combination that is not disabled, whose
            /// own product is idProduit and whose id for the chosen store is above 0. It returns 0
            /// when none is found. The column choice follows the same two-step pattern as
            /// GetShopifyIDPourUnProduit.
            /// </summary>
            public long GetShopifyIDPourUneCombinaison(MySqlCommand commande, int idProduit, ShopifySync.Synchronisation.Boutique boutiqueASynchroniser)
            {
                commande.Parameters.Add("@id", MySqlDbType.Int32).Value = idProduit;
                commande.CommandText = "select ";
                if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.VELROVIA)
                    commande.CommandText += " cmb.idshopify_variant ";
                else if (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.QUABELIX_GENEVE)
                    commande.CommandText += " cmb.idshopify_boutique2 ";

                commande.CommandText += " from produit_sous_option_combinaison as cmb where cmb.idproduit = @id and cmb.desactiver = 0 and " +
                                        (boutiqueASynchroniser == ShopifySync.Synchronisation.Boutique.QUABELIX_GENEVE ? "cmb.idshopify_boutique2" : "cmb.idshopify_variant") +
                                        " > 0 limit 1;";

                MySqlDataReader reader = commande.ExecuteReader();

                long idShopify = 0;
                if (reader.Read() && !reader.IsDBNull(0))
                    idShopify = reader.GetInt64(0);

                reader.Dispose();
                commande.Parameters.Clear();

                return idShopify;
            }

            /// <summary>
            /// Searches active products, and each filter narrows the result only when its argument
            /// is given. numero is a prefix match ("AB" becomes "AB%"). collection matches anywhere
            /// in the text, and idCategorie is ignored when it is 0 or less. A parameter is added
            /// only for a filter that is in use, so the parameters always match the placeholders in
            /// the SQL text.
            /// </summary>
            public List<RENSATIX.Entites.Produit> GetProduitsPourRecherche(MySqlCommand commande, string numero, string description, string collection, int idCategorie, string fournisseur, bool limit)
            {
                if (!string.IsNullOrWhiteSpace(numero))
                    commande.Parameters.Add("@numero", MySqlDbType.String).Value = numero + "%";
                if (!string.IsNullOrWhiteSpace(collection))
                    commande.Parameters.Add("@collection", MySqlDbType.String).Value = "%" + collection + "%";
                if (idCategorie > 0)
                    commande.Parameters.Add("@idCat", MySqlDbType.Int32).Value = idCategorie;

                // The supplier name comes from the stock row with the highest id for the product,
                // joined to fournisseur_s by supplier number. It falls back to an empty string,
                // and so does the collection, so the GetString calls below do not meet null. The
                // inner join on categories drops products whose category is not found.
                commande.CommandText = "select p.id, p.numero, p.DescriptionFr, p.DescriptionAn, ifnull(p.collection, ''), c.descriptionfr, c.descriptionan, ifnull((select f.nom from stock as stck join fournisseur_s as f on f.numero = stck.fournisseur where stck.idproduit = p.id order by stck.id desc limit 1),'') Fournisseur from produit as p join categories as c on c.idcategories = p.categorieproduit where p.actif = 1 ";
                if (!string.IsNullOrWhiteSpace(numero))
                    commande.CommandText += "and p.numero like @numero ";
                if (!string.IsNullOrWhiteSpace(collection))
                    commande.CommandText += "and p.collection like @collection ";
                if (idCategorie > 0)
                    commande.CommandText += "and p.categorieproduit = @idCat ";
                if (!string.IsNullOrWhiteSpace(description))
                {
                    // Each word of the description becomes its own parameter, and all of them must
                    // match, each in the French or the English description. For example, "rouge
                    // velours" adds @mot0 = "%rouge%" and @mot1 = "%velours%". Extra spaces are
                    // removed by RemoveEmptyEntries.
                    string[] motArecherche = description.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int indexMot = 0;
                    foreach (string mot in motArecherche)
                    {
                        string nomParametre = "@mot" + indexMot;
                        commande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + mot + "%";
                        commande.CommandText += "and (p.descriptionfr like " + nomParametre + " or p.descriptionan like " + nomParametre + ") ";
                        indexMot++;
                    }
                }
                if (!string.IsNullOrWhiteSpace(fournisseur))
                {
                    // The supplier filter applies to the Fournisseur alias of the subquery, which
                    // MySQL lets HAVING reference without a GROUP BY. "having 1 = 1" gives every
                    // supplier word an "and" to attach to. Each word must appear in the name.
                    commande.CommandText += "having 1 = 1 ";
                    string[] fournisseurArecherche = fournisseur.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                    int indexFournisseur = 0;
                    foreach (string f in fournisseurArecherche)
                    {
                        string nomParametre = "@fourn" + indexFournisseur;
                        commande.Parameters.Add(nomParametre, MySqlDbType.String).Value = "%" + f + "%";
                        commande.CommandText += "and Fournisseur like " + nomParametre + " ";
                        indexFournisseur++;
                    }
                }

                // When limit is set, at most 500 rows come back. Without it, every matching
                // product is returned.
                if (limit)
                    commande.CommandText += "limit 500;";

                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit> lstProd = new List<RENSATIX.Entites.Produit>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit prod = new RENSATIX.Entites.Produit();
                    prod.id = reader.GetInt32(0);
                    prod.numero = reader.GetString(1);
                    prod.descriptionFr = reader.GetString(2);
                    prod.descriptionAn = reader.GetString(3);
                    prod.Collection = reader.GetString(4);
                    prod.CategorieFr = reader.GetString(5);
                    prod.CategorieAn = reader.GetString(6);
                    prod.Fournisseur = reader.GetString(7);

                    lstProd.Add(prod);
                }
                reader.Dispose();
                commande.Parameters.Clear();

                return lstProd;
            }

            /// <summary>
            /// Returns the supplier links of a product, with each supplier's name. pf.* fills
            /// ordinals 0 to 2 and f.nom is read at 3, so this depends on produit_fournisseur
            /// having exactly three columns in that order. The inner join leaves out links whose
            /// supplier is not found in fournisseur_s.
            /// </summary>
            public List<RENSATIX.Entites.Produit.ProduitFournisseur> GetLstProduitFournisseurParIdProduit(MySqlCommand commande, int idproduit)
            {
                commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                commande.CommandText = "select pf.*,f.nom from produit_fournisseur as pf join fournisseur_s as f on f.idfournisseur = pf.idfournisseur where idproduit = @idProd;";
                MySqlDataReader reader = commande.ExecuteReader();
                List<RENSATIX.Entites.Produit.ProduitFournisseur> lstPF = new List<RENSATIX.Entites.Produit.ProduitFournisseur>();
                while (reader.Read())
                {
                    RENSATIX.Entites.Produit.ProduitFournisseur produit = new RENSATIX.Entites.Produit.ProduitFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                    produit.NomFournisseur = reader.GetString(3);
                    lstPF.Add(produit);
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return lstPF;
            }

            /// <summary>
            /// Finds the supplier link that has the given supplier code and supplier id, and
            /// returns null when there is none. Only the first row is mapped, and the supplier name
            /// is not loaded here.
            /// </summary>
            public RENSATIX.Entites.Produit.ProduitFournisseur GetProduitFournisseurParCodeEtIdFournisseur(MySqlCommand commande, string codefourn, int idfournisseur)
            {
                commande.Parameters.Add("@codeFourn", MySqlDbType.String).Value = codefourn;
                commande.Parameters.Add("@idFourn", MySqlDbType.Int32).Value = idfournisseur;
                commande.CommandText = "select pf.* from produit_fournisseur as pf where pf.code_fournisseur = @codeFourn and pf.idfournisseur = @idFourn;";
                MySqlDataReader reader = commande.ExecuteReader();
                RENSATIX.Entites.Produit.ProduitFournisseur prodFourn = null;
                if (reader.Read())
                {
                    prodFourn = new RENSATIX.Entites.Produit.ProduitFournisseur(reader.GetInt32(0), reader.GetInt32(1), reader.GetString(2));
                }
                reader.Dispose();

                commande.Parameters.Clear();

                return prodFourn;
            }
        }
    }
}
