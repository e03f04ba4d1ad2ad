/*
 * Reads product, change, merchant, promotion, grid-state and file rows from MySQL tables and maps
 * each row by column position into entity objects. Every method follows the same sequence: create
 * a Connexion in a using block, add typed parameters to its MySqlCommande, set the SQL text, open
 * the connection, read with a MySqlDataReader, close, and return the result. Single-row methods
 * return null when nothing matches, and list methods return an empty list. The two search methods
 * build their WHERE and HAVING clauses from whichever filters are non-blank, passing every filter
 * value as a LIKE parameter. The one write deletes the product_update rows of an inventory update.
 */
using ionic = Ionic.Zip;
using MySqlConnector;
using Svg;
using RENSATIX.Solvaria_Regroupement;
using static RENSATIX.Solvaria_Regroupement.InventaireUpdate;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using static RENSATIX.Entites.SolvaRia;
using Marchand = RENSATIX.Solvaria_Regroupement.InventaireUpdate.Marchand;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class SolvaRia
        {
            /// <summary>
            /// Returns the first produit_solvaria row for idproduit, or null when none matches.
            /// database, address and pooling are passed to Connexion unchanged. Columns 3 to 6 are
            /// read with GetBoolean, while columns 8 to 11 are read as Int16 and converted, so for
            /// those four any nonzero value becomes true (2 gives true, 0 gives false).
            /// </summary>
            public Entites.Produit.ProduitSolvaria GetProduitSolvaria(int idproduit, string database = null, string address = null, bool pooling = true)
            {
                // The using block disposes the Connexion even when a read throws. The explicit
                // Close further down is reached only on the normal path.
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    // Parameters are bound when the command executes, so adding them before the
                    // SQL text that names them is fine.
                    cnn.MySqlCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    cnn.MySqlCommande.CommandText = "select * from produit_solvaria where idproduit = @idProd;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    Entites.Produit.ProduitSolvaria produit = null;
                    if (dr.Read())
                    {
                        // The column order of produit_solvaria is assumed by position. Column 2,
                        // the withdrawal date, is passed as null first and set afterwards only
                        // when present.
                        produit = new Entites.Produit.ProduitSolvaria(dr.GetInt32(0), (Entites.Produit.StatutSolvaria)dr.GetInt16(1), null, dr.GetBoolean(3), dr.GetBoolean(4), dr.GetBoolean(5), dr.GetBoolean(6));
                        if (!dr.IsDBNull(2)) produit.DateRetrait = dr.GetDateTime(2);
                        if (!dr.IsDBNull(7)) produit.NomProduitAbreger = dr.GetString(7);
                        // Columns 8 to 11 have no IsDBNull check, unlike columns 2 and 7, so a
                        // NULL in any of them makes GetInt16 throw.
                        produit.ConceptF = Convert.ToBoolean(dr.GetInt16(8));
                        produit.HorsProgramme = Convert.ToBoolean(dr.GetInt16(9));
                        produit.Exclusivite = Convert.ToBoolean(dr.GetInt16(10));
                        produit.NePasSynchroniserAuxMarchands = Convert.ToBoolean(dr.GetInt16(11));
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return produit;
                }
            }
            /// <summary>
            /// Returns the first produit_solvaria_changement row matching both the product and the
            /// change type, or null. Unlike the methods that take database and address, it always
            /// builds its Connexion with the single argument true.
            /// </summary>
            public Entites.Produit.ProduitSolvariaChangement GetProduitSolvariaChangement(int idproduit, int typeChangement)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    cnn.MySqlCommande.Parameters.Add("@typeChangement", MySqlDbType.Int16).Value = typeChangement;
                    cnn.MySqlCommande.CommandText = "select * from produit_solvaria_changement where idproduit = @idProd and type_changement = @typeChangement;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    Entites.Produit.ProduitSolvariaChangement produit = null;
                    if (dr.Read())
                    {
                        // The constructor receives column 0, then column 2 as text, then column 1
                        // cast to the TypeChangement enum, so its argument order differs from the
                        // table order. GetString throws if column 2 is NULL.
                        produit = new Entites.Produit.ProduitSolvariaChangement(dr.GetInt32(0), dr.GetString(2), (Entites.Produit.ProduitSolvariaChangement.TypeChangement)dr.GetInt16(1));
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return produit;
                }
            }
            /// <summary>
            /// Uses the same mapping as GetProduitSolvariaChangement but returns every change row
            /// for the product, across all change types. Rows come in whatever order the server
            /// returns them, and the list is empty when there are none.
            /// </summary>
            public List<Entites.Produit.ProduitSolvariaChangement> GetLstChangementParIdProduit(int idproduit)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    cnn.MySqlCommande.CommandText = "select * from produit_solvaria_changement where idproduit = @idProd";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<Entites.Produit.ProduitSolvariaChangement> produits = new List<Entites.Produit.ProduitSolvariaChangement>();
                    while (dr.Read())
                    {
                        Entites.Produit.ProduitSolvariaChangement produit = new Entites.Produit.ProduitSolvariaChangement(dr.GetInt32(0), dr.GetString(2), (Entites.Produit.ProduitSolvariaChangement.TypeChangement)dr.GetInt16(1));
                        produits.Add(produit);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return produits;
                }
            }

            /// <summary>
            /// Returns the first produit_acomba row for the product, or null. Columns 1 and 2 are
            /// read with GetString and no NULL check, so a NULL there throws.
            /// </summary>
            public Entites.Produit.ProduitAcomba GetProduitAcomba(int idproduit, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    cnn.MySqlCommande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idproduit;
                    cnn.MySqlCommande.CommandText = "select * from produit_acomba where idproduit = @idProd;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    Entites.Produit.ProduitAcomba produit = null;
                    if (dr.Read())
                    {
                        produit = new Entites.Produit.ProduitAcomba(dr.GetInt32(0), dr.GetString(1), dr.GetString(2));
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return produit;
                }
            }

            /// <summary>
            /// Returns every solvaria row whose numero_fichier is not the string '0'. Column 1 is
            /// read as a DateTime and columns 2 and 3 as strings, all without NULL checks.
            /// </summary>
            public List<RENSATIX.Entites.SolvaRia> getLstFichiersSolvaria(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    cnn.MySqlCommande.CommandText = "select * from solvaria where numero_fichier != '0'; ";
                    cnn.MySqlCommande.Connection.Open();
                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();

                    List<RENSATIX.Entites.SolvaRia> produits = new List<RENSATIX.Entites.SolvaRia>();

                    while (dr.Read())
                    {
                        // This builds the entity class RENSATIX.Entites.SolvaRia, not this nested
                        // SolvaRia data class that shares its name.
                        RENSATIX.Entites.SolvaRia produit = new RENSATIX.Entites.SolvaRia(dr.GetInt32(0), dr.GetDateTime(1), dr.GetString(2), dr.GetString(3));
                        produits.Add(produit);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return produits;
                }
            }

            /// <summary>
            /// Returns the first inventaire_update_state row for the update type, or null.
            /// GetListeConfigurationGrille runs the same query and mapping but returns all matching
            /// rows.
            /// </summary>
            public InventaireUpdateState GetGrilleState(TypeUpdate type)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    // The enum is sent as an Int32 parameter but read back from column 1 with
                    // GetInt16.
                    cnn.MySqlCommande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)type;
                    cnn.MySqlCommande.CommandText = "select * from inventaire_update_state where type_update = @type;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    InventaireUpdateState state = null;
                    if (dr.Read())
                    {
                        // Column 2 is fetched with GetValue and cast to byte[], so it must hold
                        // binary data. A NULL comes back as DBNull and the cast throws.
                        state = new InventaireUpdateState(dr.GetInt32(0), (TypeUpdate)dr.GetInt16(1), (byte[])dr.GetValue(2), dr.GetString(3), dr.GetBoolean(4));
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return state;
                }
            }

            /// <summary>
            /// Runs the same SQL and row mapping as GetGrilleState but keeps every row instead of
            /// only the first.
            /// </summary>
            public List<InventaireUpdateState> GetListeConfigurationGrille(TypeUpdate type)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Parameters.Add("@type", MySqlDbType.Int32).Value = (int)type;
                    cnn.MySqlCommande.CommandText = "select * from inventaire_update_state where type_update = @type;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<InventaireUpdateState> lst = new List<InventaireUpdateState>();
                    while (dr.Read())
                    {
                        InventaireUpdateState state = new InventaireUpdateState(dr.GetInt32(0), (TypeUpdate)dr.GetInt16(1), (byte[])dr.GetValue(2), dr.GetString(3), dr.GetBoolean(4));
                        lst.Add(state);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return lst;
                }
            }

            /// <summary>
            /// Deletes every produit_update row tied to the inventory update id. The affected-row
            /// count from ExecuteNonQuery is discarded, so deleting zero rows looks the same to the
            /// caller as deleting many.
            /// </summary>
            public void SupprimerProduitModifies(int idinventaireupdate)
            {
                using (Connexion cnn = new Connexion(true))
                {
                    cnn.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idinventaireupdate;
                    cnn.MySqlCommande.CommandText = "delete from produit_update where idinventaire_update = @id;";
                    cnn.MySqlCommande.Connection.Open();
                    cnn.MySqlCommande.ExecuteNonQuery();
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }
            }

            /// <summary>
            /// Returns promotions that have passed one of two end dates without the matching end
            /// being generated. A row qualifies when date_fin is on or before the cutoff with
            /// fin_promo_genere = 0, or when date_fin_coutant is on or before the cutoff with
            /// fin_promo_coutant_genere = 0.
            /// </summary>
            public List<Promotion> GetLstPromotionPasse(string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    var datejour = cnn.MySqlCommande.Parameters.Add("@datejour", MySqlDbType.DateTime);
                    // The cutoff is midnight of tomorrow by the local clock. Run at 15:00 on day
                    // D, @datejour becomes D+1 00:00, and the date() comparisons then take
                    // promotions ending on D+1 or earlier, one day ahead of today.
                    datejour.Value = DateTime.Now.AddDays(1).Date;
                    cnn.MySqlCommande.CommandText = "select * from inventaire_update_promotion where (date(date_fin) <= date(@datejour) and fin_promo_genere = 0) or (date(date_fin_coutant) <= date(@datejour) and fin_promo_coutant_genere = 0);";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<Promotion> lst = new List<Promotion>();
                    while (dr.Read())
                    {
                        // Columns 1 to 3 are read as DateTime without NULL checks. A row picked up
                        // through only one of the two end conditions still needs both end dates
                        // filled in, or GetDateTime throws.
                        Promotion prom = new Promotion(dr.GetInt32(0), dr.GetDateTime(1), dr.GetDateTime(2), dr.GetDateTime(3), dr.GetBoolean(4), dr.GetBoolean(5), dr.GetBoolean(6), dr.GetBoolean(7));
                        lst.Add(prom);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Lists merchant products with their stock rows for approval, joined only to active
            /// client_s rows and left-joined to the approval status. Each result row is one product
            /// and stock pair, so a product with several stock rows appears several times. Blank
            /// text filters are skipped entirely, and an idmarchand of zero or less means all
            /// merchants.
            /// </summary>
            public List<ProduitMarchand> GetLstProduitMarchandPourApprobation(int idmarchand, string codeProduit, string numeroStock, string description, string categorie, bool ignorerLesProduitsApprouve, bool ignorerLesProduitsRejette, bool ignorerLesProduitsSynchroniser, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    // The three status parameters are always added, even when no ignore flag uses
                    // them. An unused parameter does not affect the query.
                    cnn.MySqlCommande.Parameters.Add("@rejeter", MySqlDbType.Int16).Value = (int)ProduitMarchand.Stock.Statut.rejeter;
                    cnn.MySqlCommande.Parameters.Add("@approuver", MySqlDbType.Int16).Value = (int)ProduitMarchand.Stock.Statut.approuver;
                    cnn.MySqlCommande.Parameters.Add("@synchroniser", MySqlDbType.Int16).Value = (int)ProduitMarchand.Stock.Statut.synchroniser;
                    // codeProduit and numeroStock become prefix patterns ("AB" gives "AB%"), while
                    // description and categorie become substring patterns ("AB" gives "%AB%").
                    // Each parameter is added under the same IsNullOrWhiteSpace test as its clause
                    // below, so every placeholder in the SQL has a value.
                    if (!string.IsNullOrWhiteSpace(codeProduit)) cnn.MySqlCommande.Parameters.Add("@code", MySqlDbType.String).Value = string.Format("{0}%", codeProduit);
                    if (!string.IsNullOrWhiteSpace(numeroStock)) cnn.MySqlCommande.Parameters.Add("@stock", MySqlDbType.String).Value = string.Format("{0}%", numeroStock);
                    if (!string.IsNullOrWhiteSpace(description)) cnn.MySqlCommande.Parameters.Add("@description", MySqlDbType.String).Value = string.Format("%{0}%", description);
                    if (!string.IsNullOrWhiteSpace(categorie)) cnn.MySqlCommande.Parameters.Add("@categorie", MySqlDbType.String).Value = string.Format("%{0}%", categorie);
                    if (idmarchand > 0) cnn.MySqlCommande.Parameters.Add("@idClient", MySqlDbType.Int32).Value = idmarchand;
                    cnn.MySqlCommande.CommandText = "select pm.id_produit_marchand, pm.idmarchand, pm.code_produit, pm.description_fr, pm.description_an, pm.prix_detail, pm.categorie_desc_fr, pm.categorie_desc_an, pms.idproduit_marchand_stock, pms.numero_stock, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))), app_stck.statut, pms.idstock, pms.approuve, pms.rejette from produit_marchand as pm join produit_marchand_stock as pms on pms.idproduit_marchand = pm.id_produit_marchand join client_s as c on c.idclient = pm.idmarchand and c.actif = 1 ";
                    cnn.MySqlCommande.CommandText += "left join produit_approuve_stock as app_stck on app_stck.idproduit_marchand = pm.id_produit_marchand ";
                    // "where 1 = 1" lets every optional filter start with "and", whichever ones
                    // are present.
                    cnn.MySqlCommande.CommandText += "where 1 = 1 ";
                    if (idmarchand > 0) cnn.MySqlCommande.CommandText += " and pm.idmarchand = @idClient ";
                    if (!string.IsNullOrWhiteSpace(codeProduit)) cnn.MySqlCommande.CommandText += " and pm.code_produit like @code ";
                    if (!string.IsNullOrWhiteSpace(numeroStock)) cnn.MySqlCommande.CommandText += " and pms.numero_stock like @stock ";
                    // One @description parameter is matched against four columns, French and
                    // English descriptions plus both plain-text details, and any one match keeps
                    // the row.
                    if (!string.IsNullOrWhiteSpace(description)) cnn.MySqlCommande.CommandText += " and (pm.description_fr like @description or pm.description_an like @description or pm.detail_fr_plain_text like @description or pm.detail_an_plain_text like @description) ";
                    if (!string.IsNullOrWhiteSpace(categorie)) cnn.MySqlCommande.CommandText += " and (pm.categorie_desc_fr like @categorie or pm.categorie_desc_an like @categorie) ";
                    // Each ignore flag removes rows whose approval record has that status. It
                    // keeps rows with no approval record (the left join gives null) and rows whose
                    // stock is neither approved nor rejected. For example, with
                    // ignorerLesProduitsApprouve, statut approuver and pms.approuve = 1 is
                    // removed, but the same statut with approuve = 0 and rejette = 0 is kept.
                    if (ignorerLesProduitsApprouve) cnn.MySqlCommande.CommandText += "and (app_stck.idproduit_marchand is null or app_stck.statut <> @approuver or (pms.approuve = 0 and pms.rejette = 0)) ";
                    if (ignorerLesProduitsRejette) cnn.MySqlCommande.CommandText += "and (app_stck.idproduit_marchand is null or app_stck.statut <> @rejeter or (pms.approuve = 0 and pms.rejette = 0)) ";
                    if (ignorerLesProduitsSynchroniser) cnn.MySqlCommande.CommandText += "and (app_stck.idproduit_marchand is null or app_stck.statut <> @synchroniser or (pms.approuve = 0 and pms.rejette = 0)) ";
                    // There is no ORDER BY before the limit, so when more than 500 rows match, the
                    // server decides which 500 come back.
                    cnn.MySqlCommande.CommandText += " limit 500;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<ProduitMarchand> lst = new List<ProduitMarchand>();
                    while (dr.Read())
                    {
                        ProduitMarchand prodMarch = new ProduitMarchand();
                        prodMarch.IdProduitMarchand = dr.GetInt32(0);
                        prodMarch.IdMarchand = dr.GetInt32(1);
                        prodMarch.CodeProduit = dr.GetString(2);
                        prodMarch.DescriptionFr = dr.GetString(3);
                        prodMarch.DescriptionAn = dr.GetString(4);
                        prodMarch.PrixDetail = dr.GetDecimal(5);
                        if (!dr.IsDBNull(6)) prodMarch.CategorieDescriptionFr = dr.GetString(6);
                        if (!dr.IsDBNull(7)) prodMarch.CategorieDescriptionAn = dr.GetString(7);
                        prodMarch.IdMarchandStock = dr.GetInt32(8);
                        // Column 9 is read as Int32, although the numeroStock filter compares it
                        // to a text pattern with LIKE.
                        prodMarch.NumeroStock = dr.GetInt32(9);
                        // Column 10 is the computed client name: for type_client 1 it is nom
                        // alone, otherwise "prenom nom". The ifnull calls keep it from ever being
                        // NULL for GetString.
                        prodMarch.NomClient = dr.GetString(10);
                        // StatutApprobation is set only when the left join found an approval
                        // record; otherwise it keeps its default.
                        if (!dr.IsDBNull(11)) prodMarch.StatutApprobation = (ProduitMarchand.Stock.Statut)dr.GetInt16(11);
                        prodMarch.IdStockRensatix = dr.GetInt32(12);
                        prodMarch.Approuve = dr.GetBoolean(13);
                        prodMarch.Rejette = dr.GetBoolean(14);
                        lst.Add(prodMarch);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }
            /// <summary>
            /// Lists the merchants of inventory update idupdate, joined to their active client with
            /// its country and province, and adds computed Numero, Tri, Nom and Adresse columns.
            /// numero, licenseacomba and surfid are prefix matches. tri, nom and adr are split on
            /// spaces, and every word must appear somewhere in its field.
            /// </summary>
            public List<Marchand> GetLstMarchandsComplete(int idupdate, string numero, string tri, string nom, string adr, string licenseacomba, string surfid, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    cnn.MySqlCommande.Parameters.Add("@idupdate", MySqlDbType.Int32).Value = idupdate;
                    if (!string.IsNullOrWhiteSpace(numero)) cnn.MySqlCommande.Parameters.Add("@num", MySqlDbType.String).Value = string.Format("{0}%", numero);
                    if (!string.IsNullOrWhiteSpace(licenseacomba)) cnn.MySqlCommande.Parameters.Add("@licenseacomba", MySqlDbType.String).Value = string.Format("{0}%", licenseacomba);
                    if (!string.IsNullOrWhiteSpace(surfid)) cnn.MySqlCommande.Parameters.Add("@surfid", MySqlDbType.String).Value = string.Format("{0}%", surfid);
                    // The joins to pays_s and province_s are inner joins, so a client without a
                    // matching country or province is left out. Adresse is built as "adresse ville
                    // (province country) code", for example "A V (P C) Z".
                    cnn.MySqlCommande.CommandText = "select ium.*,  c.numero Numero, ifnull(c.cle_tri, '') Tri, concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, '')) Nom, concat(ifnull(c.adresse, ''), ' ', ifnull(c.ville, ''), ' (', p.nom_an, ' ', py.nom_an, ') ', ifnull(c.code_postal, '')) Adresse from inventaire_update_marchand as ium join client_s as c on c.idclient = ium.idclient " +
                        " join pays_s as py on py.idpays = c.idpays join province_s as p on p.idprovince = c.idprovince " +
                        " where ium.idinventaire_update = @idupdate ";
                    if (!string.IsNullOrWhiteSpace(numero)) cnn.MySqlCommande.CommandText += "and c.numero like @num ";
                    if (!string.IsNullOrWhiteSpace(licenseacomba)) cnn.MySqlCommande.CommandText += "and ifnull(ium.numero_acomba,'') like @licenseacomba ";
                    // idclient is a number compared with LIKE, so surfid "12" becomes "12%" and
                    // matches 12, 120 and 1234.
                    if (!string.IsNullOrWhiteSpace(surfid)) cnn.MySqlCommande.CommandText += "and c.idclient like @surfid ";
                    // index is shared by the tri, nom and adr loops so that parameter names never
                    // repeat. For example, tri "ab cd" with nom "ef" gives @tri0, @tri1, then
                    // @nom2.
                    int index = 0;
                    if (!string.IsNullOrWhiteSpace(tri))
                    {
                        string[] sep = tri.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string recherche in sep)
                        {
                            cnn.MySqlCommande.CommandText += "and c.cle_tri like @tri" + index + " ";
                            // Apostrophes in each word become spaces before the word is wrapped as
                            // "%word%". Splitting with RemoveEmptyEntries means repeated spaces
                            // add no empty patterns.
                            cnn.MySqlCommande.Parameters.Add("@tri" + index, MySqlDbType.String).Value = "%" + recherche.Replace('\'', ' ') + "%";
                            index++;
                        }
                    }
                    // This condition is still part of the WHERE clause because no HAVING has been
                    // added yet. It must stay before the HAVING text appended next.
                    cnn.MySqlCommande.CommandText += " and c.actif = 1 ";
                    // Nom and Adresse are select aliases, which MySQL accepts in HAVING but not in
                    // WHERE, so their word filters go after "having 1 = 1". That opening is
                    // written only when at least one of them is non-blank, so "and" can follow it.
                    if (!string.IsNullOrWhiteSpace(nom) || !string.IsNullOrWhiteSpace(adr)) cnn.MySqlCommande.CommandText += "having 1 = 1 ";
                    if (!string.IsNullOrWhiteSpace(nom))
                    {
                        string[] sep = nom.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string recherche in sep)
                        {
                            cnn.MySqlCommande.CommandText += "and Nom like @nom" + index + " ";
                            cnn.MySqlCommande.Parameters.Add("@nom" + index, MySqlDbType.String).Value = "%" + recherche.Replace('\'', ' ') + "%";
                            index++;
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(adr))
                    {
                        string[] sep = adr.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        foreach (string recherche in sep)
                        {
                            cnn.MySqlCommande.CommandText += "and Adresse like @adr" + index + " ";
                            cnn.MySqlCommande.Parameters.Add("@adr" + index, MySqlDbType.String).Value = "%" + recherche.Replace('\'', ' ') + "%";
                            index++;
                        }
                    }
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<Marchand> lst = new List<Marchand>();
                    while (dr.Read())
                    {
                        // The Marchand gets idupdate from the argument and columns 1 to 3 from
                        // ium.*. Reading Numero, Tri, Nom and Adresse at positions 4 to 7 works
                        // only if inventaire_update_marchand has exactly four columns.
                        Marchand marchand = new Marchand(idupdate, dr.GetInt32(1), (Marchand.TypeMarchand)dr.GetInt16(2), dr.GetString(3));
                        // RensatixID is cleared for non-rensatix merchants here and set from
                        // IdClient for rensatix ones below, so it never keeps the value from column
                        // 3 of the row.
                        if (marchand.Type != Marchand.TypeMarchand.rensatix) marchand.RensatixID = string.Empty;
                        // Columns 4 to 7 come from the aliased computed columns. Each is wrapped
                        // in ifnull or concat, so GetString does not meet NULL here.
                        marchand.Numero = dr.GetString(4);
                        marchand.CleTri = dr.GetString(5);
                        marchand.Nom = dr.GetString(6);
                        if (marchand.Type == Marchand.TypeMarchand.rensatix) marchand.RensatixID = marchand.IdClient.ToString();
                        marchand.Adresse = dr.GetString(7);
                        lst.Add(marchand);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Uses the same constructor mapping as GetLstMarchandsComplete but reads only
            /// inventaire_update_marchand. There is no client join or actif filter, so merchants of
            /// inactive clients are included, RensatixID is not adjusted, and Numero, CleTri, Nom
            /// and Adresse are left unset.
            /// </summary>
            public List<Marchand> GetLstMarchandsParInventaireUpdate(int idinventaireupdate, string database = null, string address = null)
            {
                using (Connexion cnn = new Connexion(database, address))
                {
                    cnn.MySqlCommande.Parameters.Add("@idupdate", MySqlDbType.Int32).Value = idinventaireupdate;
                    cnn.MySqlCommande.CommandText = "select ium.* from inventaire_update_marchand as ium " +
                        " where ium.idinventaire_update = @idupdate ";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    List<Marchand> lst = new List<Marchand>();
                    while (dr.Read())
                    {
                        Marchand marchand = new Marchand(idinventaireupdate, dr.GetInt32(1), (Marchand.TypeMarchand)dr.GetInt16(2), dr.GetString(3));
                        lst.Add(marchand);
                    }
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                    return lst;
                }
            }

            /// <summary>
            /// Returns the file of a solvaria, with column 1 cast from GetValue to byte[] and
            /// column 2 read as Int16 into TypeUpdate. A NULL content column would fail that cast.
            /// </summary>
            public FichierBin GetFichierBinParIdSolvaria(int idsolvaria, string database = null, string address = null, bool pooling = true)
            {
                using (Connexion cnn = new Connexion(database, address, pooling))
                {
                    cnn.MySqlCommande.Parameters.Add("@id", MySqlDbType.Int32).Value = idsolvaria;
                    cnn.MySqlCommande.CommandText = "select * from solvaria_fichier where idsolvaria = @id;";
                    cnn.MySqlCommande.Connection.Open();

                    MySqlDataReader dr = cnn.MySqlCommande.ExecuteReader();
                    FichierBin bin = null;
                    if (dr.Read())
                    {
                        // Only the first file for the solvaria is used, and null is returned when
                        // there is none.
                        bin = new FichierBin(dr.GetInt32(0), (byte[])dr.GetValue(1), (TypeUpdate)dr.GetInt16(2));
                    }
                    cnn.MySqlCommande.Connection.Close();
                    return bin;
                }
            }
        }
    }
}
