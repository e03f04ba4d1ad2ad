/*
 * Builds the SQL text behind the sales-statistics chart and runs a few form helpers: the
 * page-break combo, list-view layout and the salesperson combo. GetQueryGraph puts together an
 * inner query that joins two row sets with union all. The first set takes invoice detail lines
 * from invoices whose type is not 2. The second takes flat-rate breakdown rows
 * (detail_forfaitaire) from invoices whose type is 2. Each set is filtered by whichever form
 * controls are filled and grouped by the chosen groups. An outer select then re-sums cost, sale
 * and quantity under the same group by, which BuildGroupBy produces for each of its three uses.
 * Parameters such as @du and @au are only named in the text, so the caller must bind each one
 * under the same control conditions that put it there.
 */
using DevExpress.XtraEditors;
using Ionic.Zip;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using Qios.DevSuite.Components.Ribbon.Style;
using RENSATIX.Entites;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmStatistiqueVente2 : QRibbonForm
    {
        /// <summary>
        /// Returns the full query text, ending with a semicolon. The order of lstGroup sets the
        /// order of the group by columns. An empty list adds no group by anywhere, so every sum
        /// collapses all matching rows into a single row.
        /// </summary>
        private string GetQueryGraph(List<Group> lstGroup)
        {
            // The outer select re-sums only Cost, Sale and QteVendue; the other columns are not
            // aggregated. In the inner select, Cost is qte × (cout + provision_transport) cast to
            // decimal(10,2): 3 × (10.00 + 1.50) = 34.50. Sale rounds the discounted unit price,
            // multiplies it by the quantity and divides by the exchange rate, using 1 when the
            // rate is null: 3 × (20 − 20 × 0.10) / 1.2 = 45.00. Only invoices with inscrit_au_gl =
            // 1 are included. Detail lines are dropped when they have a contractual holdback or
            // when both cout and prix are null.
            string query = "select Product, " +
                                "sum(Cost) Cost, " +
                                "sum(Sale) Sale, " +
                                "VendeurID, " +
                                "NoVendeur, " +
                                "Vendeur, " +
                                "NumeroSuccursale, " +
                                "Succursale, " +
                                "NumeroFacture, " +
                                "DateFacture, " +
                                "Annee, " +
                                "Mois, " +
                                "Semaine, " +
                                "Jour, " +
                                "CodePostal, " +
                                "ClientID, " +
                                "Client, " +
                                "IdTypeVente, " +
                                "TypeVenteFr, " +
                                "TypeVenteAn, " +
                                "IdProjet, " +
                                "NumProjet, " +
                                "NomProjet, " +
                                "FournisseurID, " +
                                "Fournisseur, " +
                                "CategorieID, " +
                                "CategorieFr, " +
                                "CategorieAn, " +
                                "ProduitID, " +
                                "NumeroProduit, " +
                                "Description, " +
                                "Ligne, " +
                                "sum(QteVendue) QteVendue, " +
                                "UniteMesureID, " +
                                "UniteMesure, " +
                                "IdBanniere, " +
                                "BanniereFr, " +
                                "BanniereAn," +
								"Format," +
								"Province" + 							
						" from (select ifnull(dtl.description,'') Product," +
                                    "sum(cast(ifnull(dtl.qte_vendue,0) * (ifnull(dtl.cout,0) + ifnull(dtl.provision_transport,0)) as decimal(10,2))) Cost," +
                                    "sum(cast(ifnull(dtl.qte_vendue,0)" +
                                                                    " * cast(ifnull(dtl.prix,0) - (ifnull(dtl.prix,0)" +
                                                                									" * ifnull(dtl.escompte,0)) as decimal(10,2))" +
                                                                " / ifnull(ins.exchange_rate,1) as decimal(10,2))) Sale," +                                    
                                    "t.idusager_vendeur VendeurID," +
                                    "u.novendeur NoVendeur," +
                                    "concat(u.prenom, ' ', u.nom) Vendeur," +
                                    "t.idsuccursale NumeroSuccursale," +
                                    "s.nom Succursale," +
                                    "f.numero NumeroFacture," +
                                    "f.date DateFacture," +
                                    "year(f.date) Annee," +
                                    "month(f.date) Mois," +
                                    "week(f.date) Semaine," +
                                    "day(f.date) Jour," +
                                    "substr(c.code_postal,1,3) CodePostal," +
                                    "t.idclient ClientID," +
                                    "if(c.type_client = 1,ifnull(c.nom,''),concat(ifnull(c.prenom,''), ' ', ifnull(c.nom,''))) Client," +
                                    "t.idtype_vente IdTypeVente," +
                                    "ifnull(tv.descriptionfr,'Aucun') TypeVenteFr," +
                                    "ifnull(tv.descriptionan,'None') TypeVenteAn," +
                                    "t.idprojet_contracteur IdProjet," +
                                    "ifnull(p.num,'') NumProjet," +
                                    "ifnull(p.nom,'Aucun/None') NomProjet," +
                                    "dtl.idfournisseur FournisseurID," +
                                    "ifnull(fourn.nom,'Aucun/None') Fournisseur," +
                                    "pr.categorieproduit CategorieID," +
                                    "ifnull(cat.descriptionFr,'Aucun') CategorieFr," +
                                    "ifnull(cat.descriptionan,'None') CategorieAn," +
                                    "dtl.idproduit ProduitID," +
                                    "ifnull(pr.numero,'') NumeroProduit," +
                                    "if(pr.id is not null,dtl.description,'Aucun/None') Description," +
                                    "dtl.ligne Ligne," +
                                    "sum(dtl.qte_vendue) QteVendue," +
                                    "dtl.idunite_mesure UniteMesureID," +
                                    "ifnull(um.codefr,'') UniteMesure," +
                                    "c.idbanniere IdBanniere," +
                                    "ifnull(ban.descriptionfr, 'N/A') BanniereFr," +
                                    "ifnull(ban.descriptionan, 'N/A') BanniereAn," +
									"concat(ifnull(pr.largeur,0), ' X ', ifnull(pr.longueur,0)) Format," +
									"prov.nom_an Province" + 
								  " from transactions_facture as f" +
								  "	join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1" +
								  " join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) and dtl.retenue_contractuelle = 0 ";

            // This filter goes into the ON clause of the inner join on transactions_detail, so
            // lines from other suppliers are dropped. Every fragment ends with a space so that the
            // next "and" or "join" stays valid.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                query += "and dtl.idfournisseur = @idFourn ";
            }

            // Transaction-level filters are added to this join's ON clause, so they must come
            // right after it and before the usager join.
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            // Index 0 of these combos adds no filter. Only a later item restricts the rows.
            if (cmbSuccursale.SelectedIndex > 0)
            {
                query += "and t.idsuccursale = @succ ";
            }

            if (cmbVendeur.SelectedIndex > 0)
            {
                // Opens a parenthesis holding @idUser and adds one "or" for each team entry, with
                // its Id written directly into the text. With entries 12 and 15 the result is "and
                // (t.idusager_vendeur = @idUser or t.idusager_vendeur = 12 or t.idusager_vendeur =
                // 15 ) ". The parenthesis keeps the "or" terms inside the "and" chain. An empty
                // list leaves only the @idUser test.
                if (chkInclureVenteEquipe.Checked)
                {
                    query += "and (t.idusager_vendeur = @idUser ";
                    foreach(Entites.Equipe eqp in RENSATIX.Entites.Equipe.getListeEquipesParVendeur(Convert.ToInt32(cmbVendeur.SelectedValue)))
                        query += string.Format("or t.idusager_vendeur = {0} ", eqp.Id);
                    query += ") ";
                }
                else
                {
                    query += "and t.idusager_vendeur = @idUser ";
                }
            }
            if (cmbTypeVente.SelectedIndex > 0)
            {
                query += "and t.idtype_vente = @vente ";
            }
            if (!string.IsNullOrWhiteSpace(txtProjet.Text))
            {
                query += "and t.idprojet_contracteur = @idProj ";
            }
            // These are inner joins, so a transaction with no matching user, branch or client
            // drops out. The client filters that follow go into the client_s ON clause.
            query += "join usager as u on u.id = t.idusager_vendeur " +
                     "join succursale as s on s.numero = t.idsuccursale " +
                     "join client_s as c on c.idclient = t.idclient ";
            if (!string.IsNullOrWhiteSpace(txtClient.Text))
            {
                query += "and c.numero = @client ";
            }
            if (cmbProvince.SelectedIndex > 0)
            {
                query += "and c.idprovince = @idProv ";
            }
            if (!string.IsNullOrWhiteSpace(txtCodePostal.Text))
            {
                // Matching depends entirely on the value bound to @postal. Any wildcards must
                // already be in that value.
                query += "and c.code_postal like @postal ";
            }
            // This test reads the selected value rather than the index. Convert.ToInt32 turns a
            // null value into 0, which adds no filter.
            if (Convert.ToInt32(cmbBanniere.SelectedValue) > 0)
            {
                query += "and c.idbanniere = @idBan ";
            }
            // Here -1 means no filter, so a value of 0 does filter. A null selected value converts
            // to 0 and therefore also adds the filter with @typeClient.
            if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
            {
                query += "and c.type_client = @typeClient ";
            }
            // The province join is inner. Sale type, project and supplier are left joins, so rows
            // without them stay, and the ifnull defaults in the select fill in 'Aucun', 'None' or
            // 'Aucun/None'.
            query += "join province_s as prov on prov.idprovince = c.idprovince " +
				     "left join typeentite as tv on tv.id = t.idtype_vente " +
                     "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                     "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // When any product or category filter is set, produit and categories become inner
            // joins, which drops lines with no product or no category. Otherwise both are left
            // joins, and those lines stay with null product columns. The format and installation
            // filters below are not part of this test.
            if (cmbCategorieA.SelectedIndex > 0 ||
                cmbCategorieDe.SelectedIndex > 0 ||
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) ||
                !string.IsNullOrWhiteSpace(txtProduitA.Text) ||
                !string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text) ||
                !string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text) ||
                !string.IsNullOrWhiteSpace(cmbFabricant.Text) ||
                !string.IsNullOrWhiteSpace(cmbImportateur.Text) || cmbPaysOrigine.SelectedIndex > 0)
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                {
                    // Both bounds appear as soon as either box is filled, so the caller must bind
                    // both @prodDe and @prodA. The between test includes both ends.
                    query += "and pr.numero between @prodDe and @prodA ";
                }
                if (!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
                {
                    query += "and pr.emplacement_plancher = @emplPlancher ";
                }
                if (!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
                {
                    query += "and pr.type_vente = @typeVenteProduit ";
                }
                if (!string.IsNullOrWhiteSpace(cmbFabricant.Text))
                {
                    query += "and pr.fabricant = @fabricant ";
                }
                if (!string.IsNullOrWhiteSpace(cmbImportateur.Text))
                {
                    query += "and pr.importateur = @importateur ";
                }
                if (cmbPaysOrigine.SelectedIndex > 0)
                {
                    query += "and pr.idpays = @idPays ";
                }
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                {
                    // As with products, both category bounds appear when either combo has a
                    // selection, and both must be bound.
                    query += "and cat.code between @deCat and @aCat ";
                }
            }
            else
            {
                query += "left join produit as pr on pr.id = dtl.idproduit " +
                         "left join categories as cat on cat.idcategories = pr.categorieproduit ";
            }
            // This branch keeps invoice types other than 2, and the second branch keeps only type
            // 2. An invoice with a null type fails both tests and appears in neither. Both date
            // bounds are compared after the time is dropped, so an invoice late on the end day
            // still counts.
            query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                     "left join typeentite as ban on ban.id = c.idbanniere " +
                     "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and date(f.date) between date(@du) and date(@au) ";
            // The filter concatenates without ifnull, so a null width or length makes the text
            // null and the row fails. The selected Format column does use 0 for nulls. Width 12
            // and length 24 give "12 X 24", which @format must match exactly.
            if (cmbFormat.SelectedIndex > 0)
            {
                query += "and concat(pr.largeur, ' X ', pr.longueur) = @format ";
            }
            // The installation rules depend on whether the distributor module is active. Requiring
            // cat.idcategories to be non-null also removes lines whose left-joined category is
            // missing.
            if (rdnInstallationSeulement.Checked)
            {
				if (Singleton.GetInstance.GetModuleDistributeurActif == false)
					query += "and cat.idcategories is not null and (cat.aucune_incidence = 1 or cat.aucune_incidence = 3) and cat.inclure_rapport_vente = 0 ";
				else
					query += "and cat.idcategories is not null and cat.aucune_incidence = 2 ";
            }
            else if (rdnSansInstallation.Checked)
            {
				if (Singleton.GetInstance.GetModuleDistributeurActif == false)
					query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
				else
					query += "and (cat.idcategories is null or (cat.idcategories is not null and cat.aucune_incidence <> 2)) ";
            }
            // The clause is built into an empty string because BuildGroupBy adds ", " to any text
            // it is given. It is placed before "union all" so the first branch is grouped on its
            // own.
            string groupedBy = string.Empty;
            BuildGroupBy(ref groupedBy, lstGroup);
            query += groupedBy;
            // Union all matches columns by position, so this list must keep the first branch's
            // order. Flat-rate rows link by invoice number and reach their detail line through
            // idlignetransaction. QteVendue is prorated by each row's share of the line value: qte
            // 4 at 25.00 with no discount gives 100.00, and vendant_facture 40 gives 4 × 40 / 100
            // = 1.6000, kept at four decimals.
            query += " union all select ifnull(dtl.description,'') Product," +
                                               "sum(dtlF.coutant_facture) Cost," +
                                               "sum(dtlF.vendant_facture / ifnull(ins.exchange_rate,1)) Sale," +
                                               "t.idusager_vendeur VendeurID," +
                                               "u.novendeur NoVendeur," +
                                               "concat(u.prenom, ' ', u.nom) Vendeur," +
                                               "t.idsuccursale NumeroSuccursale," +
                                               "s.nom Succursale," +
                                               "f.numero NumeroFacture," +
                                               "f.date DateFacture," +
                                               "year(f.date) Annee," +
                                               "month(f.date) Mois," +
                                               "week(f.date) Semaine," +
                                               "day(f.date) Jour," +
                                               "substr(c.code_postal,1,3) CodePostal," +
                                               "t.idclient ClientID," +
                                               "if(c.type_client = 1,ifnull(c.nom,''),concat(ifnull(c.prenom,''), ' ', ifnull(c.nom,''))) Client," +
                                               "t.idtype_vente IdTypeVente," +
                                               "ifnull(tv.descriptionfr,'Aucun') TypeVenteFr," +
                                               "ifnull(tv.descriptionan,'None') TypeVenteAn," +
                                               "t.idprojet_contracteur IdProjet," +
                                               "ifnull(p.num,'') NumProjet," +
                                               "ifnull(p.nom,'Aucun/None') NomProjet," +
                                               "dtl.idfournisseur FournisseurID," +
                                               "ifnull(fourn.nom,'Aucun/None') Fournisseur," +
                                               "pr.categorieproduit CategorieID," +
                                               "ifnull(cat.descriptionFr,'Aucun') CategorieFr," +
                                               "ifnull(cat.descriptionan,'None') CategorieAn," +
                                               "dtl.idproduit ProduitID," +
                                               "ifnull(pr.numero,'') NumeroProduit," +
                                               "if(pr.id is not null,dtl.description,'Aucun/None') Description," +
                                               "dtl.ligne Ligne," +
                                               "sum(cast(dtl.qte_vendue * dtlF.vendant_facture / cast(dtl.qte_vendue * cast(dtl.prix - (dtl.prix * ifnull(dtl.escompte,0)) as decimal(10,2)) as decimal(10,2)) as decimal(10,4))) QteVendue," +
                                               "dtl.idunite_mesure UniteMesureID," +
                                               "ifnull(um.codefr,'') UniteMesure," +
                                               "c.idbanniere IdBanniere," +
                                               "ifnull(ban.descriptionfr, 'N/A') BanniereFr," +
                                               "ifnull(ban.descriptionan, 'N/A') BanniereAn," +
                                               "concat(ifnull(pr.largeur,0), ' X ', ifnull(pr.longueur,0)) Format," +
                                               "prov.nom_an Province" +
                     " from transactions_facture as f" +
                     "	join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1" +
                     " join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                     "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";
            // These filters repeat the first branch one for one. A change to one branch must be
            // made in the other as well, or the two halves of the union would cover different
            // rows.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
            {
                query += "and dtl.idfournisseur = @idFourn ";
            }
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            if (cmbSuccursale.SelectedIndex > 0)
            {
                query += "and t.idsuccursale = @succ ";
            }
            if (cmbVendeur.SelectedIndex > 0)
            {
                if (chkInclureVenteEquipe.Checked)
                {
                    query += "and (t.idusager_vendeur = @idUser ";
                    foreach (Entites.Equipe eqp in RENSATIX.Entites.Equipe.getListeEquipesParVendeur(Convert.ToInt32(cmbVendeur.SelectedValue)))
                        query += string.Format("or t.idusager_vendeur = {0} ", eqp.Id);
                    query += ") ";
                }
                else
                {
                    query += "and t.idusager_vendeur = @idUser ";
                }
            }
            if (cmbTypeVente.SelectedIndex > 0)
            {
                query += "and t.idtype_vente = @vente ";
            }
            if (!string.IsNullOrWhiteSpace(txtProjet.Text))
            {
                query += "and t.idprojet_contracteur = @idProj ";
            }
            query += "join usager as u on u.id = t.idusager_vendeur " +
                     "join succursale as s on s.numero = t.idsuccursale " +
                     "join client_s as c on c.idclient = t.idclient ";
            if (!string.IsNullOrWhiteSpace(txtClient.Text))
            {
                query += "and c.numero = @client ";
            }
            if (cmbProvince.SelectedIndex > 0)
            {
                query += "and c.idprovince = @idProv ";
            }
            if (!string.IsNullOrWhiteSpace(txtCodePostal.Text))
            {
                query += "and c.code_postal like @postal ";
            }
            if (Convert.ToInt32(cmbBanniere.SelectedValue) > 0)
            {
                query += "and c.idbanniere = @idBan ";
            }
            if (Convert.ToInt32(cmbTypeClient.SelectedValue) > -1)
            {
                query += "and c.type_client = @typeClient ";
            }
            query += "join province_s as prov on prov.idprovince = c.idprovince " +
                     "left join typeentite as tv on tv.id = t.idtype_vente " +
                     "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                     "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // Same rule as the first branch: product or category filters turn produit and
            // categories into inner joins, and otherwise they stay left joins.
            if (cmbCategorieA.SelectedIndex > 0 ||
                cmbCategorieDe.SelectedIndex > 0 ||
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) ||
                !string.IsNullOrWhiteSpace(txtProduitA.Text) ||
                !string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text) ||
                !string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text) ||
                !string.IsNullOrWhiteSpace(cmbFabricant.Text) ||
                !string.IsNullOrWhiteSpace(cmbImportateur.Text) || cmbPaysOrigine.SelectedIndex > 0)
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                {
                    query += "and pr.numero between @prodDe and @prodA ";
                }
                if (!string.IsNullOrWhiteSpace(cmbEmplacementPlancher.Text))
                {
                    query += "and pr.emplacement_plancher = @emplPlancher ";
                }
                if (!string.IsNullOrWhiteSpace(cmbTypeVenteProduit.Text))
                {
                    query += "and pr.type_vente = @typeVenteProduit ";
                }
                if (!string.IsNullOrWhiteSpace(cmbFabricant.Text))
                {
                    query += "and pr.fabricant = @fabricant ";
                }
                if (!string.IsNullOrWhiteSpace(cmbImportateur.Text))
                {
                    query += "and pr.importateur = @importateur ";
                }
                if (cmbPaysOrigine.SelectedIndex > 0)
                {
                    query += "and pr.idpays = @idPays ";
                }
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                {
                    query += "and cat.code between @deCat and @aCat ";
                }
            }
            else
            {
                query += "left join produit as pr on pr.id = dtl.idproduit " +
                         "left join categories as cat on cat.idcategories = pr.categorieproduit ";
            }
            // This branch keeps only invoice type 2, under the same inclusive date range as the
            // first branch.
            query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                     "left join typeentite as ban on ban.id = c.idbanniere where f.type = 2 and date(f.date) between date(@du) and date(@au) ";
            if (cmbFormat.SelectedIndex > 0)
            {
                query += "and concat(pr.largeur, ' X ', pr.longueur) = @format ";
            }
            // The installation rules are the same as in the first branch, so both halves apply the
            // same category filter.
            if (rdnInstallationSeulement.Checked)
            {
				if (Singleton.GetInstance.GetModuleDistributeurActif == false)
					query += "and cat.idcategories is not null and (cat.aucune_incidence = 1 or cat.aucune_incidence = 3) and cat.inclure_rapport_vente = 0 ";
				else
					query += "and cat.idcategories is not null and cat.aucune_incidence = 2 ";
            }
            else if (rdnSansInstallation.Checked)
            {
				if (Singleton.GetInstance.GetModuleDistributeurActif == false)
					query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
				else
					query += "and (cat.idcategories is null or (cat.idcategories is not null and cat.aucune_incidence <> 2)) ";
            }
            // Reset again so the second branch gets its own clause instead of adding to the first
            // one.
            groupedBy = string.Empty;
            BuildGroupBy(ref groupedBy, lstGroup);
            query += groupedBy;
            // Closes the derived table x. The outer group by uses the same aliases, so rows from
            // both branches with equal keys merge. Grouped by Mois, a month with 500.00 of sales
            // in detail lines and 200.00 in flat-rate rows gives 700.00.
            query += ") x";
            groupedBy = string.Empty;
            BuildGroupBy(ref groupedBy, lstGroup);
            query += groupedBy;
            query += ";";
            return query;
        }

        /// <summary>
        /// Fills the page-break combo with the groups currently chosen, in the list view's item
        /// order.
        /// </summary>
        private void RafraichirCmbSautDePage()
        {
            List<Group> lst = new List<Group>();
            foreach (ListViewItem item in lstViewGroupSelectionne.Items)
            {
                // Each item's Tag must hold a boxed int, or the cast throws. If no group in
                // lstGroups has that IdGroup, Find adds null to the list.
                lst.Add(lstGroups.Find(gr => gr.IdGroup == (int)item.Tag));
            }
            cmbPageBreak.Properties.DataSource = lst;
            cmbPageBreak.Properties.DisplayMember = "Description";
            cmbPageBreak.Properties.ValueMember = "IdGroup";
            // Adding one to the row count shows every group without a scroll bar.
            cmbPageBreak.Properties.DropDownRows = lst.Count + 1;
        }

        /// <summary>
        /// Only icon and tile views arrange items by alignment. Details and list views are left as
        /// they are.
        /// </summary>
        private void UpdateListviewLayout(ListView lstView)
        {
            if (lstView.View == View.LargeIcon || lstView.View == View.SmallIcon || lstView.View == View.Tile)
            {
                lstView.BeginUpdate();
                // Setting Default first makes the change to Top a real change, so the items are
                // arranged again. BeginUpdate and EndUpdate keep the control from repainting
                // between the two settings.
                lstView.Alignment = ListViewAlignment.Default;
                lstView.Alignment = ListViewAlignment.Top;
                lstView.EndUpdate();
            }
        }

        //Fonction qui nous permet de rajouter seulement les membres du group by
        private void BuildGroupBy(ref string groupedBy, List<Group> lstGroup)
        {
            // The first group writes " group by " with a leading space so the text can follow the
            // previous fragment directly. Later groups add ", ". The list [mois, vendeur] gives "
            // group by Mois, VendeurID". An empty list leaves groupedBy unchanged, and a non-empty
            // input is continued rather than replaced.
            foreach (Group group in lstGroup)
            {
                if (string.IsNullOrWhiteSpace(groupedBy))
                    groupedBy = " group by ";
                else
                    groupedBy += ", ";
                // The names are select-list aliases, such as ClientID for t.idclient. This lets
                // the same clause serve both inner branches and the outer query.
                switch (group.enumGroup)
                {
                    case EnumGroup.annee:
                        {
                            groupedBy += "Annee";
                            break;
                        }
                    case EnumGroup.categorie:
                        {
                            groupedBy += "CategorieID";
                            break;
                        }
                    case EnumGroup.client:
                        {
                            groupedBy += "ClientID";
                            break;
                        }
                    case EnumGroup.codePostal:
                        {
                            groupedBy += "CodePostal";
                            break;
                        }
                    case EnumGroup.facture:
                        {
                            groupedBy += "NumeroFacture";
                            break;
                        }
                    case EnumGroup.fournisseur:
                        {
                            groupedBy += "FournisseurID";
                            break;
                        }
                    case EnumGroup.jour:
                        {
                            groupedBy += "Jour";
                            break;
                        }
                    case EnumGroup.mois:
                        {
                            groupedBy += "Mois";
                            break;
                        }
                    case EnumGroup.produit:
                        {
                            groupedBy += "ProduitID";
                            break;
                        }
                    case EnumGroup.projet:
                        {
                            groupedBy += "IdProjet";
                            break;
                        }
                    case EnumGroup.semaine:
                        {
                            groupedBy += "Semaine";
                            break;
                        }
                    case EnumGroup.succursale:
                        {
                            groupedBy += "NumeroSuccursale";
                            break;
                        }
                    case EnumGroup.typeVente:
                        {
                            groupedBy += "IdTypeVente";
                            break;
                        }
                    case EnumGroup.vendeur:
                        {
                            groupedBy += "VendeurID";
                            break;
                        }
                    case EnumGroup.banniere:
                        {
                            groupedBy += "IdBanniere";
                            break;
                        }
                    case EnumGroup.format:
                        {
                            groupedBy += "Format";
                            break;
                        }
                    case EnumGroup.province:
                        {
                            groupedBy += "Province";
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Charger les vendeurs pouvant se rencontrer sur une facture, nouvelle méthode pour éviter d'avoir une liste deroulante dans l'éventualité ou
        /// on a le nom des techniciens sur les factures
        /// </summary>
        private void ChargerVendeur()
        {
            // Keeps only users with a non-blank NoVendeur, sorted by first name and then last
            // name.
            List<Usager> lstUsager = Singleton.GetInstance.LstUsagers.FindAll(u => !string.IsNullOrWhiteSpace(u.NoVendeur)).OrderBy(u => u.Prenom).ThenBy(u => u.Nom).ToList();
            // GetRange over the full count gives a new list, so the filter below does not change
            // lstUsager.
            List<Usager> lstUsagerAAfficher = lstUsager.GetRange(0, lstUsager.Count);
            // When the box is unchecked, inactive users are removed. Checking it shows everyone
            // who has a salesperson number.
            if (chkChargerVendeurInactif.Checked == false)
                lstUsagerAAfficher = lstUsagerAAfficher.FindAll(u => u.Actif == true);

            // The blank Usager at index 0 is the entry that GetQueryGraph's SelectedIndex > 0 test
            // treats as no salesperson filter.
            lstUsagerAAfficher.Insert(0, new Usager());
            // The display and value members are set before DataSource, so binding uses
            // ComboBoxDisplay and Id from the start.
            cmbVendeur.DisplayMember = "ComboBoxDisplay";
            cmbVendeur.ValueMember = "Id";
            cmbVendeur.DataSource = lstUsagerAAfficher;
            // Binding selects the first item on its own. Setting -1 clears the selection, so no
            // salesperson filter applies until the user picks one.
            cmbVendeur.SelectedIndex = -1;
        }

        /// <summary>
        /// Closes the form when the quit menu item is activated.
        /// </summary>
        private void qQuitter_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            Close();
        }
    }
}
