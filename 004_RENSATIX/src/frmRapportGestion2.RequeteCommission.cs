/*
 * Builds the SQL text for a commission report on the form's filter controls, as a UNION ALL of
 * four SELECTs, or six when contractual retention is included. Each SELECT returns the same
 * columns in the same order, from Product, Cost and Sale through Equipe and Participation. The
 * branches cover ordinary invoice lines and invoices of type 2 priced through detail_forfaitaire,
 * each in two forms. One form credits a non-team seller in full. The other splits the line among
 * the members of a team by their share in equipe_repartition. The caller must bind the named
 * parameters that the chosen filters put into the text.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        private string GetQueryCommission()
        {
            // The first branch covers ordinary invoice lines credited in full to the seller on the
            // transaction. Cost is quantity times (cost plus transport provision). Sale is
            // quantity times the discounted unit price, rounded to two decimals. For example, qte
            // 3, cout 10 and provision 2 give a Cost of 36.00. With prix 20 and escompte 0.1 the
            // unit price is 18.00, so Sale is 54.00. Only invoices registered in
            // inscription_client with inscrit_au_gl = 1 are kept, and only lines with a cost or a
            // price.
            string query = "select ifnull(dtl.description, '') Product, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Cost, cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Sale, t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID,"
                + " if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr,"
                + " ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit,"
                + " if (pr.id is not null, dtl.description, 'Aucun/None') Description, dtl.ligne Ligne, '' Equipe, 0 Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) ";

            // When retention is not included, lines flagged retenue_contractuelle are left out.
            // The same test is repeated in the team branch but not in the detail_forfaitaire
            // branches.
            if (!chkInclureRetenue.Checked)
                query += "and dtl.retenue_contractuelle = 0 ";
            // The supplier filter sits in the ON clause of an inner join, so it drops non-matching
            // lines just as a WHERE test would.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                query += "and dtl.idfournisseur = @idFourn ";
            // Transactions of type_transaction 5 are left out of every branch.
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            // SelectedIndex 0 is treated as "no filter", so only a later entry restricts the
            // branch.
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @succ ";
            // In the non-team branches the seller filter tests the transaction's seller. In the
            // team branches it tests the team member instead.
            if (cmbVendeur.SelectedIndex > 0)
                query += "and t.idusager_vendeur = @idUser ";
            // The join on estequipe = 0 keeps only transactions whose seller is not a team. Team
            // sales come only from the split branch below, so each line is not counted twice. The
            // type, project and supplier joins are left joins, so a missing value falls back to
            // the ifnull defaults in the select list.
            query += "join usager as u on u.id = t.idusager_vendeur and u.estequipe = 0 join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // This is true when any of the four product or category controls is set. In that case
            // produit and categories become inner joins, which drops lines without a product or
            // category. Otherwise they are left joins, and such lines stay with 'Aucun'/'None'
            // labels.
            if (!(cmbCategorieA.SelectedIndex <= 0 && cmbCategorieDe.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text)) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                // Both bounds are always bound once either text box is filled. An empty bound
                // therefore narrows the BETWEEN range rather than leaving that side open.
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    query += "and pr.numero between @prodDe and @prodA ";
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                // The category range compares cat.code, the same column shown as CategorieFr.
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    query += "and cat.code between @deCat and @aCat ";
            }
            else query += "left join produit as pr on pr.id = dtl.idproduit left join categories as cat on cat.idcategories = pr.categorieproduit ";
            // Invoices of type 2 are left out here because the detail_forfaitaire branches report
            // them. The date range compares dates only, so the time of day on f.date does not
            // matter.
            query += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and date(f.date) between date(@du) and date(@au) ";
            // There are three filter cases, and any other radio/checkbox combination adds no
            // filter. Lines with no category always pass. With installations and no transport,
            // aucune_incidence 2 is excluded. Without installations, values 1, 2 and 3 are
            // excluded unless inclure_rapport_vente = 1. With transport included, 2 is allowed
            // back in.
            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // The team branch covers the same invoice lines, producing one row per team member
            // found in equipe_repartition for the invoice number. Cost and Sale are scaled by that
            // member's participation. With participation 0.5, the 36.00/54.00 example gives
            // 18.00/27.00. Equipe carries the team's user name and Participation the share. The
            // other branches put '' and 0 there, which tells split rows from full ones.
            query += "union all select ifnull(dtl.description, '') Product, cast(ifnull(dtl.qte_vendue, 0) * (ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) * eqrep.participation as decimal(10, 2)) Cost, cast(ifnull(dtl.qte_vendue, 0) * cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) * eqrep.participation as decimal(10,2)) Sale, equipier.id VendeurID, equipier.novendeur NoVendeur, concat(equipier.prenom, ' ', equipier.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, if (c.type_client = 1, ifnull(c.nom,''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client,"
                + " c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'Aucun/None') Description,"
                + " dtl.ligne Ligne, equipe.nomusager Equipe, eqrep.participation Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) ";

            // The retention filter is repeated here so the split rows follow the same retention
            // rule as the full rows.
            if (!chkInclureRetenue.Checked)
                query += "and dtl.retenue_contractuelle = 0 ";
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                query += "and dtl.idfournisseur = @idFourn ";
            // The branch filter is on the transaction, so every member's share follows the branch
            // of the original sale.
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @succ ";
            // There is no estequipe test on equipe. The rows come from equipe_repartition joined
            // on the invoice number, and the seller columns come from the equipier alias.
            query += "join usager as equipe on equipe.id = t.idusager_vendeur join equipe_repartition as eqrep on eqrep.nofacture = f.numero ";
            // Filtering a seller here keeps only that member's share of team invoices, not the
            // team's whole amount.
            if (cmbVendeur.SelectedIndex > 0)
                query += "and eqrep.idvendeur = @idUser ";
            // These joins match the first branch's so both produce the same labels for client,
            // type, project and supplier.
            query += "join usager as equipier on equipier.id = eqrep.idvendeur join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // This condition and its join choice must stay identical across all four detail
            // branches, or the same filters would give different line sets in different branches.
            if (!(cmbCategorieA.SelectedIndex <= 0 && cmbCategorieDe.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text)) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    query += "and pr.numero between @prodDe and @prodA ";
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    query += "and cat.code between @deCat and @aCat ";
            }
            else query += "left join produit as pr on pr.id = dtl.idproduit left join categories as cat on cat.idcategories = pr.categorieproduit ";
            // Like the first branch, this one excludes type 2 invoices, which are handled by the
            // detail_forfaitaire branches.
            query += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and date(f.date) between date(@du) and date(@au) ";
            // The same three installation and transport cases as in the first branch apply to the
            // split rows.
            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // Type 2 invoices credited in full take Cost and Sale straight from
            // detail_forfaitaire's coutant_facture and vendant_facture. They are not recomputed
            // from quantity and price. detail_forfaitaire is matched on the invoice number, and
            // each entry points to its transactions_detail line through idlignetransaction.
            query += "union all select ifnull(dtl.description, '') Product, dtlF.coutant_facture Cost, dtlF.vendant_facture Sale, t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'Aucun/None') Description, dtl.ligne Ligne, '' Equipe, 0 Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join detail_forfaitaire as dtlF on dtlF.facture = f.numero join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";

            // No retenue_contractuelle test is added in this branch. Only the supplier filter is
            // applied to the linked detail line.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                query += "and dtl.idfournisseur = @idFourn ";
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @succ ";
            // The seller filter again applies to the transaction's seller, together with the
            // estequipe = 0 join just below.
            if (cmbVendeur.SelectedIndex > 0)
                query += "and t.idusager_vendeur = @idUser ";
            query += "join usager as u on u.id = t.idusager_vendeur and u.estequipe = 0 join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // This uses the same product and category join choice as the other detail branches.
            if (!(cmbCategorieA.SelectedIndex <= 0 && cmbCategorieDe.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text)) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    query += "and pr.numero between @prodDe and @prodA ";
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    query += "and cat.code between @deCat and @aCat ";
            }
            else query += "left join produit as pr on pr.id = dtl.idproduit left join categories as cat on cat.idcategories = pr.categorieproduit ";
            // Only type 2 invoices are kept, which is the opposite of the first two branches.
            // Between them, the two sets of branches cover all invoice types without overlap.
            query += "where f.type = 2 and date(f.date) between date(@du) and date(@au) ";
            // These installation and transport cases match those of the other branches.
            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // The type 2 team split multiplies the invoiced cost and sale by the member's
            // participation and rounds each to two decimals. For example, a vendant_facture of
            // 100.00 with participation 0.25 gives 25.00.
            query += "union all select ifnull(dtl.description, '') Product, cast(dtlF.coutant_facture * eqrep.participation as decimal(10,2)) Cost, cast(dtlF.vendant_facture * eqrep.participation as decimal(10,2)) Sale, equipier.id VendeurID, equipier.novendeur NoVendeur, concat(equipier.prenom, ' ', equipier.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client,"
                + " c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if (pr.id is not null, dtl.description, 'Aucun/None') Description, dtl.ligne Ligne, equipe.nomusager Equipe, eqrep.participation"
                + " Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join detail_forfaitaire as dtlF on dtlF.facture = f.numero join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";

            // As in the other type 2 branch, the retention flag is not tested here.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                query += "and dtl.idfournisseur = @idFourn ";
            query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
            if (cmbSuccursale.SelectedIndex > 0)
                query += "and t.idsuccursale = @succ ";
            // The team user is left-joined here, whereas the ordinary team branch uses an inner
            // join. A missing team user therefore yields a null Equipe rather than dropping the
            // row.
            query += "left join usager as equipe on equipe.id = t.idusager_vendeur join equipe_repartition as eqrep on eqrep.nofacture = f.numero ";
            // As in the other split branch, the seller filter selects the member's share.
            if (cmbVendeur.SelectedIndex > 0)
                query += "and eqrep.idvendeur = @idUser ";
            query += "join usager as equipier on equipier.id = eqrep.idvendeur join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";
            // The product and category joins follow the shared rule, kept in step with the three
            // branches above.
            if (!(cmbCategorieA.SelectedIndex <= 0 && cmbCategorieDe.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text)) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                query += "join produit as pr on pr.id = dtl.idproduit ";
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    query += "and pr.numero between @prodDe and @prodA ";
                query += "join categories as cat on cat.idcategories = pr.categorieproduit ";
                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    query += "and cat.code between @deCat and @aCat ";
            }
            else query += "left join produit as pr on pr.id = dtl.idproduit left join categories as cat on cat.idcategories = pr.categorieproduit ";
            // Like the other detail_forfaitaire branch, only type 2 invoices are kept, over the
            // same date range.
            query += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type = 2 and date(f.date) between date(@du) and date(@au) ";
            // The last copy of the category filter follows the same three cases.
            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                query += "and (cat.idcategories is null or (cat.idcategories is not null and ((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // The retention branches are added only when retention is included. Together with the
            // retenue_contractuelle tests above, checking the box both stops excluding retained
            // lines and adds these lump-sum rows.
            if (chkInclureRetenue.Checked)
            {
                // transactions_forfaitaire rows with type 2 are reported at their own cost and
                // price. They have no product, supplier or category, so those columns are filled
                // with 0 and 'Aucun'/'None', and Ligne is fixed at 3. There are no produit or
                // categories joins, so the supplier, product, category and installation filters do
                // not apply to these rows.
                query += "union all select ifnull(tf.description, '') Product, tf.cout Cost, tf.prix Sale, t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, 0 FournisseurID, 'Aucun/None' Fournisseur, 0 CategorieID, 'Aucun' CategorieFr, 'None' CategorieAn, 0 ProduitID, '' NumeroProduit, 'Aucun/None' Description, 3 Ligne, '' Equipe, 0 Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and tf.type = 2 ";
                // The same transaction type exclusion applies here as in the detail branches.
                query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                if (cmbSuccursale.SelectedIndex > 0)
                    query += "and t.idsuccursale = @succ ";
                // The seller filter for full-credit retention rows tests the transaction's seller.
                if (cmbVendeur.SelectedIndex > 0)
                    query += "and t.idusager_vendeur = @idUser ";
                // The estequipe = 0 join keeps team-sold retention rows out of this branch; the
                // split branch below reports them.
                query += "join usager as u on u.id = t.idusager_vendeur and u.estequipe = 0 join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur ";
                // Only type 2 invoices in the date range contribute retention rows.
                query += "where f.type = 2 and date(f.date) between date(@du) and date(@au) ";

                // This is the team split of the retention rows, with cost and price scaled by
                // participation and rounded to two decimals. The placeholder columns match the
                // branch above.
                query += "union all select ifnull(tf.description, '') Product, cast(tf.cout * eqrep.participation as decimal(10,2)) Cost, cast(tf.prix * eqrep.participation as decimal(10,2)) Sale, equipier.id VendeurID, equipier.novendeur NoVendeur, concat(equipier.prenom, ' ', equipier.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, t.idclient ClientID, if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client,"
                + " c.numero NumeroClient, t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, 0 FournisseurID, 'Aucun/None' Fournisseur, 0 CategorieID, 'Aucun' CategorieFr, 'None' CategorieAn, 0 ProduitID, '' NumeroProduit, 'Aucun/None' Description,"
                + " 3 Ligne, equipe.nomusager Equipe, eqrep.participation Participation from transactions_facture as f join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 join transactions_forfaitaire as tf on tf.idtransactions_facture = f.idtransactions_facture and tf.type = 2 ";

                query += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";
                // The branch filter still applies to the transaction.
                if (cmbSuccursale.SelectedIndex > 0)
                    query += "and t.idsuccursale = @succ ";
                // The team user is left-joined as in the other type 2 split branch, so a missing
                // team user leaves Equipe null.
                query += "left join usager as equipe on equipe.id = t.idusager_vendeur join equipe_repartition as eqrep on eqrep.nofacture = f.numero ";
                // The member filter gives only the chosen seller's share of the retention amount.
                if (cmbVendeur.SelectedIndex > 0)
                    query += "and eqrep.idvendeur = @idUser ";
                query += "join usager as equipier on equipier.id = eqrep.idvendeur join succursale as s on s.numero = t.idsuccursale join client_s as c on c.idclient = t.idclient left join typeentite as tv on tv.id = t.idtype_vente left join projet_contracteur as p on p.id = t.idprojet_contracteur ";
                // This is the last WHERE clause. Nothing is appended after it, so the string ends
                // without an ORDER BY and row order is not fixed.
                query += "where f.type = 2 and date(f.date) between date(@du) and date(@au) ";
            }

            // The text is returned unexecuted. With every option set it holds six SELECTs, and
            // with none set it holds four.
            return query;
        }
    }
}
