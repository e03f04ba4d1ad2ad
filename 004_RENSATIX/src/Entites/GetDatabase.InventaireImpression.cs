/*
 * Reads inventory data from MySQL for the inventory search screens and their printed reports. One
 * method uses a raw MySqlCommand and a data reader to build per-stock rows for a single product in
 * one branch. The other three build long SQL strings and let Dapper map each column alias onto IMP
 * properties: one row per product, one per product and shelf location, or one per stock. Each
 * query is assembled by appending optional fragments in order: a branch filter only when a branch
 * is given, a chain of "p.id = n" tests joined by "or", and a HAVING clause built from quantity
 * flags that tests the computed column aliases.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using System.Text;
using MySqlConnector;
using Dapper;
using static RENSATIX.frmRechercheInv3Impression;
using static System.Windows.Forms.VisualStyles.VisualStyleElement.TrackBar;
using WELMEVEX;

namespace RENSATIX.Entites
{
    public partial class GetDatabase
    {
        #region Inventaire PAN
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one Stock per stock row of product idProd, with every quantity counted only
            /// for branch idSucc. The two "seulement" flags restrict which stock rows are read. The
            /// four avecQte flags are combined with OR, so a row is kept when any chosen test
            /// holds; with all four false no quantity filter is applied. Rows come back sorted by
            /// stock number, highest first.
            /// </summary>
            public List<frmRechercheInv3.Stock> GetLstStockParProduitEtSucc(int idProd, int idSucc
                , bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo
                , bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                // The command comes from the Connexion wrapper; its connection is opened and
                // closed explicitly below, and the using block disposes the wrapper when the
                // method returns.
                using (Connexion conn = new Connexion(true))
                {
                    MySqlCommand commande = conn.MySqlCommande;

                    // The single @idSucc value feeds every subquery and is also selected back as
                    // the first column, so each Stock records the branch its quantities were
                    // computed for.
                    commande.Parameters.Add("@idProd", MySqlDbType.Int32).Value = idProd;
                    commande.Parameters.Add("@idSucc", MySqlDbType.Int32).Value = idSucc;

                    // Column order must match the ordinals read below (0 to 11); the location list
                    // at position 4 has no alias and is read only by ordinal. EnMain sums location
                    // quantities in the branch, Reserve sums priority quantities of the stock's
                    // transaction lines in the branch, and Commande sums ordered minus received on
                    // order lines with receptionfinale 0, service 0 and est_backorder not 3, e.g.
                    // ordered 10, received 4 gives 6. The ifnull wrappers turn "no rows" into ''
                    // or 0 so the reader gets a value, and the constant 1 becomes TypeLigne.
                    commande.CommandText = "select @idSucc Succ, stck.id, stck.numero NumStck, stck.lotteinture, "
                        + "ifnull((select group_concat(l.nometagere separator ', ') "
                        + "from localisationstock as ls join localisation as l on l.id = ls.idlocalisation "
                        + "where ls.quantite <> 0 and ls.idstock = stck.id and l.idsuccursale = @idSucc), ''), "
                        + "ifnull((select sum(ls.quantite) "
                        + "from localisationstock as ls join localisation as l on l.id = ls.idlocalisation "
                        + "where ls.idstock = stck.id and l.idsuccursale = @idSucc), 0) EnMain, "
                        + "ifnull((select sum(p.quantite) "
                        + "from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail "
                        + "where dtl.idstock = stck.id and p.idsuccursale = @idSucc), 0) Reserve, "
                        + "ifnull((select sum(dtl.qtecommande - dtl.qterecu) "
                        + "from detail_commande as dtl where dtl.receptionfinale = 0 and dtl.idstock = stck.id and dtl.idsuccursale = @idSucc and dtl.service = 0 and dtl.est_backorder <> 3), 0) Commande, "
                        + "stck.prixdetail, f.nom, stck.prix_liquidation, 1 Type "
                        + "from stock as stck "
                        + "left join fournisseur_s as f "
                        + "on f.numero = stck.fournisseur "
                        + "where stck.idproduit = @idProd ";

                    // These conditions extend the WHERE clause, so they must be appended before
                    // any HAVING text; each fragment ends with a space so the next one stays a
                    // separate token.
                    if (vendusEnLigneSeulement)
                        commande.CommandText += "and stck.en_ligne = 1 ";

                    if (vendusEnLotSeulement)
                        commande.CommandText += "and stck.vend_en_lot = 1 ";

                    // HAVING is used because EnMain, Reserve and Commande are select-list aliases,
                    // which MySQL accepts in HAVING but not in WHERE.
                    if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                    {
                        commande.CommandText += "having ";

                        // "or " is prefixed only once a test is already present, so the first
                        // chosen test stands alone. Example: with main and dispo chosen the clause
                        // reads "ifnull(EnMain,0) != 0 or ifnull(EnMain,0) - ifnull(Reserve,0) +
                        // ifnull(Commande,0) > 0".
                        string sWhere = string.Empty;
                        if (avecQteEnMain)
                        {
                            if (!string.IsNullOrWhiteSpace(sWhere))
                                sWhere += "or ";
                            // This test uses != 0 rather than > 0, so a stock with a negative
                            // on-hand total also passes.
                            sWhere += "ifnull(EnMain,0) != 0 ";
                        }
                        if (avecQteEnReserve)
                        {
                            if (!string.IsNullOrWhiteSpace(sWhere))
                                sWhere += "or ";
                            sWhere += "ifnull(Reserve,0) > 0 ";
                        }
                        if (avecQteEnCommande)
                        {
                            if (!string.IsNullOrWhiteSpace(sWhere))
                                sWhere += "or ";
                            sWhere += "ifnull(Commande,0) > 0 ";
                        }
                        if (avecQteDispo)
                        {
                            if (!string.IsNullOrWhiteSpace(sWhere))
                                sWhere += "or ";
                            // Available is on hand minus reserved plus on order. Example: EnMain
                            // 5, Reserve 8, Commande 4 gives 1, which passes; with Commande 2 it
                            // gives -1 and the row is dropped unless another chosen test keeps it.
                            sWhere += "ifnull(EnMain,0) - ifnull(Reserve,0) + ifnull(Commande,0) > 0 ";
                        }
                        commande.CommandText += sWhere;
                    }

                    // The sort is appended last so it follows the optional HAVING clause, as SQL
                    // requires.
                    commande.CommandText += "order by NumStck desc;";

                    commande.Connection.Open();
                    MySqlDataReader reader = commande.ExecuteReader();

           List<frmRechercheInv3.Stock> lstStock = new List<frmRechercheInv3.Stock>();
                    while (reader.Read())
                    {
                   frmRechercheInv3.Stock stck = new frmRechercheInv3.Stock();
                        // Ordinals follow the select list. Columns 4 to 7 are wrapped in ifnull in
                        // the query, so they are read without null checks, while the supplier name
                        // from the left join (9) and the clearance price (10) are checked first.
                        stck.IdSuccursale = reader.GetInt32(0);
                        stck.IdStock = reader.GetInt32(1);
                        stck.NumeroStock = reader.GetInt32(2);
                        stck.DyeLot = reader.GetString(3);
                        stck.Localisation = reader.GetString(4);
                        stck.EnMain = reader.GetDecimal(5);
                        stck.Reserve = reader.GetDecimal(6);
                        stck.Commande = reader.GetDecimal(7);
                        stck.Prix = reader.GetDecimal(8);
                        if (!reader.IsDBNull(9))
                            stck.Fournisseur = reader.GetString(9);
                        if (!reader.IsDBNull(10))
                            stck.PrixLiquidation = reader.GetDecimal(10);
                        // The constant 1 comes back as an integer and is read as Int16, then cast
                        // to the Stock.Type enum.
                        stck.TypeLigne = (frmRechercheInv3.Stock.Type)reader.GetInt16(11);
                        lstStock.Add(stck);
                    }
                    // The connection is closed once the reader has been fully consumed and the
                    // list built.
                    commande.Connection.Close();

                    commande.Parameters.Clear();

                    return lstStock;
                }
            }

            /// <summary>
            /// Pour impression: important, dans le GRID, le menu imprimer, ne pas tous sélectionner
            /// les stocks, car on utilise les idProduits pour générer la fiche
            /// </summary>
            /// <param name="IDsProduit"></param>
            /// <param name="idSucc"></param>
            /// <returns></returns>
            public List<IMP> GetLstProduitsPourImpression(List<int> IDsProduit, int? idSucc)
            {
                // Builds one row per product: IdStock and NumeroStock are fixed at 0. Stock-level
                // columns (supplier, packaging, prices, lot, last order and receipt) come from the
                // stock with the highest id for the product, per the join further down.
                // SeVendEnLigne is the sum of en_ligne over all the product's stocks, so it counts
                // the stocks flagged online rather than being 0 or 1. CoutMoyen is the product's
                // average cost only when the category's mode_reservation is 2, otherwise 0.
                string strCmd = "select p.id IdProduit, 0 IdStock, p.numero NumeroProduit, 0 NumeroStock, p.descriptionfr DescriptionFr, "
                    + "p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, "
                    + "um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, "
                    + "c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, "
                    + "fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, "
                    + "p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, "
                    + "stck.nbre_unite NbreUniteParEmballage, "
                    + "stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, "
                    + "stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, "
                    + "stck.etiquette Etiquette, stck.boncommande DerniereCommande, "
                    + "stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, "
                    + "(select sum(stck3.en_ligne) from stock as stck3 where stck3.idproduit = p.id) SeVendEnLigne, p.actif Actif, "
                    + "stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, "
                    + "stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, "
                    + "stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, "
                    + "p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, "
                    + "p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, "
                    + "p.fin_promo_coutant FinPromotionCoutant, "
                    + "(select group_concat(distinct(l.nometagere) separator ', ') "
                    + "from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id and ls.quantite != 0 "
                    + "join localisation as l on l.id = ls.idlocalisation ";
                // The branch test is added to the ON clause of the location join inside the
                // subquery, so it must be appended before that subquery's WHERE text that follows.
                if (idSucc != null)
                    strCmd += "and l.idsuccursale = @idSucc ";
                // QteEnMain sums location quantities over every stock of the product. With a
                // branch, the extra inner join keeps only locations of that branch; without one,
                // all localisationstock rows for those stocks are summed.
                strCmd += "where stck2.idproduit = p.id) Localisation, "
                    + "(select sum(cast(ls.quantite as decimal(12,4))) "
                    + "from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id ";
                if (idSucc != null)
                    strCmd += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                // Reserved quantity is summed from transaction details joined to their priority
                // rows; the optional branch test goes into that join's ON clause.
                strCmd += "where stck2.idproduit = p.id) QteEnMain, "
                    + "(select sum(p.quantite) "
                    + "from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                if (idSucc != null)
                    strCmd += "and p.idsuccursale = @idSucc ";
                // Outstanding order quantity per product: ordered minus received, each cast to
                // decimal(12,4), over lines with receptionfinale 0 and est_backorder not 3,
                // limited to the branch when one is given.
                strCmd += "where dtl.idproduit = p.id) QteEnReserve, "
                    + "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) "
                    + "from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 ";
                if (idSucc != null)
                    strCmd += "and dtl.idsuccursale = @idSucc ";
                // Retire and Discontinue become 1 when statut_retrait equals @retire (1) or
                // @discontinue (2); a missing pf row gives status 0, so both flags are 0. Because
                // pf and pa are left joins, products without those rows still appear with the
                // ifnull defaults.
                strCmd += "and dtl.est_backorder <> 3) QteEnCommande "
                    + ",p.code_solvaria NumeroProduitFournisseur "
                    + ",if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire,if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue "
                    + ",ifnull(pf.date_retrait,null) DateRetrait "
                    + ", ifnull(pf.produit_banniere,0) EstProduitSolvaria "
                    + ",ifnull(pa.description_fr,'') DescriptionAcombaFr, ifnull(pa.description_an,'') DescriptionAcombaAn "
                    + ",ifnull(p.epaisseur,0) Epaisseur,ifnull(p.poid,0) Poids,p.um_poid IdUmPoids "
                    + ", ifnull(pf.nom_produit_abreger,'') NomProduitAbreger, ifnull(pf.concept_f,0) ConceptF, ifnull(pf.hors_programme,0) HorsProgramme "
                    + "from produit as p join categories as c on c.idcategories = p.categorieproduit "
                    + "join unite_vente as um on um.id = p.unitemesureproduit "
                    + "join stock as stck on stck.id = (select max(stck2.id) from stock as stck2 where stck2.idproduit = p.id) "
                    + "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur "
                    + "left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat "
                    + "left join produit_solvaria as pf on pf.idproduit = p.id "
                    + "left join produit_acomba as pa on pa.idproduit = p.id "
                    + "where ";
                // Each id becomes one equality test joined by "or", e.g. [12, 40] gives "p.id = 12
                // or p.id = 40 ". The ids are ints formatted with ToString and written straight
                // into the text. A repeated id only repeats a test, so each product still appears
                // once.
                string where = string.Empty;
                foreach (int id in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(where))
                        where = "p.id = " + id.ToString() + " ";
                    else
                        where += "or p.id = " + id.ToString() + " ";
                }
                strCmd += where;

                // Dapper opens the connection for the query, and the using block disposes it
                // afterwards.
                using (IDbConnection db = new MySqlConnection(Util.GetConnectionString()))
                {
                    // @idSucc is added only when the text references it; @retire and @discontinue
                    // are always added because the Retire and Discontinue columns always use them.
                    DynamicParameters param = new DynamicParameters();
                    if (idSucc != null)
                        param.Add("@idSucc", idSucc.Value, DbType.Int32, ParameterDirection.Input);
                    param.Add("@retire", 1, DbType.Int16, ParameterDirection.Input);
                    param.Add("@discontinue", 2, DbType.Int16, ParameterDirection.Input);

                    // Each result column is mapped to the IMP property of the same name, which is
                    // why every column carries an alias; the query may run up to 60 seconds.
                    return db.Query<IMP>(strCmd, param, commandTimeout: 60).ToList();
                }
            }

            /// <summary>
            /// Utilisé pour rapport inventaire/emplacement
            /// </summary>
            /// <param name="IDsProduit"></param>
            /// <param name="idSucc"></param>
            /// <returns></returns>
            public List<IMP> GetLstProduitsPourImpressionGrouperParLocalisation(List<int> IDsProduit, int? idSucc)
            {
                // Builds one row per product and shelf location for the inventory-by-location
                // report. Every stock of the product is joined to its location rows with a nonzero
                // quantity, then rows are grouped by product and location, so QteEnMain is the
                // total for that single location. QteEnReserve and QteEnCommande stay product-wide
                // and repeat on each location row, and SeVendEnLigne comes from the grouped stock
                // row rather than a sum.
                string strCmd = "select p.id IdProduit, 0 IdStock, p.numero NumeroProduit, 0 NumeroStock, p.descriptionfr DescriptionFr, "
                    + "p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, "
                    + "um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, "
                    + "c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, "
                    + "fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, "
                    + "p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, "
                    + "stck.nbre_unite NbreUniteParEmballage, "
                    + "stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, "
                    + "stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, "
                    + "stck.etiquette Etiquette, stck.boncommande DerniereCommande, "
                    + "stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, "
                    + "stck.en_ligne SeVendEnLigne, p.actif Actif, "
                    + "stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, "
                    + "stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, "
                    + "stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, "
                    + "p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, "
                    + "p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, "
                    + "p.fin_promo_coutant FinPromotionCoutant, "
                    + "l.nometagere Localisation, "
                    + "sum(cast(ls.quantite as decimal(12,4))) QteEnMain, "
                    + "(select sum(p.quantite) "
                    + "from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // The optional branch test goes into the ON clause of the priority join inside the
                // reserve subquery.
                if (idSucc != null)
                    strCmd += "and p.idsuccursale = @idSucc ";
                strCmd += "where dtl.idproduit = p.id) QteEnReserve, "
                    + "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) "
                    + "from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 ";
                // The order subquery is limited to the branch's order lines when a branch is
                // given.
                if (idSucc != null)
                    strCmd += "and dtl.idsuccursale = @idSucc ";
                strCmd += "and dtl.est_backorder <> 3) QteEnCommande "
                    + ",p.code_solvaria NumeroProduitFournisseur "
                    + ",if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire,if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue "
                    + ",ifnull(pf.date_retrait,null) DateRetrait "
                    + ", ifnull(pf.produit_banniere,0) EstProduitSolvaria "
                    + ",ifnull(pa.description_fr,'') DescriptionAcombaFr, ifnull(pa.description_an,'') DescriptionAcombaAn "
                    + ",ifnull(p.epaisseur,0) Epaisseur,ifnull(p.poid,0) Poids,p.um_poid IdUmPoids "
                    + "from produit as p join categories as c on c.idcategories = p.categorieproduit "
                    + "join unite_vente as um on um.id = p.unitemesureproduit "
                    + "join stock as stck on stck.idproduit = p.id "
                    + "join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 "
                    + "join localisation as l on l.id = ls.idlocalisation ";
                // Filtering the location join on the branch drops locations of other branches;
                // since the stock and location joins are inner joins, a product with no nonzero
                // quantity in any matching location returns no row at all.
                if (idSucc != null)
                    strCmd += "and l.idsuccursale = @idSucc ";
                strCmd += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur "
                    + "left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat "
                    + "left join produit_solvaria as pf on pf.idproduit = p.id "
                    + "left join produit_acomba as pa on pa.idproduit = p.id "
                    + "where ";
                // The id list is turned into "p.id = n" tests joined by "or", exactly as in the
                // product query above.
                string where = string.Empty;
                foreach (int id in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(where))
                        where = "p.id = " + id.ToString() + " ";
                    else
                        where += "or p.id = " + id.ToString() + " ";
                }
                strCmd += where;
                // GROUP BY is appended after the id tests, producing one group per product and
                // location id.
                strCmd += "group by p.id, ls.idlocalisation;";

                using (IDbConnection db = new MySqlConnection(Util.GetConnectionString()))
                {
                    // Parameters match the text: @idSucc only when a branch is given, the two
                    // status values always.
                    DynamicParameters param = new DynamicParameters();
                    if (idSucc != null)
                        param.Add("@idSucc", idSucc.Value, DbType.Int32, ParameterDirection.Input);
                    param.Add("@retire", 1, DbType.Int16, ParameterDirection.Input);
                    param.Add("@discontinue", 2, DbType.Int16, ParameterDirection.Input);
                    return db.Query<IMP>(strCmd, param, commandTimeout: 60).ToList();
                }
            }



            /// <summary>
            /// Pour impression: important, dans le GRID, le menu imprimer, ne pas tous sélectionner
            /// les stocks, car on utilise les idProduits pour générer la fiche
            /// </summary>
            /// <param name="IDsProduit"></param>
            /// <param name="idSucc"></param>
            /// <returns></returns>
            public List<IMP> GetLstProduitsEtStocksPourImpression(List<int> IDsProduit, int? idSucc
                , bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo
                , bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                // Builds one row per stock of each requested product, so Localisation, QteEnMain,
                // QteEnReserve and QteEnCommande are each computed for that stock alone (stck2.id
                // = stck.id, dtl.idstock = stck.id). NumeroStock is null when the stock number is
                // 1 or less, otherwise the stock number.
                string strCmd = "select p.id IdProduit, stck.id IdStock, p.numero NumeroProduit, if (stck.numero > 1, stck.numero, null) NumeroStock, p.descriptionfr DescriptionFr, "
                    + "p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, "
                    + "um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, "
                    + "c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, "
                    + "fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, "
                    + "p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, "
                    + "stck.nbre_unite NbreUniteParEmballage, "
                    + "stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, "
                    + "stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, "
                    + "stck.etiquette Etiquette, stck.boncommande DerniereCommande, "
                    + "stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, "
                    + "stck.en_ligne SeVendEnLigne, p.actif Actif, "
                    + "stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, "
                    + "stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, "
                    + "stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, "
                    + "p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, "
                    + "p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, "
                    + "p.fin_promo_coutant FinPromotionCoutant, "
                    + "(select group_concat(l.nometagere separator ', ') "
                    + "from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id and ls.quantite != 0 "
                    + "join localisation as l on l.id = ls.idlocalisation ";
                // Branch filter for the location list goes into the join's ON clause, before the
                // subquery's WHERE.
                if (idSucc != null)
                    strCmd += "and l.idsuccursale = @idSucc ";
                strCmd += "where stck2.id = stck.id) Localisation, "
                    + "(select sum(cast(ls.quantite as decimal(12,4))) "
                    + "from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id ";
                // With a branch, the extra join keeps only that branch's location quantities for
                // the stock; without one, all of its location rows are summed.
                if (idSucc != null)
                    strCmd += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                strCmd += "where stck2.id = stck.id) QteEnMain, "
                    + "(select sum(p.quantite) "
                    + "from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // The reserve subquery gets the branch test in its priority join's ON clause.
                if (idSucc != null)
                    strCmd += "and p.idsuccursale = @idSucc ";
                strCmd += "where dtl.idstock = stck.id) QteEnReserve, "
                    + "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) "
                    + "from detail_commande as dtl where dtl.idstock = stck.id and receptionfinale = 0 ";
                // The order subquery is limited to the branch when one is given.
                if (idSucc != null)
                    strCmd += "and dtl.idsuccursale = @idSucc ";
                strCmd += "and dtl.est_backorder <> 3) QteEnCommande "
                    + ",p.code_solvaria NumeroProduitFournisseur "
                    + ",if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire,if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue "
                    + ",ifnull(pf.date_retrait,null) DateRetrait "
                    + ", ifnull(pf.produit_banniere,0) EstProduitSolvaria "
                    + ",ifnull(pa.description_fr,'') DescriptionAcombaFr, ifnull(pa.description_an,'') DescriptionAcombaAn "
                    + ",ifnull(p.epaisseur,0) Epaisseur,ifnull(p.poid,0) Poids,p.um_poid IdUmPoids "
                    + "from produit as p join categories as c on c.idcategories = p.categorieproduit "
                    + "join unite_vente as um on um.id = p.unitemesureproduit "
                    + "join stock as stck on stck.idproduit = p.id ";
                // The online and lot filters sit in the ON clause of the inner stock join, so
                // stocks failing them drop out, and a product with no matching stock returns no
                // row.
                if (vendusEnLigneSeulement)
                    strCmd += "and stck.en_ligne = 1 ";
                if (vendusEnLotSeulement)
                    strCmd += "and stck.vend_en_lot = 1 ";
                strCmd += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur "
                    + "left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat "
                    + "left join produit_solvaria as pf on pf.idproduit = p.id "
                    + "left join produit_acomba as pa on pa.idproduit = p.id "
                    + "where ";
                // The id tests are built the same way as in the two queries above.
                string where = string.Empty;
                foreach (int id in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(where))
                        where = "p.id = " + id.ToString() + " ";
                    else
                        where += "or p.id = " + id.ToString() + " ";
                }
                strCmd += where;

                // The quantity filters test the per-stock aliases QteEnMain, QteEnReserve and
                // QteEnCommande, so they go in a HAVING clause after the id tests, combined with
                // OR as in the first method.
                if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                {
                    strCmd += "having ";

                    string sWhere = string.Empty;
                    if (avecQteEnMain)
                    {
                        if (!string.IsNullOrWhiteSpace(sWhere))
                            sWhere += "or ";
                        // This test uses != 0, so negative on-hand stock passes; the other tests
                        // require a value above 0.
                        sWhere += "ifnull(QteEnMain,0) != 0 ";
                    }
                    if (avecQteEnReserve)
                    {
                        if (!string.IsNullOrWhiteSpace(sWhere))
                            sWhere += "or ";
                        sWhere += "ifnull(QteEnReserve,0) > 0 ";
                    }
                    if (avecQteEnCommande)
                    {
                        if (!string.IsNullOrWhiteSpace(sWhere))
                            sWhere += "or ";
                        sWhere += "ifnull(QteEnCommande,0) > 0 ";
                    }
                    if (avecQteDispo)
                    {
                        if (!string.IsNullOrWhiteSpace(sWhere))
                            sWhere += "or ";
                        // Example: QteEnMain 3, QteEnReserve 1, QteEnCommande 0 gives 2, so the
                        // stock is kept; a null QteEnCommande counts as 0 through ifnull.
                        sWhere += "ifnull(QteEnMain,0) - ifnull(QteEnReserve,0) + ifnull(QteEnCommande,0) > 0 ";
                    }
                    strCmd += sWhere;
                }

                using (IDbConnection db = new MySqlConnection(Util.GetConnectionString()))
                {
                    DynamicParameters param = new DynamicParameters();
                    if (idSucc != null)
                        param.Add("@idSucc", idSucc.Value, DbType.Int32, ParameterDirection.Input);
                    param.Add("@retire", 1, DbType.Int16, ParameterDirection.Input);
                    param.Add("@discontinue", 2, DbType.Int16, ParameterDirection.Input);
                    // Unlike the two queries above, no commandTimeout is passed, so the provider's
                    // default timeout applies.
                    return db.Query<IMP>(strCmd, param).ToList();
                }
            }
        }
        #endregion
    }
}
