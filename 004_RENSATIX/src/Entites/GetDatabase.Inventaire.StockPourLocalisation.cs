/*
 * Reads stock data from MySQL for inventory screens, in two shapes. The first method builds a SQL
 * string that returns one row per stock record and location. Correlated subqueries supply the
 * reserved and on-order quantities, and optional branch, stock-flag and quantity filters narrow
 * the rows. Dapper then maps the rows by column alias. The second method sums on-hand, reserved
 * and on-order quantities per stock record in derived tables and filters by product or keywords.
 * It reads the columns by position into GestionProduitLoc objects and adds available quantity,
 * promotion text and bilingual labels. The two methods share no state, and each opens its own
 * connection.
 */
using Dapper;
using MySqlConnector;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using static RENSATIX.Entites.Facture;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one row per stock record and location for the given product IDs. When idSucc
            /// is set, locations, reservations and open orders are limited to that branch. The two
            /// "seulement" flags narrow the stock join. The four quantity flags add HAVING
            /// conditions joined by OR, so a row is kept when any selected condition holds. With no
            /// quantity flag set, no HAVING is added and every row from a location holding a
            /// non-zero quantity is returned.
            /// </summary>
            public List<frmRechercheInv3Impression.IMP> GetLstProduitsEtStocksPourImpressionGrouperParLocalisation(List<int> IDsProduit, int? idSucc, 
                bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                // Aliases match the property names of IMP so Dapper maps columns by name.
                // NumeroStock is null for stock number 1 or lower, so only additional stock
                // records show a number. PriseInventaire takes the highest inventory-count value
                // across all locations of the stock record, not only the row's own location.
                // CoutMoyen is the product's average cost only when the category's reservation
                // mode is 2, and 0 otherwise.
                var sql = "select p.id IdProduit, stck.id IdStock, p.numero NumeroProduit, if (stck.numero > 1, stck.numero, null) NumeroStock, p.descriptionfr DescriptionFr, " +
                          "p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, " +
                          "c.code CodeCategorie, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, fourn.nom Fournisseur, " +
                          "p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, " +
                          "emb.descriptionAn EmballageAn, stck.nbre_unite NbreUniteParEmballage, stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, " +
                          "p.boite_complete ControleQuantiteVendue, stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, stck.etiquette Etiquette, " +
                          "stck.boncommande DerniereCommande, stck.datereception DerniereReception, " +
                          "(select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, " +
                          "stck.en_ligne SeVendEnLigne, p.actif Actif, stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, stck.PrixTransport ProvisionTransportUnitaire, " +
                          "p.surcharge_achat SurchargeAchat, stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, " +
                          "p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, p.escompte_promotion EscomptePromotion, " +
                          "p.du_promotion DebutPromotion, p.au_promotion FinPromotion, p.fin_promo_coutant FinPromotionCoutant, l.nometagere Localisation, " +
                          "cast(ls.quantite as decimal(12,4)) QteEnMain, " +
                          "(select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // The branch condition is placed in the ON clause of the reservation join, before
                // its WHERE, so only that branch's reservations are summed. Inside this subquery
                // the alias p is transactions_priorite, which hides the outer product alias p.
                if (idSucc.HasValue)
                    sql += "and p.idsuccursale = @idSucc ";
                // The on-order quantity is ordered minus received, summed over order lines of this
                // stock that are not finally received and whose est_backorder is not 3. An order
                // of 10 with 4 received adds 6. The sum is null when no line matches.
                sql += "where dtl.idstock = stck.id) QteEnReserve, " +
                          "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl where dtl.idstock = stck.id and receptionfinale = 0 ";
                // Restricts the open-order sum to lines of the chosen branch.
                if (idSucc.HasValue)
                    sql += "and dtl.idsuccursale = @idSucc ";
                // The product-level flags, texts, thickness and weight get ifnull defaults, so a
                // missing value maps as 0 or empty text instead of null. The stock join is inner,
                // so products with no stock record produce no row.
                sql += "and dtl.est_backorder <> 3) QteEnCommande, " +
                          "p.code_solvaria NumeroProduitFournisseur," +
                          "if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire," +
                          "if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue," +
                          "ifnull(pf.date_retrait,null) DateRetrait, ifnull(pf.produit_banniere,0) EstProduitSolvaria," +
                          "ifnull(pa.description_fr,'') DescriptionAcombaFr, ifnull(pa.description_an,'') DescriptionAcombaAn," +
                          "ifnull(p.epaisseur,0) Epaisseur," +
                          "ifnull(p.poid,0) Poids,p.um_poid IdUmPoids " +
                          "from produit as p " +
                          "join categories as c on c.idcategories = p.categorieproduit " +
                          "join unite_vente as um on um.id = p.unitemesureproduit " +
                          "join stock as stck on stck.idproduit = p.id ";
                // These flags extend the stock join's ON clause. Stock records without the flag
                // are dropped, and so are products left with no matching stock.
                if (vendusEnLigneSeulement)
                    sql += "and stck.en_ligne = 1 ";
                if (vendusEnLotSeulement)
                    sql += "and stck.vend_en_lot = 1 ";
                // The inner join with quantity <> 0 keeps only locations that hold a non-zero
                // quantity, negative ones included. A stock record that is empty everywhere gives
                // no row, whatever quantity filters are chosen.
                sql += "join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 " +
                          "join localisation as l on l.id = ls.idlocalisation ";
                // Limits rows to locations belonging to the chosen branch.
                if (idSucc.HasValue)
                    sql += "and l.idsuccursale = @idSucc ";
                // Left joins keep the row when the supplier, purchase unit or either extra product
                // table has no match. The WHERE clause is completed by the product ID list below.
                sql += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur " +
                          "left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat " +
                          "left join produit_solvaria as pf on pf.idproduit = p.id " +
                          "left join produit_acomba as pa on pa.idproduit = p.id " +
                          "where ";

                // Builds "p.id = a or p.id = b ..." from the IDs. For [12, 40] the text is "p.id =
                // 12 or p.id = 40 ". The values are ints, so only their numeric text enters the
                // SQL.
                var strSql = string.Empty;
                foreach (var ip in IDsProduit)
                {
                    // strSql starts empty, so the first ID gets no leading "or".
                    if (string.IsNullOrWhiteSpace(strSql))
                        strSql = "p.id = " + ip.ToString() + " ";
                    else
                        strSql += "or p.id = " + ip.ToString() + " ";
                }

                // Grouping by stock record and location yields one row per pair. The HAVING clause
                // below then filters those rows.
                sql += strSql;

                // regroupement
                sql += "group by stck.id, ls.idlocalisation ";

                // filtres
                if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                {
                    // HAVING can use the select aliases QteEnMain, QteEnReserve and QteEnCommande,
                    // which a MySQL WHERE clause cannot reference.
                    sql += "having ";

                    // strSql is reused and reset. From the second selected condition onward, each
                    // condition is prefixed with "or".
                    strSql = string.Empty;
                    if (avecQteEnMain)
                    {
                        if (!string.IsNullOrWhiteSpace(strSql))
                            strSql += "or ";

                        // On hand counts when it is non-zero, so negative location quantities also
                        // pass.
                        strSql += "ifnull(QteEnMain,0) != 0 ";
                    }

                    if (avecQteEnReserve)
                    {
                        if (!string.IsNullOrWhiteSpace(strSql))
                            strSql += "or ";

                        // Reserved and on-order quantities must be strictly positive. A null sum
                        // counts as 0 and fails.
                        strSql += "ifnull(QteEnReserve,0) > 0 ";
                    }

                    if (avecQteEnCommande)
                    {
                        if (!string.IsNullOrWhiteSpace(strSql))
                            strSql += "or ";

                        strSql += "ifnull(QteEnCommande,0) > 0 ";
                    }

                    if (avecQteDispo)
                    {
                        if (!string.IsNullOrWhiteSpace(strSql))
                            strSql += "or ";

                        // Available is on hand minus reserved plus on order. With 5 on hand, 8
                        // reserved and 4 on order the result is 1, so the row is kept.
                        strSql += "ifnull(QteEnMain,0) - ifnull(QteEnReserve,0) + ifnull(QteEnCommande,0) > 0 ";
                    }

                    sql += strSql;
                }

                // The using block disposes the connection after the query. Dapper's Query opens a
                // closed connection itself and closes it again when done.
                using (IDbConnection cnn = new MySqlConnection(Util.GetConnectionString(null, true, null)))
                {

                    // @idSucc is added only when the SQL text references it, which keeps the
                    // parameters and the text in step.
                    var parametres = new DynamicParameters();
                    if (idSucc.HasValue)
                        parametres.Add("@idSucc", idSucc.Value, DbType.Int32, ParameterDirection.Input);
                    // The withdrawal status compared here is 1 for Retire and 2 for Discontinue. A
                    // missing produit_solvaria row counts as 0, so both flags are 0.
                    parametres.Add("@retire", 1, DbType.Int16, ParameterDirection.Input);
                    parametres.Add("@discontinue", 2, DbType.Int16, ParameterDirection.Input);

                    // ToList materialises every row before the connection is disposed.
                    return cnn.Query<frmRechercheInv3Impression.IMP>(sql, parametres).ToList();
                }
            }

            /// <summary>
            /// Returns one entry per stock record of an active product, with quantities summed over
            /// locations, reservations and open orders. When ignorerSucc is true, the sums cover
            /// every branch. Otherwise idsucc limits them, or Auth.Usager.IdSuccursale when idsucc
            /// is null. A positive produit restricts the result to that product, and motsCles adds
            /// a keyword search. parametre decides whether on-order quantity counts toward
            /// available.
            /// </summary>
            public List<Entites.Produit.GestionProduitLoc> GetLstStockPourLocalisation(bool ignorerSucc,
                int? produit, string motsCles, bool estanglais, int idStatutInstallationAttente,
                Parametre parametre, string database = null, string address = null,
                int? idsucc = null)
            {
                MySqlDataReader reader;
                List<Entites.Produit.GestionProduitLoc> lstGestionStock;
                // Connexion receives the optional database and address. Its MySqlCommande carries
                // every parameter and the command text built below.
                using (Connexion cnn = new Connexion(database, address))
                {
                    cnn.MySqlCommande.Parameters.Add("@ignorerSucc", MySqlDbType.Int32).Value = Convert.ToInt16(ignorerSucc);
                    // FENÊTRE D'INVENTAIRE
                    if (!idsucc.HasValue)
                        cnn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = Auth.Usager.IdSuccursale;
                    else
                        cnn.MySqlCommande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idsucc.Value;

                    // @idprod is added only for a positive ID, matching the condition that appends
                    // "p.Id = @idprod". A null or 0 produit means all products.
                    if (produit.HasValue && produit.Value > 0)
                        cnn.MySqlCommande.Parameters.Add("@idprod", MySqlDbType.Int32).Value = produit.Value;

                    cnn.MySqlCommande.Parameters.Add("@enAtt", MySqlDbType.Int32).Value = idStatutInstallationAttente;


                    // When ignorerSucc is true, the three fragments are empty and each sum spans
                    // all branches. The location and reservation subqueries have no WHERE of their
                    // own, so their fragments start with WHERE. The order subquery already has
                    // one, so its fragment starts with AND.
                    var locationFilter = ignorerSucc ? string.Empty : " WHERE loc.idsuccursale = @idSucc ";
                    var holdFilter = ignorerSucc ? string.Empty : " WHERE tp.idsuccursale = @idSucc ";
                    var commitFilter = ignorerSucc ? string.Empty : " AND dtl.idsuccursale = @idSucc ";
                    cnn.MySqlCommande.CommandText = "SELECT s.Id, s.Numero NumStock, s.PrixDetail, s.idsuccursale, "
                                                + "p.Id IdProduit, p.Numero CodeProduit, p.DescriptionAn, p.DescriptionFr, "
                                                + "p.UniteMesureProduit, um.CodeAn, um.CodeFr, p.CategorieProduit, c.mode_reservation, "
                                                + "IFNULL(enmain.EnMain, 0) EnMain, IFNULL(reserve.QteReserve, 0) QteReserve, IFNULL(commandeStock.QteComm, 0) QteComm, "
                                                + "p.cup,ifnull(s.prix_liquidation,0),p.au_promotion,p.du_promotion,p.prix_promotion,/*ifnull(nexp.Livre, 0),ifnull(nexp.Expedie, 0)*/0,0,"
                                                + "ifnull(p.escompte_promotion,0) "
                                                + "FROM stock AS s "
                                                + "JOIN produit AS p ON s.IdProduit = p.Id and p.actif = 1 "
                                                + "JOIN categories AS c ON c.idcategories = p.CategorieProduit "
                                                + "JOIN unite_vente AS um ON um.id = p.UniteMesureProduit "
                                                + "LEFT JOIN "
                                                + "(SELECT lst.idstock, SUM(ROUND(lst.quantite, 4)) EnMain "
                                                + "FROM localisationstock AS lst "
                                                + "JOIN localisation AS loc ON loc.id = lst.idlocalisation "
                                                + locationFilter
                                                + "GROUP BY lst.idstock) AS enmain ON enmain.idstock = s.id "
                                                + "LEFT JOIN "
                                                + "(SELECT dtl.idstock, SUM(tp.quantite) QteReserve "
                                                + "FROM transactions_detail AS dtl "
                                                + "JOIN transactions_priorite AS tp ON tp.idtransactions_detail = dtl.idtransactions_detail "
                                                + holdFilter
                                                + "GROUP BY dtl.idstock) AS reserve ON reserve.idstock = s.id "
                                                + "LEFT JOIN (SELECT dtl.idstock, SUM(ROUND(dtl.qtecommande, 4) - ROUND(dtl.qterecu, 4)) QteComm "
                                                + "FROM detail_commande AS dtl "
                                                + "WHERE dtl.receptionfinale = 0 "
                                                + "AND dtl.service = 0 "
                                                + "AND dtl.est_backorder <> 3 "
                                                + commitFilter
                                                + "GROUP BY dtl.idstock) AS commandeStock ON commandeStock.idstock = s.id "
                                                + "/*left JOIN " + " " 
                                                + "  (SELECT x.IdStock, SUM(x.Livre) Livre, SUM(x.Exp) Expedie FROM (SELECT dtl.idstock IdStock, SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) Livre, "
                                                + "IFNULL((SELECT CAST(lt.qte_reelle_livre * (SUM(CAST(ll.qte_livree AS DECIMAL (10 , 4 ))) / (SELECT SUM(if(loc2.idsuccursale is not null and lt.idsuccursale = loc2.idsuccursale ,cast(ll2.qte_livree as decimal(12,4)),if(loc2.idsuccursale is null,cast(ll2.qte_livree as decimal(12,4)),0))) FROM livraisons_localisation AS ll2 LEFT JOIN localisationstock AS ls2 ON ls2.id = ll2.idlocalisation_stock LEFT JOIN localisation AS loc2 ON loc2.id = ls2.idlocalisation WHERE ll2.idlivraison = ll.idlivraison AND ll2.iddetail_transac = ll.iddetail_transac)) AS DECIMAL (10 , 4 )) FROM livraison_traite AS lt "
                                                + "WHERE lt.idlivraison = ll.idlivraison AND lt.idlignetransaction = ll.iddetail_transac AND lt.idsuccursale = loc.idsuccursale), 0) Exp FROM transactions_detail AS dtl JOIN livraisons_localisation AS ll ON ll.iddetail_transac = dtl.idtransactions_detail JOIN livraisons AS liv ON liv.idlivraisons = ll.idlivraison AND liv.statut <> 0 AND liv.statut <> @enAtt JOIN localisationstock AS lst ON lst.id = ll.idlocalisation_stock JOIN localisation AS loc ON loc.id = lst.idlocalisation GROUP BY ll.idlivraison , loc.idsuccursale HAVING Livre - Exp <> 0) as x GROUP BY  x.IdStock) AS nexp ON nexp.IdStock = s.id*/ where 1=1";
                    //Cela permet de filtrer le produit lorsque quand on veut obtenir toutes les localisation pour un produit
                    if (produit.HasValue && produit.Value > 0)
                        cnn.MySqlCommande.CommandText += " and p.Id = @idprod ";

                    // FENÊTRE D'INVENTAIRE
                    if (!string.IsNullOrWhiteSpace(motsCles))
                    {
                        // Splits on spaces and drops empty pieces, so "tapis  bleu" yields two
                        // words. Because motsCles is not blank here, at least one word exists and
                        // the opening parenthesis is always closed.
                        string[] wordsTab = motsCles.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (wordsTab.Length > 0)
                            cnn.MySqlCommande.CommandText += " and (";
                        var i = 0;
                        foreach (var Word in wordsTab)
                        {
                            i += 1;
                            // Each word gets its own parameter, @mot1, @mot2 and so on.
                            var parametreMot = "@mot" + i;
                            // Double quotes and doubled single quotes are removed, and remaining
                            // single quotes become spaces. The result is wrapped in % for a
                            // contains match, so O'Neil becomes %O Neil%.
                            cnn.MySqlCommande.Parameters.AddWithValue(parametreMot,
                                "%" + Word.Replace("\"", "").Replace("''", "").Replace('\'', ' ') + "%");
                            // A word matches when the stock number, product number, either
                            // description or cup contains it.
                            cnn.MySqlCommande.CommandText += "  (s.Numero like " + parametreMot +
                                                      " or p.Numero like " + parametreMot +
                                                      " or p.DescriptionAn like " + parametreMot +
                                                      " or p.DescriptionFr like " + parametreMot +
                                                      " or p.cup like " + parametreMot + ") ";
                            // Words are joined with AND, so every word must match somewhere. The
                            // last word closes the parenthesis opened above.
                            if (i != wordsTab.Length)
                            {
                                cnn.MySqlCommande.CommandText += " and ";
                            }
                            else
                            {
                                cnn.MySqlCommande.CommandText += ")";
                            }
                        }
                    }

                    // Sorts by the summed EnMain alias, largest on-hand quantity first.
                    cnn.MySqlCommande.CommandText += " order by EnMain desc";
                    // "limit 3000" is appended unless both keywords and a produit value are given.
                    // A produit of 0 still counts as having a value here.
                    if (string.IsNullOrWhiteSpace(motsCles) || !produit.HasValue)
                        cnn.MySqlCommande.CommandText += " limit 3000";

                    cnn.MySqlCommande.CommandText += "; ";

                    // The connection is opened explicitly before ExecuteReader.
                    cnn.MySqlCommande.Connection.Open();
                    reader = cnn.MySqlCommande.ExecuteReader();

                    lstGestionStock = new List<Entites.Produit.GestionProduitLoc>();
                    while (reader.Read())
                    {
                        Entites.Produit.GestionProduitLoc GestionStock = new Entites.Produit.GestionProduitLoc();

                        // INFORMATIONS GÉNÉRALES
                        GestionStock.IdStock = reader.GetInt32(0);
                        // The stock number is read as an int and kept as text. The comparisons
                        // with "1" below depend on that text form.
                        GestionStock.NumeroStock = Convert.ToString(reader.GetInt32(1));
                        GestionStock.PrixDetail = reader.GetDecimal(2);
                        // idsuccursale is read as a 16-bit integer.
                        GestionStock.IdSuccursaleStock = reader.GetInt16(3);
                        GestionStock.IdProduit = reader.GetInt32(4);
                        GestionStock.CodeProduit = reader.GetString(5);

                        // estanglais selects the English column (6, then 9) or the French one (7,
                        // then 10).
                        if (estanglais)
                            GestionStock.DescriptionProduit = reader.GetString(6);
                        else
                            GestionStock.DescriptionProduit = reader.GetString(7);

                        GestionStock.IdUniteMesure = reader.GetInt32(8);
                        if (estanglais)
                            GestionStock.CodeUniteMesure = reader.GetString(9);
                        else
                            GestionStock.CodeUniteMesure = reader.GetString(10);
                        GestionStock.IdCategorieProduit = reader.GetInt32(11);
                        // The stored short is cast directly to the Categories.ModeReservation
                        // enum.
                        GestionStock.ModeReservation = (Categories.ModeReservation)reader.GetInt16(12);

                        // QUANTITÉS SUR LE STOCK
                        GestionStock.EnMain = reader.GetDecimal(13);
                        // The reserved and on-order sums are kept in locals and used only to
                        // compute Disponible.
                        var QteRes = reader.GetDecimal(14);
                        var QteComm = reader.GetDecimal(15);

                        // With exclureEnCommande, available is on hand minus reserved. Otherwise
                        // open orders are added too. For 10 on hand, 3 reserved and 5 on order,
                        // that gives 7 or 12.
                        if (parametre.CalculDeLaQuantiteDisponible == Parametre.CalculQuantiteDisponible.exclureEnCommande)
                            GestionStock.Disponible = GestionStock.EnMain - QteRes;
                        else
                            GestionStock.Disponible = GestionStock.EnMain - QteRes + QteComm;

                        // BALISES
                        GestionStock.Cup = reader.GetString(16);

                        //PROMOTION
                        GestionStock.PrixLiquidation = reader.GetDecimal(17);
                        // Column 18 is au_promotion, the end date, and column 19 is du_promotion,
                        // the start date.
                        GestionStock.PromotionAu = reader.GetDateTime(18);
                        GestionStock.PromotionDu = reader.GetDateTime(19);
                        GestionStock.PrixPromotion = reader.GetDecimal(20);
                        GestionStock.LiquidPromoDescription = string.Empty;

                        // The non-shipped quantity is set to 0 here, and columns 21 and 22 are not
                        // read.
                        GestionStock.QteNonExpedie = 0;

                        GestionStock.EscomptePromotion = reader.GetDecimal(23);

                        // A positive liquidation price takes precedence: its text is shown and no
                        // promotion text is built. "C" formats the amount with the current
                        // culture's currency.
                        if (GestionStock.PrixLiquidation > 0)
                        {
                            GestionStock.LiquidPromoDescription = "- Liquidation: " + GestionStock.PrixLiquidation.ToString("C");
                        }
                        else
                        {
                            // The promotion price defaults to prix_promotion. A non-zero discount
                            // replaces it with retail minus retail times discount, so the discount
                            // is a fraction: retail 50 with discount 0.2 gives 40.
                            var unitaire = GestionStock.PrixPromotion;
                            if (GestionStock.EscomptePromotion != 0)
                            {
                                unitaire = GestionStock.PrixDetail - (GestionStock.PrixDetail * GestionStock.EscomptePromotion);
                            }
                            // DateTime(1,1,1) is the default DateTime and is treated as no date.
                            // With both dates set, the text shows only when today falls between
                            // them inclusive. With only a start date, it shows from that day on.
                            // With only an end date, it shows up to and including that day. With
                            // neither, the description stays empty.
                            if (GestionStock.PromotionDu.Date != new DateTime(1, 1, 1).Date &&
                                GestionStock.PromotionAu.Date != new DateTime(1, 1, 1).Date)
                            {
                                if (System.DateTime.Now.Date >= GestionStock.PromotionDu.Date && System.DateTime.Now.Date <= GestionStock.PromotionAu.Date)
                                    GestionStock.LiquidPromoDescription = "- Promotion: " + unitaire.ToString("C");
                            }
                            else if (GestionStock.PromotionDu.Date != new DateTime(1, 1, 1).Date &&
                                     System.DateTime.Now.Date >= GestionStock.PromotionDu.Date)
                                GestionStock.LiquidPromoDescription = "- Promotion: " + unitaire.ToString("C");
                            else if (GestionStock.PromotionAu.Date != new DateTime(1, 1, 1).Date &&
                                     System.DateTime.Now.Date <= GestionStock.PromotionAu.Date)
                                GestionStock.LiquidPromoDescription = "- Promotion: " + unitaire.ToString("C");
                        }

                        // DESCRIPTION ET INFORMATIONS GÉNÉRALES

                        GestionStock.PeutDeplacer = GestionStock.EnMain > 0;

                        // For a category whose mode is nonApplicable, a stock record numbered
                        // other than "1" is identified by its stock number. Every other case uses
                        // the product code.
                        if (GestionStock.ModeReservation == Categories.ModeReservation.nonApplicable &&
                            GestionStock.NumeroStock != "1")
                        {
                            GestionStock.ProduitStockCode = GestionStock.NumeroStock;
                        }
                        else GestionStock.ProduitStockCode = GestionStock.CodeProduit;

                        // The header defaults to the same code chosen above.
                        GestionStock.AffichageEntete = GestionStock.ProduitStockCode;

                        // Under the same condition, the header combines both codes. Product code
                        // ABC with stock 2 shows "ABC (Stock #2)".
                        if (GestionStock.ModeReservation == Categories.ModeReservation.nonApplicable
                                && GestionStock.NumeroStock != "1")
                        {
                            GestionStock.AffichageEntete = GestionStock.CodeProduit + " (Stock #" +
                                                           GestionStock.NumeroStock + ")";
                        }

                        // Labels are built in English or French, each with the quantity formatted
                        // by Methodes.DecimalToString and the unit code chosen above.
                        if (estanglais)
                        {
                            GestionStock.EnMainDescription = "On hand: " + Methodes.DecimalToString(GestionStock.EnMain) + " " + GestionStock.CodeUniteMesure;
                            GestionStock.DisponibleDescription = "Available: " + Methodes.DecimalToString(GestionStock.Disponible) + " " + GestionStock.CodeUniteMesure;
                            GestionStock.QteNonExpedieDescription = "Non shipped: " + Methodes.DecimalToString(GestionStock.QteNonExpedie) + " " + GestionStock.CodeUniteMesure;
                        }

                        else
                        {
                            GestionStock.EnMainDescription = "En main: " + Methodes.DecimalToString(GestionStock.EnMain) + " " + GestionStock.CodeUniteMesure;
                            GestionStock.DisponibleDescription = "Disponible: " + Methodes.DecimalToString(GestionStock.Disponible) + " " + GestionStock.CodeUniteMesure;
                            GestionStock.QteNonExpedieDescription = "Non expédiée: " + Methodes.DecimalToString(GestionStock.QteNonExpedie) + " " + GestionStock.CodeUniteMesure;
                        }
                        lstGestionStock.Add(GestionStock);
                    }

                    // The connection is closed and the parameters cleared before the using block
                    // ends.
                    cnn.MySqlCommande.Connection.Close();
                    cnn.MySqlCommande.Parameters.Clear();
                }

                // The list is created before the read loop, so a query with no rows returns an
                // empty list rather than null.
                return lstGestionStock;

            }
        }
    }
}
