/*
 * Builds and runs MySQL queries through Dapper that load product rows for an inventory print list,
 * mapped onto frmRechercheInv3Impression.IMP. Four variants differ in grain: one row per product,
 * per product and location, per stock, or per stock and location. Each starts from a long select
 * text, appends branch filters only when idSucc has a value, adds a where clause made of ORed
 * product ids, then optional group by and having clauses. It then binds @idSucc, @retire and
 * @discontinue and runs the query on the command's connection. The methods share no state; each
 * call builds its own text and parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class Inventaire
        {
            /// <summary>
            /// Returns one row per product. Stock-level columns come from the product's stock row
            /// with the highest id, while the location list and the quantities are gathered across
            /// all stocks of the product. When idSucc has a value, locations, on-hand, reserved and
            /// ordered quantities are limited to that branch.
            /// </summary>
            public List<frmRechercheInv3Impression.IMP> GetLstProduitsPourImpression(MySqlConnector.MySqlCommand commande, List<int> IDsProduit, int? idSucc)
            {
                // IdStock and NumeroStock are fixed at 0 so product rows fit the same IMP shape as
                // stock rows. PriseInventaire is the latest value among the chosen stock's
                // location rows. SeVendEnLigne adds the en_ligne sum over every stock of the
                // product to the count of its sub-option combinations: two stocks with en_ligne 1
                // and 0 plus 3 combinations give 4. CoutMoyen is p.coutmoyen only when the
                // category's mode_reservation is 2, otherwise 0. The location subquery lists
                // distinct shelf names that hold a non-zero quantity, separated by commas.
                string sCmd = "select p.id IdProduit, 0 IdStock, p.numero NumeroProduit, 0 NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, stck.nbre_unite NbreUniteParEmballage, stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, stck.etiquette Etiquette, stck.boncommande DerniereCommande, stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, (select sum(stck3.en_ligne) from stock as stck3 where stck3.idproduit = p.id) + ifnull((select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id),0) SeVendEnLigne, p.actif Actif, stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, p.fin_promo_coutant FinPromotionCoutant, (select group_concat(distinct(l.nometagere) separator ', ') from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id and ls.quantite != 0 join localisation as l on l.id = ls.idlocalisation ";

                // The branch test is appended to the localisation join's on clause, before the
                // subquery's where, so it has to come right after that join text. Shelves in other
                // branches then drop out of the list.
                if (idSucc != null)
                    sCmd += "and l.idsuccursale = @idSucc ";

                // QteEnMain sums location quantities over every stock of the product, cast to
                // decimal(12,4). Without idSucc the localisation table is not joined at all, so
                // every location counts.
                sCmd +=
                    "where stck2.idproduit = p.id) Localisation, " +
                    "(select sum(cast(ls.quantite as decimal(12,4))) from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id ";
                // With a branch, the inner join to localisation keeps only quantity rows whose
                // location belongs to that branch.
                if (idSucc != null)
                    sCmd += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                // QteEnReserve sums transactions_priorite quantities for detail lines of the
                // product, and the optional branch test lands in the join's on clause.
                sCmd +=
                    "where stck2.idproduit = p.id) QteEnMain, " +
                    "(select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                if (idSucc != null)
                    sCmd += "and p.idsuccursale = @idSucc ";
                // QteEnCommande is ordered minus received on purchase-order lines not yet finally
                // received, so ordered 10 and received 4 contribute 6.
                sCmd +=
                    "where dtl.idproduit = p.id) QteEnReserve, " +
                    "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 ";
                // The branch test joins the and-chain of the subquery's where clause, so it must
                // stay before the est_backorder condition that follows.
                if (idSucc != null)
                    sCmd += "and dtl.idsuccursale = @idSucc ";
                // Lines whose est_backorder is 3 are left out of the ordered quantity. In the from
                // clause, the inner joins to categories, unite_vente and stock drop any product
                // lacking one of them, while the left joins keep the product and leave supplier,
                // packaging, the pf and pa columns and the country empty, with ifnull turning them
                // into 0 or ''.
                sCmd += "and dtl.est_backorder <> 3) QteEnCommande, " +
                     "p.code_solvaria NumeroProduitFournisseur," +
                        "if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire," +
                        "if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue," +
                        "ifnull(pf.date_retrait,null) DateRetrait, " +
                        "ifnull(pf.produit_banniere,0) EstProduitSolvaria," +
                        "ifnull(pa.description_fr,'') DescriptionAcombaFr, " +
                        "ifnull(pa.description_an,'') DescriptionAcombaAn," +
                        "ifnull(p.epaisseur,0) Epaisseur," +
                        "ifnull(p.poid,0) Poids," +
                        "p.um_poid IdUmPoids, " +
                        "ifnull(pf.nom_produit_abreger,'') NomProduitAbreger, " +
                        "p.emplacement_plancher EmplacementPlancher, " +
                        "p.type_vente TypeVente, " +
                         "ifnull(pays.nom_an, '') PaysOrigine, " +
                        "p.fabricant Fabricant, " +
                        "p.importateur Importateur," +
                        "ifnull(pf.concept_f,0) ConceptF, " +
                        "ifnull(pf.hors_programme,0) HorsProgramme, " +
                        "p.pdsf PDSF, " +
                        "p.code_hs CodeHS, " +
                        "p.couvrance Couvrance," +
                        "p.facteur_multiple_procede FacteurProcede," +
                        "p.essence Essence," +
                        "p.grade Grade," +
                        "p.modele Modele," +
                        "p.surface Surface," +
                        "p.attache Attache," +
                        "p.etat Etat " +
                        "from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit join stock as stck on stck.id = (select max(stck2.id) from stock as stck2 where stck2.idproduit = p.id) left join fournisseur_s as fourn on fourn.numero = stck.fournisseur left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat left join produit_solvaria as pf on pf.idproduit = p.id left join produit_acomba as pa on pa.idproduit = p.id left join pays_s as pays on pays.idpays = p.idpays where ";

                // Turns IDsProduit into a chain of equality tests: ids 5 and 9 give "p.id = 5 or
                // p.id = 9 ". The ids are ints formatted into the text, not parameters. A repeated
                // id only adds a redundant term and does not duplicate rows.
                string sOr = string.Empty;
                foreach (int iProduit in IDsProduit)
                {
                    // An empty sOr marks the first id, which takes no leading "or".
                    if (string.IsNullOrWhiteSpace(sOr))
                        sOr = "p.id = " + iProduit.ToString() + " ";
                    else
                        sOr += "or p.id = " + iProduit.ToString() + " ";
                }

                // The id chain is the whole where clause, and it ends the statement here.
                sCmd += sOr;

                // @idSucc is bound only when idSucc has a value, which matches the branch tests
                // placed in the text above.
                var dynamicParameterss = new Dapper.DynamicParameters();
                if (idSucc != null)
                    dynamicParameterss.Add("@idSucc", idSucc.Value, System.Data.DbType.Int32, System.Data.ParameterDirection.Input, null);
                // Retire is 1 when statut_retrait equals 1, and Discontinue is 1 when it equals 2.
                // A missing produit_solvaria row counts as 0 and sets neither flag.
                dynamicParameterss.Add("@retire", 1, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@discontinue", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                // Dapper maps each column alias onto the IMP property of the same name. The query
                // gets a 60-second timeout, and ToList reads every row before the method returns.
                List<frmRechercheInv3Impression.IMP> lstProduits = Dapper.SqlMapper.Query<frmRechercheInv3Impression.IMP>(commande.Connection, sCmd, dynamicParameterss, commandTimeout: 60).ToList();
                return lstProduits;
            }

            /// <summary>
            /// Returns one row per product and location. Location and QteEnMain come from the
            /// joined location rows, while reserved and ordered quantities remain product-wide,
            /// limited to the branch when idSucc is given.
            /// </summary>
            public List<frmRechercheInv3Impression.IMP> GetLstProduitsPourImpressionGrouperParLocalisation(MySqlConnector.MySqlCommand commande, List<int> IDsProduit, int? idSucc)
            {
                // Localisation is the single shelf name of the grouped location row. QteEnMain is
                // summed by the group by on product and location, so two stocks holding 3 and 2 at
                // the same shelf give 5.
                string sCmd = "select p.id IdProduit, 0 IdStock, p.numero NumeroProduit, 0 NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, stck.nbre_unite NbreUniteParEmballage, stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, stck.etiquette Etiquette, stck.boncommande DerniereCommande, stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, (select sum(stck3.en_ligne) from stock as stck3 where stck3.idproduit = p.id) + ifnull((select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id),0) SeVendEnLigne, p.actif Actif, stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, p.fin_promo_coutant FinPromotionCoutant, l.nometagere Localisation, " +
                    "sum(cast(ls.quantite as decimal(12,4))) QteEnMain, " +
                    "(select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // This branch test goes into the transactions_priorite join's on clause inside the
                // reserved-quantity subquery.
                if (idSucc != null)
                    sCmd += "and p.idsuccursale = @idSucc ";
                sCmd +=
                    "where dtl.idproduit = p.id) QteEnReserve, " +
                    "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl where dtl.idproduit = p.id and receptionfinale = 0 ";
                // This branch test joins the where clause of the ordered-quantity subquery, ahead
                // of the est_backorder condition.
                if (idSucc != null)
                    sCmd += "and dtl.idsuccursale = @idSucc ";
                // IdLocalisation identifies the grouped location row. NomProduitAbreger is not
                // selected here, so Dapper leaves that IMP property at its default. The inner
                // joins to stock, localisationstock with a non-zero quantity and localisation drop
                // products that hold no quantity anywhere.
                sCmd +=
                    "and dtl.est_backorder <> 3) QteEnCommande, " +
                    "p.code_solvaria NumeroProduitFournisseur," +
                        "if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire," +
                        "if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue," +
                        "ifnull(pf.date_retrait,null) DateRetrait, " +
                        "ifnull(pf.produit_banniere,0) EstProduitSolvaria," +
                        "ifnull(pa.description_fr,'') DescriptionAcombaFr, " +
                        "ifnull(pa.description_an,'') DescriptionAcombaAn," +
                        "ifnull(p.epaisseur,0) Epaisseur," +
                        "ifnull(p.poid,0) Poids," +
                        "p.um_poid IdUmPoids, " +
                        "ls.idlocalisation IdLocalisation, " +
                        "p.emplacement_plancher EmplacementPlancher, " +
                        "p.type_vente TypeVente, " +
                         "ifnull(pays.nom_an, '') PaysOrigine, " +
                        "p.fabricant Fabricant, " +
                        "p.importateur Importateur," +
                        "ifnull(pf.concept_f,0) ConceptF, " +
                        "ifnull(pf.hors_programme,0) HorsProgramme, " +
                        "p.pdsf PDSF, " +
                        "p.code_hs CodeHS, " +
                        "p.couvrance Couvrance," +
                        "p.facteur_multiple_procede FacteurProcede," +
                        "p.essence Essence," +
                        "p.grade Grade," +
                        "p.modele Modele," +
                        "p.surface Surface," +
                        "p.attache Attache," +
                        "p.etat Etat " +
                        "from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit join stock as stck on stck.idproduit = p.id join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 join localisation as l on l.id = ls.idlocalisation ";
                // Appended to the localisation join's on clause, so location rows outside the
                // branch vanish, along with products that hold nothing in that branch.
                if (idSucc != null)
                    sCmd += "and l.idsuccursale = @idSucc ";
                // The left joins come after the location joins so that the optional branch test
                // above ends up inside the localisation join.
                sCmd += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat left join produit_solvaria as pf on pf.idproduit = p.id left join produit_acomba as pa on pa.idproduit = p.id left join pays_s as pays on pays.idpays = p.idpays where ";

                // Same ORed id chain as the per-product query, built from IDsProduit in list
                // order.
                string sOr = string.Empty;
                foreach (int iProduit in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(sOr))
                        sOr = "p.id = " + iProduit.ToString() + " ";
                    else
                        sOr += "or p.id = " + iProduit.ToString() + " ";
                }

                sCmd += sOr;

                // The group by has to follow the where text. It gives one row per product and
                // location pair, and the semicolon closes the statement.
                sCmd += "group by p.id, ls.idlocalisation;";
                // @idSucc is only added when the text above refers to it.
                var dynamicParameterss = new Dapper.DynamicParameters();
                if (idSucc != null)
                    dynamicParameterss.Add("@idSucc", idSucc.Value, System.Data.DbType.Int32, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@retire", 1, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@discontinue", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                // Runs with the same 60-second timeout as the per-product query and reads every
                // row into a list.
                List<frmRechercheInv3Impression.IMP> lstProduits = Dapper.SqlMapper.Query<frmRechercheInv3Impression.IMP>(commande.Connection, sCmd, dynamicParameterss, commandTimeout: 60).ToList();
                return lstProduits;
            }

            /// <summary>
            /// Returns one row per stock instead of per product. NumeroStock is null unless the
            /// stock number is above 1. The quantity flags combine with "or": a row is kept if it
            /// passes any selected test. With no flag set, no "having" clause is added and every
            /// stock is kept.
            /// </summary>
            public List<frmRechercheInv3Impression.IMP> GetLstProduitsEtStocksPourImpression(MySqlConnector.MySqlCommand commande, List<int> IDsProduit, int? idSucc, bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                // Every correlated subquery here is keyed on stck.id rather than on p.id, so
                // locations and quantities belong to each stock on its own. The location list has
                // no distinct, so a shelf name can appear once per matching row. SeVendEnLigne is
                // still computed over the whole product.
                string sCmd = "select p.id IdProduit, stck.id IdStock, p.numero NumeroProduit, if (stck.numero > 1, stck.numero, null) NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, stck.nbre_unite NbreUniteParEmballage, stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, stck.etiquette Etiquette, stck.boncommande DerniereCommande, stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, (select sum(stck3.en_ligne) from stock as stck3 where stck3.idproduit = p.id) + ifnull((select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id),0) SeVendEnLigne, p.actif Actif, stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, p.fin_promo_coutant FinPromotionCoutant, (select group_concat(l.nometagere separator ', ') from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id and ls.quantite != 0 join localisation as l on l.id = ls.idlocalisation ";
                // The branch test sits in the localisation join's on clause and trims the stock's
                // location list to that branch.
                if (idSucc != null)
                    sCmd += "and l.idsuccursale = @idSucc ";
                sCmd +=
                    "where stck2.id = stck.id) Localisation, " +
                    "(select sum(cast(ls.quantite as decimal(12,4))) from stock as stck2 join localisationstock as ls on ls.idstock = stck2.id ";
                // With a branch, only this stock's quantity rows at locations in that branch are
                // summed.
                if (idSucc != null)
                    sCmd += "join localisation as l on l.id = ls.idlocalisation and l.idsuccursale = @idSucc ";
                // QteEnReserve matches detail lines by dtl.idstock, so reservations count only
                // against the stock they name.
                sCmd += "where stck2.id = stck.id) QteEnMain, " +
                    "(select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // This branch test goes into the transactions_priorite join's on clause.
                if (idSucc != null)
                    sCmd += "and p.idsuccursale = @idSucc ";
                // QteEnCommande is likewise tied to the stock through dtl.idstock on lines not yet
                // finally received.
                sCmd +=
                    "where dtl.idstock = stck.id) QteEnReserve, " +
                    "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl where dtl.idstock = stck.id and receptionfinale = 0 ";
                // Limits the purchase-order lines counted in QteEnCommande to the branch.
                if (idSucc != null)
                    sCmd += "and dtl.idsuccursale = @idSucc ";
                // Same trailing columns as the per-product query, with NomProduitAbreger left out.
                // The from clause inner-joins every stock row of the product instead of the latest
                // one.
                sCmd +=
                    "and dtl.est_backorder <> 3) QteEnCommande, " +
                    "p.code_solvaria NumeroProduitFournisseur," +
                        "if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire," +
                        "if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue," +
                        "ifnull(pf.date_retrait,null) DateRetrait, " +
                        "ifnull(pf.produit_banniere,0) EstProduitSolvaria," +
                        "ifnull(pa.description_fr,'') DescriptionAcombaFr, " +
                        "ifnull(pa.description_an,'') DescriptionAcombaAn," +
                        "ifnull(p.epaisseur,0) Epaisseur," +
                        "ifnull(p.poid,0) Poids," +
                        "p.um_poid IdUmPoids, " +
                        "p.emplacement_plancher EmplacementPlancher, " +
                        "p.type_vente TypeVente, " +
                         "ifnull(pays.nom_an, '') PaysOrigine, " +
                        "p.fabricant Fabricant, " +
                        "p.importateur Importateur," +
                        "ifnull(pf.concept_f,0) ConceptF, " +
                        "ifnull(pf.hors_programme,0) HorsProgramme, " +
                        "p.pdsf PDSF, " +
                        "p.code_hs CodeHS, " +
                        "p.couvrance Couvrance," +
                        "p.facteur_multiple_procede FacteurProcede," +
                        "p.essence Essence," +
                        "p.grade Grade," +
                        "p.modele Modele," +
                        "p.surface Surface," +
                        "p.attache Attache," +
                        "p.etat Etat " +
                        "from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit join stock as stck on stck.idproduit = p.id ";
                // Appended to the stock join's on clause. Because it is an inner join, stocks with
                // en_ligne other than 1 drop out, and so does a product left with none.
                if (vendusEnLigneSeulement)
                    sCmd += "and stck.en_ligne = 1 ";
                // Likewise keeps only stocks with vend_en_lot set to 1; with both flags, a stock
                // must meet both.
                if (vendusEnLotSeulement)
                    sCmd += "and stck.vend_en_lot = 1 ";
                sCmd += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat left join produit_solvaria as pf on pf.idproduit = p.id left join produit_acomba as pa on pa.idproduit = p.id left join pays_s as pays on pays.idpays = p.idpays where ";

                // Builds the ORed id list, which forms the whole where clause.
                string sOr = string.Empty;
                foreach (int iProduit in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(sOr))
                        sOr = "p.id = " + iProduit.ToString() + " ";
                    else
                        sOr += "or p.id = " + iProduit.ToString() + " ";
                }

                sCmd += sOr;

                // having is used because it can test the select aliases QteEnMain, QteEnReserve
                // and QteEnCommande, which a where clause cannot. With avecQteEnMain and
                // avecQteDispo set, the text becomes "having ifnull(QteEnMain,0) != 0 or
                // ifnull(QteEnMain,0) - ifnull(QteEnReserve,0) + ifnull(QteEnCommande,0) > 0".
                if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                {
                    sCmd += "having ";

                    // sOr still holds the id chain, so it must be emptied first. Otherwise the
                    // first condition would get a leading "or" and repeat the ids.
                    sOr = string.Empty;

                    if (avecQteEnMain)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        // Uses != rather than > so that stocks with a negative on-hand quantity
                        // are kept too.
                        sOr += "ifnull(QteEnMain,0) != 0 ";
                    }

                    if (avecQteEnReserve)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        // ifnull makes a stock with no reservation lines count as 0, so it fails
                        // this test.
                        sOr += "ifnull(QteEnReserve,0) > 0 ";
                    }

                    if (avecQteEnCommande)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        // Keeps stocks with a positive quantity still to be received.
                        sOr += "ifnull(QteEnCommande,0) > 0 ";
                    }

                    if (avecQteDispo)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        // Available quantity is on hand minus reserved plus ordered. With 10 on
                        // hand, 12 reserved and 5 ordered the result is 3 and the stock is kept;
                        // with nothing ordered it would be -2 and the stock is dropped.
                        sOr += "ifnull(QteEnMain,0) - ifnull(QteEnReserve,0) + ifnull(QteEnCommande,0) > 0 ";
                    }

                    sCmd += sOr;
                }
                // Binds @retire and @discontinue for every call, and @idSucc only when the branch
                // text was added.
                var dynamicParameterss = new Dapper.DynamicParameters();
                if (idSucc != null)
                    dynamicParameterss.Add("@idSucc", idSucc.Value, System.Data.DbType.Int32, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@retire", 1, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@discontinue", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                // No commandTimeout is given here, so the connection's default applies.
                List<frmRechercheInv3Impression.IMP> lstProduits = Dapper.SqlMapper.Query<frmRechercheInv3Impression.IMP>(commande.Connection, sCmd, dynamicParameterss).ToList();
                return lstProduits;
            }

            /// <summary>
            /// Returns one row per stock and location. QteEnMain is the quantity of the single
            /// localisationstock row, not a sum. Rows without a non-zero quantity, or outside the
            /// branch, drop out through the inner joins.
            /// </summary>
            public List<frmRechercheInv3Impression.IMP> GetLstProduitsEtStocksPourImpressionGrouperParLocalisation(MySqlConnector.MySqlCommand commande, List<int> IDsProduit, int? idSucc, bool avecQteEnMain, bool avecQteEnReserve, bool avecQteEnCommande, bool avecQteDispo, bool vendusEnLigneSeulement, bool vendusEnLotSeulement)
            {
                // Localisation and QteEnMain come straight from the joined location row. Reserved
                // and ordered quantities are still stock-wide subqueries keyed on stck.id.
                string sCmd = "select p.id IdProduit, stck.id IdStock, p.numero NumeroProduit, if (stck.numero > 1, stck.numero, null) NumeroStock, p.descriptionfr DescriptionFr, p.descriptionan DescriptionAn, p.marquepriveefr MarquePriveeFr, p.marquepriveean MarquePriveeAn, um.codefr CodeUM, um.descriptionfr UMFr, um.descriptionan UMAn, c.code CodeCategorie, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, stck.fournisseur NumeroFournisseur, fourn.nom Fournisseur, p.url URL, p.cup CUP, p.couleur Couleur, p.collection Collection, p.style Style, p.longueur Longueur, p.largeur Largeur, emb.descriptionfr EmballageFr, emb.descriptionAn EmballageAn, stck.nbre_unite NbreUniteParEmballage, stck.contenant_total TotalParEmballage, stck.boite_par_palette NbreBoiteParPalette, p.boite_complete ControleQuantiteVendue, stck.vend_en_lot SeVendEnUnLot, stck.geler_prix PrixGeler, stck.lotteinture LotTeinture, stck.etiquette Etiquette, stck.boncommande DerniereCommande, stck.datereception DerniereReception, (select priseinventaire from localisationstock where idstock = stck.id order by priseinventaire desc limit 1) PriseInventaire, (select sum(stck3.en_ligne) from stock as stck3 where stck3.idproduit = p.id) + ifnull((select count(so.idproduit) from produit_sous_option_combinaison as so where so.idproduit = p.id),0) SeVendEnLigne, p.actif Actif, stck.coutachat CoutUnitaire, if (c.mode_reservation = 2, p.coutmoyen, 0) CoutMoyen, stck.PrixTransport ProvisionTransportUnitaire, p.surcharge_achat SurchargeAchat, stck.prixdetail PrixUnitaire, stck.prix_liquidation PrixUnitaireLiquidation, p.prix1 Prix1, p.prix2 Prix2, p.prix3 Prix3, p.cout_promotion CoutPromotion, p.prix_promotion PrixPromotion, p.escompte_promotion EscomptePromotion, p.du_promotion DebutPromotion, p.au_promotion FinPromotion, p.fin_promo_coutant FinPromotionCoutant, l.nometagere Localisation, " +
                    "cast(ls.quantite as decimal(12,4)) QteEnMain, " +
                    "(select sum(p.quantite) from transactions_detail as dtl join transactions_priorite as p on p.idtransactions_detail = dtl.idtransactions_detail ";
                // This branch test goes into the transactions_priorite join's on clause.
                if (idSucc != null)
                    sCmd += "and p.idsuccursale = @idSucc ";
                sCmd +=
                    "where dtl.idstock = stck.id) QteEnReserve, " +
                    "(select sum(cast(dtl.qtecommande as decimal(12,4)) - cast(dtl.qterecu as decimal(12,4))) from detail_commande as dtl where dtl.idstock = stck.id and receptionfinale = 0 ";
                // Limits the counted purchase-order lines to the branch.
                if (idSucc != null)
                    sCmd += "and dtl.idsuccursale = @idSucc ";
                // IdLocalisation is selected so each row can be tied to its location.
                sCmd +=
                    "and dtl.est_backorder <> 3) QteEnCommande, " +
                    "p.code_solvaria NumeroProduitFournisseur," +
                        "if(ifnull(pf.statut_retrait,0) = @retire,1,0) Retire," +
                        "if(ifnull(pf.statut_retrait,0) = @discontinue,1,0) Discontinue," +
                        "ifnull(pf.date_retrait,null) DateRetrait, " +
                        "ifnull(pf.produit_banniere,0) EstProduitSolvaria," +
                        "ifnull(pa.description_fr,'') DescriptionAcombaFr, " +
                        "ifnull(pa.description_an,'') DescriptionAcombaAn," +
                        "ifnull(p.epaisseur,0) Epaisseur," +
                        "ifnull(p.poid,0) Poids," +
                        "p.um_poid IdUmPoids, " +
                        "ls.idlocalisation IdLocalisation, " +
                        "p.emplacement_plancher EmplacementPlancher, " +
                        "p.type_vente TypeVente, " +
                         "ifnull(pays.nom_an, '') PaysOrigine, " +
                        "p.fabricant Fabricant, " +
                        "p.importateur Importateur," +
                        "ifnull(pf.concept_f,0) ConceptF, " +
                        "ifnull(pf.hors_programme,0) HorsProgramme, " +
                        "p.pdsf PDSF, " +
                        "p.code_hs CodeHS, " +
                        "p.couvrance Couvrance," +
                        "p.facteur_multiple_procede FacteurProcede," +
                        "p.essence Essence," +
                        "p.grade Grade," +
                        "p.modele Modele," +
                        "p.surface Surface," +
                        "p.attache Attache," +
                        "p.etat Etat " +
                        "from produit as p join categories as c on c.idcategories = p.categorieproduit join unite_vente as um on um.id = p.unitemesureproduit join stock as stck on stck.idproduit = p.id ";
                // This filter and the next one must be appended right after the stock join text,
                // before the localisationstock join, so they land in the stock join's on clause.
                if (vendusEnLigneSeulement)
                    sCmd += "and stck.en_ligne = 1 ";
                if (vendusEnLotSeulement)
                    sCmd += "and stck.vend_en_lot = 1 ";
                // These inner joins drop stocks that have no non-zero quantity at any location.
                sCmd += "join localisationstock as ls on ls.idstock = stck.id and ls.quantite <> 0 join localisation as l on l.id = ls.idlocalisation ";
                // Appended to the localisation join's on clause, so rows at locations outside the
                // branch drop out.
                if (idSucc != null)
                    sCmd += "and l.idsuccursale = @idSucc ";
                // The optional joins follow, and the where keyword opens the id filter.
                sCmd += "left join fournisseur_s as fourn on fourn.numero = stck.fournisseur left join unite_achat as emb on emb.idunite_mesure = p.idunite_achat left join produit_solvaria as pf on pf.idproduit = p.id left join produit_acomba as pa on pa.idproduit = p.id left join pays_s as pays on pays.idpays = p.idpays where ";

                // Builds the ORed product id list that forms the where clause.
                string sOr = string.Empty;
                foreach (int iProduit in IDsProduit)
                {
                    if (string.IsNullOrWhiteSpace(sOr))
                        sOr = "p.id = " + iProduit.ToString() + " ";
                    else
                        sOr += "or p.id = " + iProduit.ToString() + " ";
                }

                sCmd += sOr;

                // Grouping on stock and location keeps one row per pair. It has to come after the
                // where and before the having.
                sCmd += "group by stck.id, ls.idlocalisation ";

                // Same quantity filter as the per-stock query, but applied to each location row.
                // With avecQteDispo, one shelf's quantity is weighed against the stock-wide
                // reserved and ordered totals: 2 on the shelf, 5 reserved and 1 ordered gives -2,
                // so that row is dropped.
                if (avecQteEnMain || avecQteEnReserve || avecQteEnCommande || avecQteDispo)
                {
                    sCmd += "having ";

                    // The id chain is still in sOr, so it is cleared before the having terms are
                    // built.
                    sOr = string.Empty;

                    if (avecQteEnMain)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        sOr += "ifnull(QteEnMain,0) != 0 ";
                    }

                    if (avecQteEnReserve)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        sOr += "ifnull(QteEnReserve,0) > 0 ";
                    }

                    if (avecQteEnCommande)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        sOr += "ifnull(QteEnCommande,0) > 0 ";
                    }

                    // Each term after the first is prefixed with "or", so any selected test is
                    // enough to keep a row.
                    if (avecQteDispo)
                    {
                        if (!string.IsNullOrWhiteSpace(sOr))
                            sOr += "or ";
                        sOr += "ifnull(QteEnMain,0) - ifnull(QteEnReserve,0) + ifnull(QteEnCommande,0) > 0 ";
                    }

                    sCmd += sOr;
                }
                // @idSucc is bound only when the branch tests were written into the text.
                var dynamicParameterss = new Dapper.DynamicParameters();
                if (idSucc != null)
                    dynamicParameterss.Add("@idSucc", idSucc.Value, System.Data.DbType.Int32, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@retire", 1, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                dynamicParameterss.Add("@discontinue", 2, System.Data.DbType.Int16, System.Data.ParameterDirection.Input, null);
                // Runs without an explicit timeout and reads the rows into a list of IMP.
                List<frmRechercheInv3Impression.IMP> lstProduits = Dapper.SqlMapper.Query<frmRechercheInv3Impression.IMP>(commande.Connection, sCmd, dynamicParameterss).ToList();
                return lstProduits;
            }
        }
    }
}
