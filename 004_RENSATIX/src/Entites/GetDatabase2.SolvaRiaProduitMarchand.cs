/*
 * Reads supplier products and their approved copies from two parallel table families,
 * produit_marchand* and produit_approuve*, with Dapper, and maps the columns into ProduitMarchand
 * and its nested Stock, Caracteristique and Option types through SQL aliases. Each method follows
 * the same path: it opens the passed connection if it is closed, binds typed input parameters, and
 * runs one buffered text query. It then returns either the first row or null, or the whole list.
 * The connection passed in is the only shared state, and no method closes it. The approved-side
 * queries reuse the supplier types by aliasing approved columns to supplier property names, so any
 * property a query does not select keeps its default value.
 */
using Dapper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace RENSATIX.Entites
{
    public partial class GetDatabase2
    {
        public partial class SolvaRia
        {
            #region Marchand

            /// <summary>
            /// Looks up one supplier product by its primary key and returns the first mapped row,
            /// or null when the table has no row with that id.
            /// </summary>
            public RENSATIX.Solvaria_Regroupement.ProduitMarchand GetProduitMarchand(IDbConnection db, int idproduitmarchand)
            {
                // Only a Closed connection is opened here, and it is left open on return, so
                // several of these getters can run in turn on one connection while the caller
                // stays responsible for closing it.
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                // The id is bound as a typed Int32 parameter named @id, which the WHERE clause
                // references, so the value is never concatenated into the SQL text.
                param.Add("@id", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                // Dapper matches result columns to properties by name, which is why every
                // snake_case column is aliased, for example cout_moyen to CoutMoyen. If a property
                // is renamed without updating its alias, that property is silently left at its
                // default.
                string sql = "select id_produit_marchand IdProduitMarchand, idmarchand IdMarchand, code_produit CodeProduit, description_fr DescriptionFr, description_an DescriptionAn, prix_detail PrixDetail, detail_fr DetailFr, detail_an DetailAn, seo_titre_fr SeoTitreFr, seo_titre_an SeoTitreAn, seo_description_fr SeoDescriptionFr, seo_description_an SeoDescriptionAn, detail_fr_plain_text DetailFrPlainText, detail_an_plain_text DetailAnPlainText, um_codefr UmCodeFr, um_codean UmCodeAn, um_description_fr UmDescriptionFr, um_description_an UmDescriptionAn, cout_moyen CoutMoyen, cup Cup, controle_quantite_vendue ControleQuantiteVendue, style Style, couleur Couleur, longueur Longueur, largeur Largeur, emballage_fr EmballageFr, emballage_an EmballageAn, collection Collection, poid Poid, um_poid UmPoid, cout_promotion CoutPromotion, prix_promotion PrixPromotion,du_promotion DuPromotion ,au_promotion AuPromotion, fin_promo_coutant FinPromotionCoutant, categorie_desc_fr CategorieDescriptionFr, categorie_desc_an CategorieDescriptionAn,idproduit_rensatix IdProduitRensatix, en_multiple_de EnMultipleDe, database_marchand DatabaseMarchand from produit_marchand where id_produit_marchand = @id;";

                // The positional arguments are: no transaction, buffered true (every row is read
                // into memory before ToList), and the default command timeout.
                List<RENSATIX.Solvaria_Regroupement.ProduitMarchand> lst = db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
                // Callers must check for null. If several rows ever matched, the first in database
                // order would be returned, because the query has no ORDER BY.
                if (lst.Count > 0) return lst[0];
                else return null;
            }
            /// <summary>
            /// Reads from produit_approuve but fills the same ProduitMarchand type as the supplier
            /// query, so properties this select does not list (IdMarchand, the unit-of-measure
            /// codes, the category descriptions, IdProduitRensatix, DatabaseMarchand) stay at their
            /// defaults.
            /// </summary>
            public RENSATIX.Solvaria_Regroupement.ProduitMarchand GetProduitApprouve(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@id", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                // Compared with the supplier select, this one also reads idcategorie,
                // template_shopify, idunite_mesure and idsous_categorie, so IdCategorie,
                // TemplateShopify, IdUM and IdSousCategorie are filled only on this path. The
                // filter uses the supplier product id column, so the same id number finds the
                // approved copy.
                string sql = "select id_produit_marchand IdProduitMarchand,  code_produit CodeProduit, description_fr DescriptionFr, description_an DescriptionAn, prix_detail PrixDetail, detail_fr DetailFr, detail_an DetailAn, seo_titre_fr SeoTitreFr, seo_titre_an SeoTitreAn, seo_description_fr SeoDescriptionFr, seo_description_an SeoDescriptionAn, detail_fr_plain_text DetailFrPlainText, detail_an_plain_text DetailAnPlainText, cout_moyen CoutMoyen, cup Cup, controle_quantite_vendue ControleQuantiteVendue, style Style, couleur Couleur, longueur Longueur, largeur Largeur, emballage_fr EmballageFr, emballage_an EmballageAn, collection Collection, poid Poid, um_poid UmPoid, cout_promotion CoutPromotion, prix_promotion PrixPromotion,du_promotion DuPromotion ,au_promotion AuPromotion, fin_promo_coutant FinPromotionCoutant, en_multiple_de EnMultipleDe, idcategorie IdCategorie, template_shopify TemplateShopify, idunite_mesure IdUM, idsous_categorie IdSousCategorie from produit_approuve where id_produit_marchand = @id;";

                List<RENSATIX.Solvaria_Regroupement.ProduitMarchand> lst = db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
                if (lst.Count > 0) return lst[0];
                else return null;
            }
            /// <summary>
            /// Finds a supplier product by its product code within one supplier, combining both
            /// filters in the query. Returns null when that supplier has no product with that code.
            /// </summary>
            public RENSATIX.Solvaria_Regroupement.ProduitMarchand GetProduitMarchandParCodeProduitEtIdMarchand(IDbConnection db, string codeproduit, int idmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@codeproduit", codeproduit, DbType.String, ParameterDirection.Input);
                param.Add("@idmarchand", idmarchand, DbType.Int32, ParameterDirection.Input);

                // The column list ends at idproduit_rensatix, so unlike GetProduitMarchand,
                // EnMultipleDe and DatabaseMarchand stay at their defaults on rows returned by
                // this method.
                string sql = "select id_produit_marchand IdProduitMarchand, idmarchand IdMarchand, code_produit CodeProduit, description_fr DescriptionFr, description_an DescriptionAn, prix_detail PrixDetail, detail_fr DetailFr, detail_an DetailAn, seo_titre_fr SeoTitreFr, seo_titre_an SeoTitreAn, seo_description_fr SeoDescriptionFr, seo_description_an SeoDescriptionAn, detail_fr_plain_text DetailFrPlainText, detail_an_plain_text DetailAnPlainText, um_codefr UmCodeFr, um_codean UmCodeAn, um_description_fr UmDescriptionFr, um_description_an UmDescriptionAn, cout_moyen CoutMoyen, cup Cup, controle_quantite_vendue ControleQuantiteVendue, style Style, couleur Couleur, longueur Longueur, largeur Largeur, emballage_fr EmballageFr, emballage_an EmballageAn, collection Collection, poid Poid, um_poid UmPoid, cout_promotion CoutPromotion, prix_promotion PrixPromotion,du_promotion DuPromotion ,au_promotion AuPromotion, fin_promo_coutant FinPromotionCoutant, categorie_desc_fr CategorieDescriptionFr, categorie_desc_an CategorieDescriptionAn,idproduit_rensatix IdProduitRensatix from produit_marchand where code_produit = @codeproduit and idmarchand = @idmarchand;";

                List<RENSATIX.Solvaria_Regroupement.ProduitMarchand> lst = db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
                // If the same code exists twice for one supplier, the first row returned wins, and
                // no ORDER BY decides which row that is.
                if (lst.Count > 0) return lst[0];
                else return null;
            }
            /// <summary>
            /// Loads one supplier stock row by its own key, idproduit_marchand_stock, not by
            /// product id. Returns null when no row matches.
            /// </summary>
            public RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock GetProduitMarchandStock(IDbConnection db, int idproduitmarchandstock)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@id", idproduitmarchandstock, DbType.Int32, ParameterDirection.Input);

                // Some aliases differ from the column stem, such as vend_en_lot to SeVendEnLot and
                // commentaire_rejet to Commentaire_Rejette. These aliases must follow the Stock
                // property names exactly.
                string sql = "select idproduit_marchand_stock IdProduitMarchandStock, idproduit_marchand IdProduitMarchand, idstock IdStock,numero_stock NumeroStock,allow_backorder AllowBackOrder,delai_livraison_avec_qte_enmain_fr DelaiLivraisonAvecQteEnMainFr,delai_livraison_avec_qte_enmain_an DelaiLivraisonAvecQteEnMainAn,delai_livraison_sans_qte_enmain_fr DelaiLivraisonSansQteEnMainFr,delai_livraison_sans_qte_enmain_an DelaiLivraisonSansQteEnMainAn,lot_teinture LotTeinture,cout_achat CoutAchat,nbre_unite NbreUnite,contenant_total ContenantTotal,vend_en_lot SeVendEnLot,prix_liquidation PrixLiquidation,approuve Approuve,rejette Rejette, commentaire_rejet Commentaire_Rejette,qte_enmain QteEnMain, qte_disponible QteDisponible from produit_marchand_stock where idproduit_marchand_stock = @id;";

                List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock> lst = db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
                if (lst.Count > 0) return lst[0];
                else return null;
            }
            public RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock GetProduitApprouveStock(IDbConnection db, int idproduitmarchandstock)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@id", idproduitmarchandstock, DbType.Int32, ParameterDirection.Input);

                // The approved stock select omits idstock, numero_stock, approuve, rejette,
                // commentaire_rejet, qte_enmain and qte_disponible, and adds shopify_id,
                // shopify_id_archived and statut. On rows from this method, quantities and
                // approval flags therefore stay at their defaults, while the Shopify ids and
                // StatutStock are filled.
                string sql = "select idproduit_marchand_stock IdProduitMarchandStock, idproduit_marchand IdProduitMarchand,allow_backorder AllowBackOrder,delai_livraison_avec_qte_enmain_fr DelaiLivraisonAvecQteEnMainFr,delai_livraison_avec_qte_enmain_an DelaiLivraisonAvecQteEnMainAn,delai_livraison_sans_qte_enmain_fr DelaiLivraisonSansQteEnMainFr,delai_livraison_sans_qte_enmain_an DelaiLivraisonSansQteEnMainAn,lot_teinture LotTeinture,cout_achat CoutAchat,nbre_unite NbreUnite,contenant_total ContenantTotal,vend_en_lot SeVendEnLot,prix_liquidation PrixLiquidation,shopify_id ShopifyID, shopify_id_archived ShopifyIDArchived, statut StatutStock from produit_approuve_stock where idproduit_marchand_stock = @id;";

                List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock> lst = db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
                if (lst.Count > 0) return lst[0];
                else return null;
            }
            /// <summary>
            /// Returns every stock row belonging to one supplier product. Dapper yields an empty
            /// list, not null, when the product has no stock.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock> GetLstProduitMarchandStockParProduit(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@id", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                // There is no ORDER BY, so the rows come back in whatever order the database
                // returns them.
                string sql = "select idproduit_marchand_stock IdProduitMarchandStock, idproduit_marchand IdProduitMarchand, idstock IdStock,numero_stock NumeroStock,allow_backorder AllowBackOrder,delai_livraison_avec_qte_enmain_fr DelaiLivraisonAvecQteEnMainFr,delai_livraison_avec_qte_enmain_an DelaiLivraisonAvecQteEnMainAn,delai_livraison_sans_qte_enmain_fr DelaiLivraisonSansQteEnMainFr,delai_livraison_sans_qte_enmain_an DelaiLivraisonSansQteEnMainAn,lot_teinture LotTeinture,cout_achat CoutAchat,nbre_unite NbreUnite,contenant_total ContenantTotal,vend_en_lot SeVendEnLot,prix_liquidation PrixLiquidation,approuve Approuve,rejette Rejette, commentaire_rejet Commentaire_Rejette,qte_enmain QteEnMain, qte_disponible QteDisponible  from produit_marchand_stock where idproduit_marchand = @id;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Stock>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            /// <summary>
            /// For display, the characteristics are joined to the online filter-parameter table so
            /// its French and English names land in CaracteristiqueFrToString and
            /// CaracteristiqueAnToString. Because this is an inner join, a characteristic whose
            /// filter id has no parameter row is left out. Rows are sorted by ordre.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique> GetCaracteristiquesParProduitMarchandPourAffichage(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idproduitmarchand", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                string sql = "select cp.id_caracteristique_filtre IdCaracteristiqueFiltre,cp.idproduit_marchand IdProduitMarchand, cp.nom_fr NomFr, cp.nom_an NomAn,cp.ordre Ordre, p.nom_fr CaracteristiqueFrToString, p.nom_an CaracteristiqueAnToString from produit_marchand_caracteristique as cp join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.id_caracteristique_filtre where cp.idproduit_marchand = @idproduitmarchand order by cp.ordre;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            /// <summary>
            /// Lists the display characteristics of one option combination. The combination is
            /// identified only by its three sub-option ids, and all three must equal the stored
            /// columns for a row to match.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaisonMarchandPourAffichage(IDbConnection db, RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                // The combinaison argument is dereferenced here, so a null combination throws
                // NullReferenceException before any query runs.
                param.Add("@idSo1", combinaison.IdMarchandSousOption01, DbType.Int32, ParameterDirection.Input);
                param.Add("@idSo2", combinaison.IdMarchandSousOption02, DbType.Int32, ParameterDirection.Input);
                param.Add("@idSo3", combinaison.IdMarchandSousOption03, DbType.Int32, ParameterDirection.Input);


                // No product id appears in the filter; the three sub-option ids alone select the
                // rows, which are then sorted by ordre.
                string sql = "select cp.idmarchand_sous_option_01 IdMarchandSousOption01, cp.idmarchand_sous_option_02 IdMarchandSousOption02, cp.idmarchand_sous_option_03 IdMarchandSousOption03, cp.id_caracteristique_filtre IdCaracteristiqueFiltre, cp.nom_fr NomFr, cp.nom_an NomAn,cp.ordre Ordre, p.nom_fr CaracteristiqueFrToString, p.nom_an CaracteristiqueAnToString from produit_marchand_sous_option_combinaison_caracteristique as cp join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.id_caracteristique_filtre where cp.idmarchand_sous_option_01 = @idSo1 and cp.idmarchand_sous_option_02 = @idSo2  and cp.idmarchand_sous_option_03 = @idSo3 order by cp.ordre;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }


            /// <summary>
            /// This is the approved-side twin of the supplier display query: the same join,
            /// inner-join filtering and ordre sorting, but it reads
            /// produit_approuve_caracteristique.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique> GetCaracteristiquesParProduitApprouvePourAffichage(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idproduitmarchand", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                string sql = "select cp.id_caracteristique_filtre IdCaracteristiqueFiltre,cp.idproduit_marchand IdProduitMarchand, cp.nom_fr NomFr, cp.nom_an NomAn,cp.ordre Ordre, p.nom_fr CaracteristiqueFrToString, p.nom_an CaracteristiqueAnToString from produit_approuve_caracteristique as cp join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.id_caracteristique_filtre where cp.idproduit_marchand = @idproduitmarchand order by cp.ordre;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            /// <summary>
            /// This method takes the same Combinaison type as the supplier variant, but compares
            /// its IdMarchandSousOption values to the idapprouve_sous_option columns. The caller
            /// must therefore place approved sub-option ids in those properties.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique> GetCaracteristiquesParCombinaisonApprouvePourAffichage(IDbConnection db, RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison combinaison)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idSo1", combinaison.IdMarchandSousOption01, DbType.Int32, ParameterDirection.Input);
                param.Add("@idSo2", combinaison.IdMarchandSousOption02, DbType.Int32, ParameterDirection.Input);
                param.Add("@idSo3", combinaison.IdMarchandSousOption03, DbType.Int32, ParameterDirection.Input);


                // The idapprouve_sous_option columns are aliased back to the IdMarchandSousOption
                // names, so the result maps into the same Combinaison.Caracteristique type as
                // supplier rows.
                string sql = "select cp.idapprouve_sous_option_01 IdMarchandSousOption01, cp.idapprouve_sous_option_02 IdMarchandSousOption02, cp.idapprouve_sous_option_03 IdMarchandSousOption03, cp.id_caracteristique_filtre IdCaracteristiqueFiltre, cp.nom_fr NomFr, cp.nom_an NomAn,cp.ordre Ordre, p.nom_fr CaracteristiqueFrToString, p.nom_an CaracteristiqueAnToString from produit_approuve_sous_option_combinaison_caracteristique as cp join parametre_en_ligne_caracteristique_filtre as p on p.idcaracteristique_filtre = cp.id_caracteristique_filtre where cp.idapprouve_sous_option_01 = @idSo1 and cp.idapprouve_sous_option_02 = @idSo2  and cp.idapprouve_sous_option_03 = @idSo3 order by cp.ordre;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option.Combinaison.Caracteristique>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            /// <summary>
            /// This non-display variant has no join and no ordering. CaracteristiqueFrToString and
            /// CaracteristiqueAnToString stay at their defaults, rows whose filter id has no
            /// parameter row are still returned, and row order is not fixed.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique> GetCaracteristiquesParProduitApprouve(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idproduitmarchand", idproduitmarchand, DbType.Int32, ParameterDirection.Input);

                string sql = "select cp.id_caracteristique_filtre IdCaracteristiqueFiltre,cp.idproduit_marchand IdProduitMarchand, cp.nom_fr NomFr, cp.nom_an NomAn,cp.ordre Ordre from produit_approuve_caracteristique as cp where cp.idproduit_marchand = @idproduitmarchand ";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Caracteristique>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            /// <summary>
            /// Lists the options of one supplier product, including IdOptionRensatix. Returns an
            /// empty list when the product has none.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option> GetOptionsParProduitMarchand(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idproduitmarchand", idproduitmarchand, DbType.Int32, ParameterDirection.Input);
                // The query has no ORDER BY even though it selects ordre, so Ordre is the value to
                // sort by wherever option order matters.
                string sql = "select idmarchand_option IdMarchandOption, idproduit_marchand IdProduitMarchand, ordre Ordre, nom_fr NomFr,nom_an NomAn, idoption_rensatix IdOptionRensatix from produit_marchand_option where idproduit_marchand = @idproduitmarchand;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }
            /// <summary>
            /// Lists the options of one approved product, keyed by the same supplier product id.
            /// Returns an empty list when there are none.
            /// </summary>
            public List<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option> GetOptionsParProduitApprouve(IDbConnection db, int idproduitmarchand)
            {
                if (db.State == ConnectionState.Closed)
                    db.Open();

                DynamicParameters param = new DynamicParameters();
                param.Add("@idproduitmarchand", idproduitmarchand, DbType.Int32, ParameterDirection.Input);
                // idapprouve_option is aliased to IdMarchandOption so approved options share the
                // Option type; ShopifyIDOption is filled only here, and IdOptionRensatix only by
                // the supplier query.
                string sql = "select idapprouve_option IdMarchandOption, idproduit_marchand IdProduitMarchand, ordre Ordre, nom_fr NomFr,nom_an NomAn, idshopify_option ShopifyIDOption from produit_approuve_option where idproduit_marchand = @idproduitmarchand;";

                return db.Query<RENSATIX.Solvaria_Regroupement.ProduitMarchand.Option>(sql, param, null, true, null, commandType: CommandType.Text).ToList();
            }

            #endregion
        }
    }
}
