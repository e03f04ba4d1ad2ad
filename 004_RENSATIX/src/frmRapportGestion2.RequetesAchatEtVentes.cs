/*
 * Builds the SQL text for several management reports from the form's current filter controls:
 * supplier purchase costs (a detail or header form, plus a grouped form for charts), the delivery
 * status of open sales, purchases set against sales and stock on hand, and the day's transactions.
 * Each method starts from fixed select and join text. It then adds join or where conditions that
 * refer to named parameters (@du, @au, @succ, @prodDe, @prodA, @deCat, @aCat, @idFourn, @idUser,
 * @numClient), but only when the matching control is filled or its combo index is above 0. The
 * methods return only the text, so whoever runs it must bind every parameter that the returned
 * string mentions. The methods share no state beyond the form's controls, and they need no
 * particular order of calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.frmStatistiqueVente2;
#pragma warning disable CS0219 // The variable 'Q' is assigned but its value is never used
#pragma warning disable CS8600
#pragma warning disable CS0168 // The variable 'Q' is declared but never used
#pragma warning disable CS8602
namespace RENSATIX
{
    public partial class frmRapportGestion2 : QRibbonForm
    {

        #region Common
        /// <summary>
        /// Returns ungrouped purchase-cost rows. groupedBy does not add grouping here; it only
        /// decides whether the line-level joins are needed. Example: a list holding only a supplier
        /// group, with no branch, product or category filter, takes the header-only form, which
        /// gives one row per invoice with Cout taken from sous_total.
        /// </summary>
        private string GetQueryAchat(List<frmStatistiqueVente2.Group> groupedBy)
        {
            //PRIX D'ACHAT
            bool majQuery = false;
            // The supplier box is not part of this test, because @idFourn is checked on the
            // invoice header, which both forms of the query contain.
            if (cmbSuccursale.SelectedIndex > 0 || !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) || cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                majQuery = true;

            // The returned text has no group by and no terminating semicolon, so more clauses can
            // still be appended to it.
            string strQRYResultat = string.Empty;
            // Product or category grouping, or any detail filter, needs the line-level joins.
            // Otherwise whole invoices are read from the header subtotal.
            if (groupedBy.Count(g => g.enumGroup == EnumGroup.categorie || g.enumGroup == EnumGroup.produit) > 0 | majQuery)
            {
                // Each line's Cout is total_modifie when that is non-null and non-zero; otherwise
                // it is quantity times cost, cast to two decimals. Example: quantite 3 and cout
                // 2.499 give 7.497, stored as 7.50. Because every join here is inner, invoice
                // lines with no reception are absent. Unlike the header form, type 1 invoices are
                // not negated here.
                strQRYResultat = "select pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                        "f.idfournisseur FournisseurID, f.nom Fournisseur, cat.idcategories CategorieID, cat.descriptionfr CategorieFr, " +
                        "cat.descriptionan CategorieAn, p.numero NumeroProduit, p.id ProduitID, p.descriptionfr ProduitFr, " +
                        "p.descriptionan ProduitAn, if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2))) Cout, " +
                        "rec.quantite QteAchete, " +
                        "dtlComm.idumesure UniteMesureID, ifnull(um.codefr, '') UniteMesure " +
                        "from fournisseur_s_facture as pf " +
                        "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur " +
                        "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture " +
                        "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc " +
                        "join reception as r on r.idreception = rec.idreception " +
                        "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne " +
                        "join commande as c on c.id = dtlComm.idcommande ";
                // The branch test sits in the join condition of an inner join, so orders from
                // other branches drop the invoice line entirely.
                strQRYResultat += cmbSuccursale.SelectedIndex > 0 ? "and c.idsuccursale = @succ " : "";
                // Product comes after the order join, so the product-range condition can attach to
                // this join's on clause.
                strQRYResultat += "join produit as p on p.id = dtlComm.idproduit ";
                // A single filled bound still emits the between clause, so the caller must bind
                // both @prodDe and @prodA.
                strQRYResultat += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text)
                    ? "and p.numero between @prodDe and @prodA " : "";
                // Category is reached through p.categorieproduit, so the category-code range
                // applies only after the product join.
                strQRYResultat += "join categories as cat on cat.idcategories = p.categorieproduit ";
                // Either category combo set emits the between, so both @deCat and @aCat must be
                // bound.
                strQRYResultat += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ? "and cat.code between @deCat and @aCat " : "";
                // Left join, so a line whose unit of measure is missing still appears, with
                // UniteMesure set to ''.
                strQRYResultat += "left join unite_vente as um on um.id = dtlComm.idumesure ";
            }
            else
            {
                // Header-only form: an invoice of type 1 has its subtotal negated so it reduces
                // the cost.
                strQRYResultat = "select pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                        "f.idfournisseur FournisseurID, f.nom Fournisseur, if (pf.type = 1, pf.sous_total * -1, pf.sous_total) Cout " +
                        "from fournisseur_s_facture as pf " +
                        "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
            }

            // Only GL-posted supplier invoices within the date range are read; the time part of
            // pf.date is ignored.
            strQRYResultat += "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 ";

            // @idFourn must be bound whenever the supplier box is not blank.
            strQRYResultat += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "and pf.idfournisseur = @idFourn " : "";

            // The where clause is always last, so any text the caller appends comes after the date
            // and supplier filters.
            return strQRYResultat;
        }

        /// <summary>
        /// Like GetQueryAchat, but it aggregates Cout through BuildGroupBy for charting. The ctrl
        /// join picks the invoice's accounts-payable GL line: the credit side (1) for normal
        /// invoices and the debit side (0) for type 1. An invoice with no payable or no matching GL
        /// line is dropped, because both joins are always inner.
        /// </summary>
        private string GetQueryAchatGraph(List<Group> lstGroup)
        {
            // With no branch, product or category filter, the detail joins below become left
            // joins, so an invoice with no received lines still counts through the control GL
            // amount (ctrl.montant). Any of those filters switches them to inner joins so the
            // filters can exclude invoices.
            bool majQuery = true;
            //PRIX D'ACHAT

            if (cmbSuccursale.SelectedIndex > 0 || !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) || cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                majQuery = false;

            // Cout sums ctrl.montant when the left joins found no invoice line, and otherwise the
            // per-line cost. Example: an invoice with no detail rows and ctrl.montant 250.00 adds
            // 250.00. An invoice with two lines of 100.00 and 40.00 adds 140.00, and its control
            // amount is not used.
            string strQry = "select pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                        "f.idfournisseur FournisseurID, f.nom Fournisseur, cat.idcategories CategorieID, cat.descriptionfr CategorieFr, " +
                        "cat.descriptionan CategorieAn, p.numero NumeroProduit, p.id ProduitID, p.descriptionfr ProduitFr, " +
                        "p.descriptionan ProduitAn, sum(if (dtl.idfacture_detail is null, ctrl.montant, if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2))))) Cout, " +
                        "rec.quantite QteAchete, " +
                        "dtlComm.idumesure UniteMesureID, ifnull(um.codefr, '') UniteMesure " +
                        "from fournisseur_s_facture as pf " +
                        "join payable as pay on pay.idpayable = pf.idpayable " +
                        "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = pf.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.debit_credit = if (pf.type = 1, 0, 1) " +
                        "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
            // Every link of the dtl to rec to r to dtlComm to c to p to cat chain must get the
            // same prefix. A single inner join after the left joins would remove the null-extended
            // rows that carry ctrl.montant.
            strQry += majQuery ? "left " : "";
            strQry += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
            strQry += majQuery ? "left " : "";
            strQry += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
            strQry += majQuery ? "left " : "";
            strQry += "join reception as r on r.idreception = rec.idreception ";
            strQry += majQuery ? "left " : "";
            strQry += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
            strQry += majQuery ? "left " : "";
            strQry += "join commande as c on c.id = dtlComm.idcommande ";
            // This only appears when majQuery is false, so the branch condition sits on an inner
            // join and removes invoices from other branches.
            strQry += cmbSuccursale.SelectedIndex > 0 ? "and c.idsuccursale = @succ " : "";
            strQry += majQuery ? "left " : "";
            strQry += "join produit as p on p.id = dtlComm.idproduit ";
            // Both @prodDe and @prodA must be bound even when only one of the two product boxes is
            // filled.
            strQry += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) ? "and p.numero between @prodDe and @prodA " : "";
            strQry += majQuery ? "left " : "";
            strQry += "join categories as cat on cat.idcategories = p.categorieproduit ";
            // Either category combo being set emits the between, so @deCat and @aCat must both be
            // bound.
            strQry += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ? "and cat.code between @deCat and @aCat " : "";
            // The unit-of-measure join stays left in both modes, so it never removes an invoice.
            strQry += "left join unite_vente as um on um.id = dtlComm.idumesure ";
            // Only GL-posted supplier invoices dated within @du to @au are read; the time of day
            // is ignored.
            strQry += "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 ";
            // The supplier filter sits on the invoice header, so it applies whether the detail
            // joins are left or inner.
            strQry += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "and pf.idfournisseur = @idFourn " : "";
            // strGroup starts empty and is filled through the ref argument.
            string strGroup = string.Empty;
            // Grouping is appended last, after the where clause, so that it follows all filters.
            BuildGroupBy(ref strGroup, lstGroup);
            // Whatever BuildGroupBy leaves in strGroup is appended right after the trailing space
            // of the where text, so it must begin with its own clause keyword.
            strQry += strGroup;
            return strQry;
        }
        #endregion;

        #region ETAT DES VENTES VS LIVRAISON
        /// <summary>
        /// Reports type 2 transactions whose lines are not yet invoiced (dtl.idfacture null or 0).
        /// The text has no date-range condition, so only the branch, seller and client filters
        /// narrow it.
        /// </summary>
        private string GetQueryStatutsDesBonsDeVente()
        {
            // Each inner branch computes net price as prix minus prix times escompte, rounded to 2
            // decimals before the quantity multiply. Example: prix 10.00, escompte 0.15 gives
            // 8.50, and 4 units give 34.00. Flat-rate amounts from detail_forfaitaire are
            // subtracted from the line totals.
            string query = "select IdTransaction, Reference, DateTransaction, Client, Vendeur, sum(CoutLivre) CoutLivre, sum(PrixLivre) PrixLivre, " +
                "sum(CoutNonLivre) CoutNonLivre, sum(PrixNonLivre) PrixNonLivre, sum(QteReelleExp) QteReelleExp," +
                "sum(CoutIns) CoutIns, sum(PrixIns) PrixIns, sum(QteExp) QteExp, sum(QteRes) QteRes, sum(CoutSansIncidence) CoutSansIncidence, sum(PrixSansIncidence) PrixSansIncidence, " +
                "sum(CoutTexteSeulement) CoutTexteSeulement, sum(PrixTexteSeulement) PrixTexteSeulement from (" +

                "select t.idtransactions IdTransaction, t.reference Reference, t.date_transaction DateTransaction, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))" +
                 " Client, concat(u.prenom, ' ', u.nom) Vendeur, ";
            // Unchecked: delivered quantity is dtl.qte_expedie. Checked: it is the sum of
            // livraison_traite.qte_reelle_livre for the line, and QteReelleExp carries that sum.
            // Both branches must emit CoutLivre, PrixLivre, CoutNonLivre, PrixNonLivre and
            // QteReelleExp in this order, because UNION ALL matches columns by position. Example:
            // qte_vendue 10, delivered 6, cout 5.00, provision_transport 0.50 gives CoutLivre
            // 33.00 and CoutNonLivre 22.00.
            if (!chkQteReelleExp.Checked)
                query += //GET LIVRAISON
                     "sum(cast(ifnull(dtl.qte_expedie, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) ) - sum(ifnull((select sum(coutant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) CoutLivre, " +// CoutLivre: XX,
                     "sum(cast(ifnull(dtl.qte_expedie, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) - sum(ifnull((select sum(vendant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) PrixLivre, " +//PrixLivre: XXX,
                    //GET NON LIVREE
                    "sum(cast((ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) ) CoutNonLivre, " +
                    "sum(cast((ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) PrixNonLivre," +
                    "0 QteReelleExp, ";
            else
                query += //GET LIVRAISON
                   "sum(cast(ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlignetransaction = dtl.idtransactions_detail), 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) ) -" +
                                        "sum(ifnull((select sum(coutant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) CoutLivre, " +// CoutLivre: XX,
                                        "sum(cast(ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlignetransaction = dtl.idtransactions_detail), 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) -" +
                                        "sum(ifnull((select sum(vendant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0))" +
                                        "PrixLivre, " +//PrixLivre: XXX,
                  "sum(cast((ifnull(dtl.qte_vendue, 0) - ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlignetransaction = dtl.idtransactions_detail), 0)) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) ) CoutNonLivre, " +
                  "sum(cast((ifnull(dtl.qte_vendue, 0) - ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlignetransaction = dtl.idtransactions_detail), 0)) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) PrixNonLivre, " +
                  "sum(ifnull((select sum(lt.qte_reelle_livre) from livraison_traite as lt where lt.idlignetransaction = dtl.idtransactions_detail), 0)) QteReelleExp, ";

            // QteExp and QteRes always come from qte_expedie, whatever the checkbox says. Example:
            // qte_vendue 10 and qte_expedie 6 give QteExp 6 and QteRes 4. The Ins, SansIncidence
            // and TexteSeulement columns are zero in this branch and filled by the later branches.
            query +=
                  // GET INSCRIPTION incluse dans le cout des ventes EX: Terrassement + main d'oeuvre + ....
                  "0 CoutIns, 0 PrixIns, sum(ifnull(dtl.qte_expedie, 0)) QteExp, sum(ifnull(dtl.qte_vendue, 0) - ifnull(dtl.qte_expedie, 0)) QteRes, 0 CoutSansIncidence, 0 PrixSansIncidence, " +
                  "0 CoutTexteSeulement, 0 PrixTexteSeulement " +
                  "from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and (dtl.idfacture is null or dtl.idfacture = 0) ";
            // The client join is inner, so transactions whose client row is missing are dropped
            // from every branch.
            query += "join client_s as cli on cli.idclient = t.idclient ";
            // The client filter compares cli.numero, not idclient, and sits in this join's
            // condition.
            query += !string.IsNullOrWhiteSpace(txtClient.Text) ? "and cli.numero = @numClient " : "";
            // The inner join to produit on dtl.idproduit means that, in this branch, a transaction
            // appears only if it has at least one uninvoiced product line. Categories with
            // mode_reservation 3 go to the third branch instead.
            query += "join usager as u on u.id = t.idusager_vendeur " +
                "join produit as p on p.id = dtl.idproduit " +
                "join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation <> 3 " +
                "where t.type_transaction = 2 ";
            // @succ and @idUser are bound only when their combo has a selection past index 0,
            // which stands for no filter.
            query += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            // Same seller filter as in each branch; all four branches must carry it, or the outer
            // sum would mix filtered and unfiltered rows.
            query += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // The second branch takes the whole quantity sold on lines whose category has
            // aucune_incidence 1 or 3, and uses cost without provision_transport. Its category
            // test does not look at mode_reservation, so a line that also passes the first
            // branch's test is counted in both column sets.
            query += "group by t.idtransactions " +
                "union all " +

                "select t.idtransactions IdTransaction, t.reference Reference, t.date_transaction DateTransaction, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))" +
                 " Client, concat(u.prenom, ' ', u.nom) Vendeur, 0 CoutLivre, 0 PrixLivre, 0 CoutNonLivre, 0 PrixNonLivre,0 QteReelleExp, sum(cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)) ) - sum(ifnull((select sum(coutant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) CoutIns, " +
                "sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) - sum(ifnull((select sum(vendant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) PrixIns, " +
                "0 QteExp, 0 QteRes, 0 CoutSansIncidence, 0 PrixSansIncidence, 0 CoutTexteSeulement, 0 PrixTexteSeulement " +
                "from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and(dtl.idfacture is null or dtl.idfacture = 0) " +
                "join client_s as cli on cli.idclient = t.idclient ";
            // Repeats the client filter for the second branch.
            query += !string.IsNullOrWhiteSpace(txtClient.Text) ? "and cli.numero = @numClient " : "";
            // The second branch's category condition decides which lines feed CoutIns and PrixIns.
            query += "join usager as u on u.id = t.idusager_vendeur " +
                "join produit as p on p.id = dtl.idproduit " +
                "join categories as c on c.idcategories = p.categorieproduit and(c.aucune_incidence = 1 or c.aucune_incidence = 3) " +//AVEC INCIDNCE SI mode_reservation != 3
                "where t.type_transaction = 2 ";
            // The branch filter is repeated in each union branch because each branch has its own
            // where clause.
            query += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            query += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // The third branch takes lines whose category has mode_reservation 3 and
            // aucune_incidence other than 1, 3 or 5, and puts the full quantity sold into the
            // SansIncidence columns.
            query += "group by t.idtransactions " +
                "union all " +

                "select t.idtransactions IdTransaction, t.reference Reference, t.date_transaction DateTransaction, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))" +
                 " Client, concat(u.prenom, ' ', u.nom) Vendeur, 0 CoutLivre, 0 PrixLivre, 0 CoutNonLivre, 0 PrixNonLivre,0 QteReelleExp, 0 CoutIns, 0 PrixIns, 0 QteExp, 0 QteRes, " +
                "sum(cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)) ) - sum(ifnull((select sum(coutant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) CoutSansIncidence, " +
                "sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) - sum(ifnull((select sum(vendant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) PrixSansIncidence, " +
                "0 CoutTexteSeulement, 0 PrixTexteSeulement from transactions as t " +
                "left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and(dtl.idfacture is null or dtl.idfacture = 0) ";
            // Client join for the third branch; it carries the same optional client filter.
            query += "join client_s as cli on cli.idclient = t.idclient ";
            query += !string.IsNullOrWhiteSpace(txtClient.Text) ? "and cli.numero = @numClient " : "";
            // The category condition here must exclude 1 and 3 so these lines do not also land in
            // the second branch's columns.
            query += "join usager as u on u.id = t.idusager_vendeur " +
                "join produit as p on p.id = dtl.idproduit " +
                "join categories as c on c.idcategories = p.categorieproduit and c.mode_reservation = 3 and c.aucune_incidence <> 1 and c.aucune_incidence <> 3 and c.aucune_incidence <> 5 " +//sans INCIDENCE
                "where t.type_transaction = 2 ";
            // Branch and seller filters, repeated for the third branch.
            query += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            query += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // The fourth branch takes only lines with no product (idproduit null or 0). Because
            // dtl is a left join and no product join follows, every type 2 transaction yields a
            // row here even without such lines. Its sums are then 0, which makes sure each
            // transaction shows up in the outer result.
            query += "group by t.idtransactions " +
                "union all " +
                "select t.idtransactions IdTransaction, t.reference Reference, t.date_transaction DateTransaction, if (cli.type_client = 1, ifnull(cli.nom, ''), concat(ifnull(cli.prenom, ''), ' ', ifnull(cli.nom, '')))" +
                 " Client, concat(u.prenom, ' ', u.nom) Vendeur, 0 CoutLivre, 0 PrixLivre, 0 CoutNonLivre, 0 PrixNonLivre,0 QteReelleExp, 0 CoutIns, 0 PrixIns, 0 QteExp, 0 QteRes, 0 CoutSansIncidence," +
                " 0 PrixSansIncidence, sum(cast(ifnull(dtl.qte_vendue, 0) * ifnull(dtl.cout, 0) as decimal(10, 2)) ) - sum(ifnull((select sum(coutant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) CoutTexteSeulement," +
                " sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2)) ) - sum(ifnull((select sum(vendant_facture) from detail_forfaitaire where idlignetransaction = dtl.idtransactions_detail), 0)) PrixTexteSeulement " +
                "from transactions as t left join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and(dtl.idfacture is null or dtl.idfacture = 0) and(dtl.idproduit is null or dtl.idproduit = 0) " +// TEXTE SEULEMENT
                "join client_s as cli on cli.idclient = t.idclient ";
            // Client filter for the fourth branch.
            query += !string.IsNullOrWhiteSpace(txtClient.Text) ? "and cli.numero = @numClient " : "";
            // There is no produit or categories join here, because these lines have no product.
            query += "join usager as u on u.id = t.idusager_vendeur where t.type_transaction = 2 ";
            // Branch and seller filters for the fourth branch.
            query += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            query += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // Each branch groups by transaction id, so the outer query receives at most four rows
            // per transaction.
            query += "group by t.idtransactions";
            // The four UNION ALL branches each yield one row per transaction, with zeros in the
            // columns owned by the other branches. The outer group by IdTransaction sums them into
            // a single row. Every branch must keep the same column list and order.
            query += ") x group by IdTransaction order by DateTransaction;";


            // The returned text ends with a semicolon, so nothing may be appended after it.
            return query;
        }
        #endregion;

        #region ACHAT VS VENTE
        /// <summary>
        /// Returns a union of row kinds: supplier purchases, regular sales invoice lines, flat-rate
        /// (type 2) invoice amounts and on-hand stock evaluations. Each kind fills its own measure
        /// columns (QteAchat/TotalAchat, QteVendue/TotalVendue, EnMain) and zeros the rest. There
        /// is no group by, so rows stay one per source line. Every branch must list the same
        /// columns in the same order, because UNION ALL matches them by position.
        /// </summary>
        string GetQueryAchatVsVente()
        {
            // majQuery true means the purchase chain uses left joins, as in GetQueryAchatGraph.
            // Any branch, product or category filter turns them into inner joins so the filter can
            // take effect.
            bool majQuery = true;
            //PRIX D'ACHAT
            if (cmbSuccursale.SelectedIndex > 0 || !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) || cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                majQuery = false;

            // TotalAchat uses ctrl.montant for an invoice with no detail line, and otherwise
            // total_modifie or quantity times cost. Unlike the graph query, these rows are not
            // summed here.
            string strQry = "select pf.date Date, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, 0 EnMain, " +
                "rec.quantite QteAchat, " +
                "if (dtl.idfacture_detail is null, ctrl.montant, if (dtl.total_modifie is not null and dtl.total_modifie <> 0, dtl.total_modifie, cast(rec.quantite * dtl.cout as decimal(10, 2)))) TotalAchat, 0 QteVendue, 0 TotalVendue, " +
                "p.id ProduitID, p.numero Produit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, cat.idcategories CategorieID, cat.descriptionfr CategorieFr, cat.descriptionan CategorieAn, " +
                "f.idfournisseur FournisseurID, f.nom Fournisseur, " +
                "um.id UMID, ifnull(um.codefr, '') UM " +
                "from fournisseur_s_facture as pf " +
                "join payable as pay on pay.idpayable = pf.idpayable " +
                "join fournisseur_s_facture_gl as ctrl on ctrl.idfacture = pf.idfacture and ctrl.idcompte = pay.idcompte_a_payer and ctrl.debit_credit = if (pf.type = 1, 0, 1) " +
                "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
            // Each left prefix must match its join so the whole chain keeps the same mode.
            strQry += majQuery ? "left " : "";
            strQry += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
            strQry += majQuery ? "left " : "";
            strQry += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
            strQry += majQuery ? "left " : "";
            strQry += "join reception as r on r.idreception = rec.idreception ";
            strQry += majQuery ? "left " : "";
            strQry += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
            strQry += majQuery ? "left " : "";
            strQry += "join commande as c on c.id = dtlComm.idcommande ";
            // With a branch set, majQuery is false, so this condition filters purchases on the
            // order's branch.
            strQry += cmbSuccursale.SelectedIndex > 0 ? "and c.idsuccursale = @succ " : "";
            strQry += " ";
            strQry += majQuery ? "left " : "";
            strQry += "join produit as p on p.id = dtlComm.idproduit ";
            strQry += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) ? "and p.numero between @prodDe and @prodA " : "";
            strQry += majQuery ? "left " : "";
            strQry += "join categories as cat on cat.idcategories = p.categorieproduit ";
            strQry += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ?
                "and cat.code between @deCat and @aCat " : "";
            // Unit of measure is optional for purchase rows.
            strQry += "left join unite_vente as um on um.id = dtlComm.idumesure ";
            // Purchase dates are compared without the time part, against the raw @du and @au
            // values.
            strQry += "where date(pf.date) between @du and @au and pf.inscrit_gl = 1 ";
            // For purchases the supplier filter uses the invoice header; the sales branches below
            // use the line's idfournisseur instead.
            strQry += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "and pf.idfournisseur = @idFourn " : "";
            //PRIX DE VENTE
            strQry += "union all " +
                "select f.date Date, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, 0 EnMain, 0 QteAchat, 0 TotalAchat, dtl.qte_vendue QteVendue, " +
                "cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) TotalVendue, " +


                "pr.id ProduitID, pr.numero Produit, pr.descriptionfr ProduitFr, pr.descriptionan ProduitAn, cat.idcategories CategorieID, cat.descriptionFr CategorieFr, cat.descriptionan CategorieAn, " +
                "fourn.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, " +
                "um.id UMID, ifnull(um.codefr, '') UM " +
                "from transactions_facture as f " +
                "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) ";
            // Sales lines are tied to a supplier through dtl.idfournisseur, so only lines that
            // name this supplier stay.
            strQry += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "and dtl.idfournisseur = @idFourn " : "";
            // Transactions of type 5 are excluded from sales.
            strQry += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            // The branch and seller filters for sales sit on the transaction join; the purchase
            // and on-hand branches have no seller filter.
            strQry += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            strQry += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // The supplier join is left, so a sales line with no supplier shows 'Aucun/None'.
            strQry += "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur " +

                "join produit as pr on pr.id = dtl.idproduit ";
            // The product-range filter for sales uses pr.numero.
            strQry += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) ? "and pr.numero between @prodDe and @prodA " : "";
            // Categories with mode_reservation 3 are excluded unless aucune_incidence is 5.
            strQry += "join categories as cat on cat.idcategories = pr.categorieproduit and (cat.mode_reservation <> 3 or cat.aucune_incidence = 5) ";//SERVICE A INCLURE SI COCHÉ avec EXCEPTION
            strQry += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ? "and cat.code between @deCat and @aCat " : "";
            // Regular invoices exclude type 2, which the next branch reads through
            // detail_forfaitaire, so an invoice's sales amount comes from only one of the two
            // branches. Both dates are cut to their day before the comparison.
            strQry += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and date(f.date) between date(@du) and date(@au) " +
                //ICI CEST POUR INCLURE LES FORFAITAIRES
                "union all " +
                "select f.date Date, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, 0 EnMain, 0 QteAchat, 0 TotalAchat, dtl.qte_vendue QteVendue, " +
                "dtlF.vendant_facture TotalVendue, " +


                "pr.id ProduitID, pr.numero Produit, pr.descriptionfr ProduitFr, pr.descriptionan ProduitAn, cat.idcategories CategorieID, cat.descriptionFr CategorieFr, cat.descriptionan CategorieAn, " +
                "fourn.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, " +
                "um.id UMID, ifnull(um.codefr, '') UM " +
                "from transactions_facture as f " +
                "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                "join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";
            // The flat-rate branch repeats every sales filter; it must stay in step with the
            // regular branch.
            strQry += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "and dtl.idfournisseur = @idFourn " : "";
            // Type 5 transactions are excluded here as well.
            strQry += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            strQry += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            strQry += cmbVendeur.SelectedIndex > 0 ? "and t.idusager_vendeur = @idUser " : "";
            // The supplier join is left here too, so a missing supplier shows as 'Aucun/None'.
            strQry += "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur " +

                "join produit as pr on pr.id = dtl.idproduit ";
            strQry += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) ? "and pr.numero between @prodDe and @prodA " : "";
            // Same category rule as the regular sales branch, so services are treated the same way
            // in both.
            strQry += "join categories as cat on cat.idcategories = pr.categorieproduit and (cat.mode_reservation <> 3 or cat.aucune_incidence = 5) "; //SERVICE A INCLURE SI COCHÉ avec EXCEPTION
            strQry += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ? "and cat.code between @deCat and @aCat " : "";
            // In this branch TotalVendue is the stored vendant_facture, not a recomputed price;
            // only type 2 invoices are read.
            strQry += "left join unite_vente as um on um.id = dtl.idunite_mesure where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type = 2 and date(f.date) between date(@du) and date(@au) " +

                "union all " +
                //TOTAL EN MAIN
                "select ev.date Date, year(ev.date) Annee, month(ev.date) Mois, week(ev.date) Semaine, cast(ev.quantite as decimal(12,4))" +
                " EnMain, 0 QteAchat, 0 TotalAchat, 0 QteVendue, 0 TotalVendue, " +

                "p.id ProduitID, p.numero Produit, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, c.idcategories CategorieID, c.descriptionfr CategorieFr, c.descriptionan CategorieAn, " +
                "f.idfournisseur FournisseurID, ifnull(f.nom, 'Aucun/None') Fournisseur, " +
                "um.id UMID, um.codefr UM " +
                "from eval_detaille as ev " +
                "join produit as p on p.numero = ev.produit ";
            // On-hand rows join the product by its numero, not its id, and take EnMain as quantite
            // cast to four decimals.
            strQry += !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text) ? "and p.numero between @prodDe and @prodA " : "";
            // The on-hand branch uses the alias c for categories, so its category-range condition
            // refers to c.code.
            strQry += "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) ";//SERVICE A INCLURE SI COCHÉ avec EXCEPTION
            // Both @deCat and @aCat must be bound when either category combo is set.
            strQry += cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ? "and c.code between @deCat and @aCat " : "";
            // With a supplier chosen, the stock-supplier join becomes inner and restricts on-hand
            // rows to that supplier. Otherwise the supplier is optional and shown as 'Aucun/None'
            // when absent.
            strQry += !string.IsNullOrWhiteSpace(txtFournisseur.Text) ? "join stock as stck on stck.idproduit = p.id join fournisseur_s as f on f.numero = stck.fournisseur and f.idfournisseur = @idFourn " :
                "join stock as stck on stck.idproduit = p.id left join fournisseur_s as f on f.numero = stck.fournisseur ";
            // The branch filter for on-hand uses the evaluation's own branch, not a transaction's.
            strQry += "join unite_vente as um on um.id = p.unitemesureproduit where date(ev.date) >= date(@du) and date(ev.date) <= date(@au) ";
            // Only the on-hand branch uses ev.idsuccursale; it is the last clause, so the branch
            // test is the final condition.
            strQry += cmbSuccursale.SelectedIndex > 0 ? "and ev.idsuccursale = @succ " : "";

            // cmbVendeur affects only the two sales branches; the purchase and on-hand rows ignore
            // it.
            return strQry;
        }
        #endregion

        #region TRANSACTIONS DU JOUR

        string GetQueryTransactionDuJour()
        {
            // Maps action_posee to a report group: 1 to 3, 9 and any unlisted value give 1; 4 to 5
            // give 2; 6 gives 0; 7 to 8 and 10 give 3. A 0 gives group 0 only when the transaction
            // date equals @du; on any other date it falls through to 1.
            string strQuery = "select j.idtransaction IdTransaction, t.reference Reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, concat(u.prenom, ' ', u.nom) Vendeur, sum(j.cout) Cout, sum(j.prix) Prix, " +
                            "j.type_transaction TypeTransaction, if (j.action_posee = 0 and date(t.date_transaction) = date(@du), 0, if (j.action_posee >= 1 and j.action_posee <= 3, 1, if (j.action_posee >= 4 and j.action_posee <= 5, 2, if (j.action_posee = 6, 0, if (j.action_posee >= 7 and j.action_posee <= 8, 3, if (j.action_posee = 9, 1, if (j.action_posee = 10, 3, 1))))))) GroupeActionPosee, " +//EN COURS EN COURS ENLPAOINT (9), FORCE REMISE EN BON ÉTAT REMPLACEMENT Client(10)
                            "1 SommaireDuRapport " +
                            "from transactions_du_jour as j " +
                            "join transactions as t on t.idtransactions = j.idtransaction " +

                            "join client_s as c on c.idclient = t.idclient " +

                            "join usager as u on u.id = t.idusager_vendeur " +
                            "where date(j.date) = @du ";
            // The journal branch filters on the journal row's own branch; the invoice branches
            // filter on the transaction's branch.
            strQuery += cmbSuccursale.SelectedIndex > 0 ? "and j.idsuccursale = @succ " : "";
            // Daily journal rows are grouped per transaction and flagged SommaireDuRapport 1. The
            // invoice branches below use 0, so they can be told apart.
            strQuery += "group by j.idtransaction " +
                "union all " +
                "select f.idtransaction IdTransaction, f.numero Reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, concat(u.prenom, ' ', u.nom) Vendeur, sum(cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2))) Cout, sum(cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10, 2))) Prix, " +
                "t.type_transaction TypeTransaction, 4 GroupeActionPosee, 0 SommaireDuRapport " +

                "from transactions_facture as f " +
                "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and(dtl.qte_vendue is not null or dtl.cout is not null or dtl.prix is not null) " +
                "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            // Branch filter for regular invoices, attached to the transaction join.
            strQuery += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            // Rows are grouped per invoice while IdTransaction comes from f.idtransaction, so a
            // transaction with two invoices that day gives two rows.
            strQuery += "join usager as u on u.id = t.idusager_vendeur " +

                "join client_s as c on c.idclient = t.idclient " +

                "where f.type <> 2 and date(f.date) = date(@du) group by f.idtransactions_facture " +
                "union all " +
                "select f.idtransaction IdTransaction, f.numero Reference, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, concat(u.prenom, ' ', u.nom) Vendeur, sum(dtlF.coutant_facture) Cout, sum(dtlF.vendant_facture) Prix, t.type_transaction TypeTransaction, " +
                "4 GroupeActionPosee, 0 SommaireDuRapport " +

                "from transactions_facture as f " +
                "join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and(dtl.cout is not null or dtl.prix is not null) " +
                "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            // Branch filter for flat-rate invoices.
            strQuery += cmbSuccursale.SelectedIndex > 0 ? "and t.idsuccursale = @succ " : "";
            // having drops a flat-rate invoice whose summed cost and price are both 0. Example:
            // coutant_facture 0 and vendant_facture 0 drop the row, while 0 and 12.00 keep it.
            strQuery += "join usager as u on u.id = t.idusager_vendeur " +

                "join client_s as c on c.idclient = t.idclient " +

                "where f.type = 2 and date(f.date) = date(@du) group by f.idtransactions_facture having Cout <> 0 or Prix<> 0;";

            // The returned text ends with a semicolon, so it must be run as it stands, with
            // nothing appended.
            return strQuery;
        }


        #endregion
    }
}
