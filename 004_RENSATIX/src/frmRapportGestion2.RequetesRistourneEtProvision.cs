/*
 * Builds MySQL query text for the form's sales rebate, referral and supplier freight-provision
 * reports from the current state of its filter controls. Each method joins a fixed select list to
 * joins and conditions that are added only when a textbox holds non-blank text or a combo box
 * index is above 0. The returned string, and the set of @ parameters it names, therefore change
 * with the form. The sales queries union regular invoices with type-2 invoices whose amounts come
 * from detail_forfaitaire. The provision queries follow supplier invoices through receptions and
 * order lines to products and categories. No method here runs a query, so the caller must bind @du
 * and @au plus every other parameter the text names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using ControlesRensatix;
using Dapper;
using DevExpress.XtraCharts;
using DevExpress.XtraCharts.Designer;
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.Ole;
using DevExpress.XtraReports.UI;
using DevExpress.XtraScheduler.Utils;
using Google.Cloud.Storage.V1;
using MySql.Data.MySqlClient;
using Qios.DevSuite.Components.Ribbon;
using static RENSATIX.frmStatistiqueVente2;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : QRibbonForm
    {
        /// <summary>
        /// Returns a two-part union: invoice lines of non-type-2 invoices priced from
        /// transactions_detail, then type-2 invoices priced from detail_forfaitaire. Both parts
        /// apply the same filters in the same order, so one parameter set serves the whole
        /// statement. Rows are kept only for clients that have a rebate agreement
        /// (ristourne_facture = 1) active on the invoice date.
        /// </summary>
        private string GetQueryRistourne()
        {
            // Cost is quantity times (cost plus transport provision), and Sale is quantity times
            // the discounted unit price, with escompte taken as a fraction. Example: qte_vendue 4,
            // cout 10.00, provision_transport 1.50 gives Cost 4 × 11.50 = 46.00. prix 25.00 with
            // escompte 0.10 gives a unit price of 22.50, cast to two decimals before the multiply,
            // so Sale is 90.00. Null fields count as 0.
            string sql = "select " +
                "ifnull(dtl.description, '') Product, " +
                "cast(ifnull(dtl.qte_vendue, 0) * " +
                    "(ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Cost, " +
                "cast(ifnull(dtl.qte_vendue, 0) * " +
                    "cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Sale, " +
                "t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, " +
                "t.idsuccursale NumeroSuccursale, s.nom Succursale, " +
                "f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, " +
                "day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, " +
                "t.idclient ClientID, if(c.type_client = 1, ifnull(c.nom, ''), " +
                    "concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, " +
                "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, " +
                    "ifnull(tv.descriptionan, 'None') TypeVenteAn, " +
                "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, " +
                "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, " +
                    "ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, " +
                "ifnull(cat.descriptionan, 'None') CategorieAn, " +
                "dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, " +
                "if(pr.id is not null, dtl.description, 'Aucun/None') Description, " +
                "dtl.ligne Ligne, '' Equipe, 0 Participation ";
            // Only invoices with an inscription_client row flagged inscrit_au_gl = 1 pass. Detail
            // lines where both cout and prix are null are skipped, because this is an inner join.
            sql += "from transactions_facture as f " +
                    "join inscription_client as ins " +
                    "on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                    "join transactions_detail as dtl " +
                    "on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) ";

            // A condition placed in the ON clause of an inner join removes rows just as a where
            // condition would, so the supplier filter drops the other suppliers' lines entirely.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) sql += "and dtl.idfournisseur = @idFourn ";

            // Transactions of type_transaction 5 never appear. The optional @idTransac test
            // narrows the report to one transaction.
            sql += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

            if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text)) sql += "and t.idtransactions = @idTransac ";

            // Index 0 of each combo box means no filter. Any higher index adds the condition and
            // requires @succ or @idUser to be bound.
            if (cmbSuccursale.SelectedIndex > 0) sql += "and t.idsuccursale = @succ ";
            if (cmbVendeur.SelectedIndex > 0) sql += "and t.idusager_vendeur = @idUser ";

            // The agreement join uses the invoice's own client and requires ristourne_facture = 1.
            // If a client has several such agreement rows covering the same date, each one yields
            // its own copy of the line. The left joins keep lines with no sale type, project or
            // supplier, and the select list then shows 'Aucun', 'None' or 'Aucun/None' in their
            // place.
            sql += "join usager as u on u.id = t.idusager_vendeur " +
                    "join succursale as s on s.numero = t.idsuccursale " +
                    "join client_s as c on c.idclient = t.idclient " +
                    "join client_s_entente_referencement as cer on cer.idclient = c.idclient and cer.ristourne_facture = 1 " +
                        "left join typeentite as tv on tv.id = t.idtype_vente " +
                        "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                        "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

            // With any product or category filter set, produit and categories become inner joins,
            // so lines with no product or no category drop out. Without a filter they are left
            // joins, and category columns fall back to 'Aucun' or 'None'.
            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ||
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                sql += "join produit as pr on pr.id = dtl.idproduit ";

                // A single non-blank bound is enough to add the range test, so both @prodDe and
                // @prodA must be bound even when one box is blank.
                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    sql += "and pr.numero between @prodDe and @prodA ";

                sql += "join categories as cat on cat.idcategories = pr.categorieproduit ";

                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    sql += "and cat.code between @deCat and @aCat ";
            }
            else
                sql += "left join produit as pr on pr.id = dtl.idproduit " +
                        "left join categories as cat on cat.idcategories = pr.categorieproduit ";

            // Besides the report range, the invoice date must fall inside the agreement: on or
            // after date_debut and, when date_fin is set, on or before it. Example: an agreement
            // from March 1 with no end date keeps a March 15 invoice and drops a February 20 one.
            // The if(...,1=1,...) turns a null date_fin into an always-true test.
            sql += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and " +
                        "date(f.date) between date(@du) and date(@au) and date(f.date) >= date(cer.date_debut) " +
                        "and if(cer.date_fin is null,1=1,date(f.date) <= date(cer.date_fin)) ";

            // Here the client filter matches the invoice's own client number.
            if (!string.IsNullOrWhiteSpace(txtClient.Text)) sql += "and c.numero = @numClient ";

            // Lines with no category always pass. With the first radio button and transport
            // excluded, categories whose aucune_incidence is 2 are removed. With the second radio
            // button and transport excluded, values 1, 2 and 3 are removed unless
            // inclure_rapport_vente = 1. With transport included, only 1 and 3 are removed. The
            // first radio button combined with transport adds no condition at all.
            if(rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if(rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or " +
                        "cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // UNION ALL matches columns by position and keeps duplicates, so both selects must
            // list the same columns in the same order.
            sql += "union all ";

            // For type-2 invoices, Cost and Sale are taken as stored in detail_forfaitaire rather
            // than computed from quantity and price. Each forfait row is matched to its invoice by
            // number and to a transaction line by idlignetransaction, which supplies the
            // descriptive columns.
            sql += "select ifnull(dtl.description, '') Product, dtlF.coutant_facture Cost, dtlF.vendant_facture Sale, " +
                "t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, " +
                "f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, " +
                "t.idclient ClientID, if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, " +
                "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, " +
                "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, " +
                "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, " +
                "ifnull(cat.descriptionan, 'None') CategorieAn, " +
                "dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if(pr.id is not null, dtl.description, 'Aucun/None') Description, " +
                "dtl.ligne Ligne, '' Equipe, 0 Participation " +
                "from transactions_facture as f " +
                "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                "join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";

            // The same optional filters are repeated here in the same form, so the second half
            // needs exactly the parameters the first half already named.
            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) sql += "and dtl.idfournisseur = @idFourn ";

            sql += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

            if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text)) sql += "and t.idtransactions = @idTransac ";

            if (cmbSuccursale.SelectedIndex > 0) sql += "and t.idsuccursale = @succ ";
            if (cmbVendeur.SelectedIndex > 0) sql += "and t.idusager_vendeur = @idUser ";

            sql += "join usager as u on u.id = t.idusager_vendeur " +
                "join succursale as s on s.numero = t.idsuccursale " +
                "join client_s as c on c.idclient = t.idclient " +
                "join client_s_entente_referencement as cer on cer.idclient = c.idclient and cer.ristourne_facture = 1 " +
                "left join typeentite as tv on tv.id = t.idtype_vente " +
                "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 || 
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                sql += "join produit as pr on pr.id = dtl.idproduit ";

                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    sql += "and pr.numero between @prodDe and @prodA ";

                sql += "join categories as cat on cat.idcategories = pr.categorieproduit ";

                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    sql += "and cat.code between @deCat and @aCat ";
            }
            else
                sql += "left join produit as pr on pr.id = dtl.idproduit " +
                        "left join categories as cat on cat.idcategories = pr.categorieproduit ";

            // This half takes only type-2 invoices, the complement of the first half's f.type <>
            // 2, so an invoice is never read by both halves.
            sql += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type = 2 and " +
                    "date(f.date) between date(@du) and date(@au) and date(f.date) >= date(cer.date_debut) " +
                    "and if(cer.date_fin is null,1=1,date(f.date) <= date(cer.date_fin)) ";

            // The client filter again matches the invoice's own client, the same as in the first
            // half.
            if (!string.IsNullOrWhiteSpace(txtClient.Text)) sql += "and c.numero = @numClient ";

            // The installation and transport category rules are copied from the first half so both
            // halves filter lines the same way.
            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or " +
                        "cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // The returned text has no trailing semicolon, so it can be run as given or nested by
            // the caller.
            return sql;
        }

        /// <summary>
        /// Returns the same two-part union as the rebate query, but rows are attributed to the
        /// referring client (t.idreference_client). It adds three columns giving the referrer's
        /// name, number and id, with a company name when type_client is 1 and first plus last name
        /// otherwise.
        /// </summary>
        private string GetQueryReferencement()
        {
            string sql = "select " +
                    "ifnull(dtl.description, '') Product, " +
                    "cast(ifnull(dtl.qte_vendue, 0) * " +
                        "(ifnull(dtl.cout, 0) + ifnull(dtl.provision_transport, 0)) as decimal(10, 2)) Cost, " +
                    "cast(ifnull(dtl.qte_vendue, 0) * " +
                        "cast(ifnull(dtl.prix, 0) - (ifnull(dtl.prix, 0) * ifnull(dtl.escompte, 0)) as decimal(10, 2)) as decimal(10,2)) Sale, " +
                    "t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, " +
                    "t.idsuccursale NumeroSuccursale, s.nom Succursale, " +
                    "f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, " +
                    "t.idclient ClientID, if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, " +
                    "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, " +
                    "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, " +
                    "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, " +
                    "ifnull(cat.descriptionan, 'None') CategorieAn, dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if(pr.id is not null, dtl.description, 'Aucun/None') Description, " +
                    "dtl.ligne Ligne, '' Equipe, 0 Participation, " +
                    "if(ref.type_client = 1, ifnull(ref.nom, ''), concat(ifnull(ref.prenom, ''), ' ', ifnull(ref.nom, ''))) Referencement, ref.numero NumeroReferencement, ref.idclient ClientIDReferencement ";
                    sql += "from transactions_facture as f " +
                        "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                        "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture and (dtl.cout is not null or dtl.prix is not null) ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) sql += "and dtl.idfournisseur = @idFourn ";

            sql += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

            if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text)) sql += "and t.idtransactions = @idTransac ";

            if (cmbSuccursale.SelectedIndex > 0) sql += "and t.idsuccursale = @succ ";
            if (cmbVendeur.SelectedIndex > 0) sql += "and t.idusager_vendeur = @idUser ";

            // The referrer is a second join on client_s. Because it is an inner join, transactions
            // without a reference client drop out. The agreement is looked up on the referrer,
            // and, unlike the rebate query, no ristourne_facture test is applied.
            sql += "join usager as u on u.id = t.idusager_vendeur " +
                        "join succursale as s on s.numero = t.idsuccursale " +
                        "join client_s as c on c.idclient = t.idclient " +
                        "join client_s as ref on ref.idclient = t.idreference_client " +
                        "join client_s_entente_referencement as cer on cer.idclient = ref.idclient " +
                        "left join typeentite as tv on tv.id = t.idtype_vente " +
                        "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                        "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ||
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                sql += "join produit as pr on pr.id = dtl.idproduit ";

                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    sql += "and pr.numero between @prodDe and @prodA ";

                sql += "join categories as cat on cat.idcategories = pr.categorieproduit ";

                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    sql += "and cat.code between @deCat and @aCat ";
            }
            else
                sql += "left join produit as pr on pr.id = dtl.idproduit " +
                        "left join categories as cat on cat.idcategories = pr.categorieproduit ";

            // The date window here is the referrer's agreement period, not the invoice client's.
            sql += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type <> 2 and " +
                        "date(f.date) between date(@du) and date(@au) and date(f.date) >= date(cer.date_debut) " +
                        "and if(cer.date_fin is null,1=1,date(f.date) <= date(cer.date_fin)) ";

            // In this query the client textbox filters on the referrer's number, so it selects
            // every sale referred by that client.
            if (!string.IsNullOrWhiteSpace(txtClient.Text)) sql += "and ref.numero = @numClient ";

            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or " +
                        "cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            // The three referrer columns are appended to both selects, which keeps the column
            // lists aligned for the union.
            sql += "union all ";

            // The forfait half repeats the same referrer columns and joins, so type-2 invoices are
            // attributed to the referring client in the same way as regular lines.
            sql += "select ifnull(dtl.description, '') Product, dtlF.coutant_facture Cost, dtlF.vendant_facture Sale, " +
                    "t.idusager_vendeur VendeurID, u.novendeur NoVendeur, concat(u.prenom, ' ', u.nom) Vendeur, t.idsuccursale NumeroSuccursale, s.nom Succursale, " +
                    "f.numero NumeroFacture, f.date DateFacture, year(f.date) Annee, month(f.date) Mois, week(f.date) Semaine, day(f.date) Jour, substr(c.code_postal, 1, 3) CodePostal, " +
                    "t.idclient ClientID, if(c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) Client, c.numero NumeroClient, " +
                    "t.idtype_vente IdTypeVente, ifnull(tv.descriptionfr, 'Aucun') TypeVenteFr, ifnull(tv.descriptionan, 'None') TypeVenteAn, " +
                    "t.idprojet_contracteur IdProjet, ifnull(p.num, '') NumProjet, ifnull(p.nom, 'Aucun/None') NomProjet, " +
                    "dtl.idfournisseur FournisseurID, ifnull(fourn.nom, 'Aucun/None') Fournisseur, pr.categorieproduit CategorieID, ifnull(/*cat.descriptionFr*/cat.code, 'Aucun') CategorieFr, " +
                    "ifnull(cat.descriptionan, 'None') CategorieAn, " +
                    "dtl.idproduit ProduitID, ifnull(pr.numero, '') NumeroProduit, if(pr.id is not null, dtl.description, 'Aucun/None') Description, " +
                    "dtl.ligne Ligne, '' Equipe, 0 Participation, " +
                    "if(ref.type_client = 1, ifnull(ref.nom, ''), concat(ifnull(ref.prenom, ''), ' ', ifnull(ref.nom, ''))) Referencement, ref.numero NumeroReferencement, ref.idclient ClientIDReferencement " +
                    "from transactions_facture as f " +
                    "join inscription_client as ins on ins.idfacture = f.idtransactions_facture and ins.inscrit_au_gl = 1 " +
                    "join detail_forfaitaire as dtlF on dtlF.facture = f.numero " +
                    "join transactions_detail as dtl on dtl.idtransactions_detail = dtlF.idlignetransaction and (dtl.cout is not null or dtl.prix is not null) ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text)) sql += "and dtl.idfournisseur = @idFourn ";

            sql += "join transactions as t on t.idtransactions = f.idtransaction and t.type_transaction <> 5 ";

            if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text)) sql += "and t.idtransactions = @idTransac ";

            if (cmbSuccursale.SelectedIndex > 0) sql += "and t.idsuccursale = @succ ";
            if (cmbVendeur.SelectedIndex > 0) sql += "and t.idusager_vendeur = @idUser ";

            sql += "join usager as u on u.id = t.idusager_vendeur " +
                "join succursale as s on s.numero = t.idsuccursale " +
                "join client_s as c on c.idclient = t.idclient " +
                "join client_s as ref on ref.idclient = t.idreference_client " +
                "join client_s_entente_referencement as cer on cer.idclient = ref.idclient " +
                "left join typeentite as tv on tv.id = t.idtype_vente " +
                "left join projet_contracteur as p on p.id = t.idprojet_contracteur " +
                "left join fournisseur_s as fourn on fourn.idfournisseur = dtl.idfournisseur ";

            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0 ||
                !string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
            {
                sql += "join produit as pr on pr.id = dtl.idproduit ";

                if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                    sql += "and pr.numero between @prodDe and @prodA ";

                sql += "join categories as cat on cat.idcategories = pr.categorieproduit ";

                if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                    sql += "and cat.code between @deCat and @aCat ";
            }
            else
                sql += "left join produit as pr on pr.id = dtl.idproduit " +
                        "left join categories as cat on cat.idcategories = pr.categorieproduit ";

            // The type-2 half uses the same referrer agreement window and client test as the first
            // half.
            sql += "where /*f.numero_acomba is not null and f.Numero_acomba <> '' and*/ f.type = 2 and " +
                "date(f.date) between date(@du) and date(@au) and date(f.date) >= date(cer.date_debut) " +
                        "and if(cer.date_fin is null,1=1,date(f.date) <= date(cer.date_fin)) ";

            if (!string.IsNullOrWhiteSpace(txtClient.Text)) sql += "and ref.numero = @numClient ";

            if (rdnAvecInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or cat.aucune_incidence <> 2) ";
            else if (rdnSansInstallations.Checked && !chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 2 and cat.aucune_incidence <> 3) or " +
                        "cat.inclure_rapport_vente = 1))) ";
            else if (rdnSansInstallations.Checked && chkInclureTransport.Checked)
                sql += "and (cat.idcategories is null or (cat.idcategories is not null and " +
                        "((cat.aucune_incidence <> 1 and cat.aucune_incidence <> 3) or cat.inclure_rapport_vente = 1))) ";

            return sql;
        }

        /// <summary>
        /// Returns one row per supplier invoice detail line, with its freight provision and share
        /// of the booked transport amount. It keeps only invoices inscribed to the GL (inscrit_gl =
        /// 1) and dated within the range.
        /// </summary>
        private string GetQueryProvisionV1()
        {
            bool innerJoin = true;
            // innerJoin stays true only when no branch, product or category filter is set. Despite
            // its name, true makes the reception-to-category chain use left joins. In that case
            // invoices without receptions still appear through their GL amounts. Once any of those
            // filters is set, the chain uses inner joins, because a condition in the ON clause of
            // a left join would not remove rows.
            if (!(cmbSuccursale.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text) &&
                string.IsNullOrWhiteSpace(txtProduitA.Text) && cmbCategorieA.SelectedIndex <= 0) || cmbCategorieDe.SelectedIndex > 0)
                innerJoin = false;

            // Provision is received quantity times the freight per ordered unit: 12 × 1.25 =
            // 15.00. Comptabilise spreads the GL amounts of the invoice on the payable's freight
            // account evenly across its detail lines, with 0 when none exist.
            string sql = "select " +
                "pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                "f.idfournisseur FournisseurID, f.nom Fournisseur, " +
                "cat.idcategories CategorieID, cat.descriptionfr CategorieFr, cat.descriptionan CategorieAn, " +
                "p.id ProduitID, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, " +
                "cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2)) Provision, " +
                "ifnull((select sum(gl.montant) / greatest((select count(dtl2.idfacture_detail) from fournisseur_s_facture_detail as dtl2 " +
                        "where dtl2.idfacture = pf.idfacture), 1) from fournisseur_s_facture_gl as gl " +
                        "where gl.idfacture = pf.idfacture and gl.idcompte = pay.idcompte_transport), 0) Comptabilise " +
                "from fournisseur_s_facture as pf " +
                    "join payable as pay on pay.idpayable = pf.idpayable " +
                    "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
                    // The payable join stays inner in every case, so an invoice with no payable
                    // row never appears. Its idcompte_transport selects which GL account counts as
                    // transport.
                    if (innerJoin) sql += "left ";
                    sql += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception as r on r.idreception = rec.idreception ";
                    if (innerJoin) sql += "left ";
                    sql += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
                    if (innerJoin) sql += "left ";
                    sql += "join commande as c on c.id = dtlComm.idcommande ";
                    // The branch filter is tested on the purchase order, not on the invoice.
                    if (cmbSuccursale.SelectedIndex > 0) sql += "and c.idsuccursale = @succ ";
                    sql += " ";
                    if (innerJoin) sql += "left ";
                    sql += "join produit as p on p.id = dtlComm.idproduit ";
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                        sql += "and p.numero between @prodDe and @prodA ";
                    if (innerJoin) sql += "left ";
                    sql += "join categories as cat on cat.idcategories = p.categorieproduit ";
            // The category range sits in the ON clause of the last join, so it only removes rows
            // when that join is inner, which is always the case once a category is chosen.
            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                sql += "and cat.code between @deCat and @aCat ";
           // The range parameters are compared without date(), unlike the sales queries.
           sql += "where date(pf.date) between @du and @au " +
                        "and pf.inscrit_gl = 1 ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                sql += "and pf.idfournisseur = @idFourn ";

            // MySQL allows HAVING without GROUP BY and lets it use select aliases. A line whose
            // Provision is null because no reception matched passes only if Comptabilise is
            // nonzero. When both are 0, the line is dropped.
            sql += "having Provision <> 0 or Comptabilise <> 0;";

            return sql;
        }
        /// <summary>
        /// Same source rows as V1, but split into two union halves: the first carries Provision
        /// with Comptabilise 0, and the second carries the booked transport amount with Provision
        /// 0. The reporting side can then add them. No payable join is needed in the first half.
        /// </summary>
        private string GetQueryProvisionV2()
        {
            bool innerJoin = true;
            if (!(cmbSuccursale.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text) &&
                string.IsNullOrWhiteSpace(txtProduitA.Text) && cmbCategorieA.SelectedIndex <= 0) || cmbCategorieDe.SelectedIndex > 0)
                innerJoin = false;

            // Provision again comes from received quantity times the ordered line's freight.
            // Example: 8 × 2.50 = 20.00.
            string sql = "select " +
                "pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                "f.idfournisseur FournisseurID, f.nom Fournisseur, " +
                "cat.idcategories CategorieID, cat.descriptionfr CategorieFr, cat.descriptionan CategorieAn, " +
                "p.id ProduitID, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, " +
                "cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2)) Provision, " +
                "0 Comptabilise " +
                "from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
                    if (innerJoin) sql += "left ";
                    sql += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception as r on r.idreception = rec.idreception ";
                    if (innerJoin) sql += "left ";
                    sql += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
                    if (innerJoin) sql += "left ";
                    sql += "join commande as c on c.id = dtlComm.idcommande ";
                    if (cmbSuccursale.SelectedIndex > 0) sql += "and c.idsuccursale = @succ ";
                    sql += " ";
                    if (innerJoin) sql += "left ";
                    sql += "join produit as p on p.id = dtlComm.idproduit ";
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                        sql += "and p.numero between @prodDe and @prodA ";
                    if (innerJoin) sql += "left ";
                    sql += "join categories as cat on cat.idcategories = p.categorieproduit ";
            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                sql += "and cat.code between @deCat and @aCat ";
            sql += "where date(pf.date) between @du and @au " +
                        "and pf.inscrit_gl = 1 ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                sql += "and pf.idfournisseur = @idFourn ";

            // Only the first half is limited to nonzero provisions. The second half returns every
            // transport GL row, including zero amounts.
            sql += "having Provision <> 0 ";

            sql += "union all ";

            // Each transport GL row is joined to every detail line of the invoice and divided by
            // the number of lines. Example: 90.00 across 3 lines gives three rows of 30.00, which
            // sum back to 90.00. When the invoice has no detail lines, MySQL returns NULL for the
            // division by zero, and ifnull falls back to the full amount.
            sql += "select " +
                "pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                "f.idfournisseur FournisseurID, f.nom Fournisseur, " +
                "cat.idcategories CategorieID, cat.descriptionfr CategorieFr, cat.descriptionan CategorieAn, " +
                "p.id ProduitID, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, " +
                "0 Provision, " +
                "ifnull(gl.montant / (select count(dtl2.idfacture_detail) from fournisseur_s_facture_detail as dtl2 " +
                            "where dtl2.idfacture = pf.idfacture), gl.montant) Comptabilise " +
                "from fournisseur_s_facture as pf " +
                    "join payable as pay on pay.idpayable = pf.idpayable " +
                    "join fournisseur_s_facture_gl as gl on gl.idfacture = pf.idfacture and gl.idcompte = pay.idcompte_transport " +
                    "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
                    // The no-detail fallback only takes effect when innerJoin is true. With any
                    // filter set, these joins are inner and such GL rows are removed.
                    if (innerJoin) sql += "left ";
                    sql += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception as r on r.idreception = rec.idreception ";
                    if (innerJoin) sql += "left ";
                    sql += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
                    if (innerJoin) sql += "left ";
                    sql += "join commande as c on c.id = dtlComm.idcommande ";
                    if (cmbSuccursale.SelectedIndex > 0) sql += "and c.idsuccursale = @succ ";
                    sql += " ";
                    if (innerJoin) sql += "left ";
                    sql += "join produit as p on p.id = dtlComm.idproduit ";
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                        sql += "and p.numero between @prodDe and @prodA ";
                    if (innerJoin) sql += "left ";
                    sql += "join categories as cat on cat.idcategories = p.categorieproduit ";
            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                sql += "and cat.code between @deCat and @aCat ";

            // This half wraps both parameters in date(), while the first half compares them
            // directly.
            sql += "where date(pf.date) between date(@du) and date(@au) " +
                        "and pf.inscrit_gl = 1 ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                sql += "and pf.idfournisseur = @idFourn ";

            return sql;
        }

        /// <summary>
        /// Returns freight provision totals for a chart. The grouping is supplied by the caller's
        /// lstGroup through BuildGroupBy.
        /// </summary>
        private string GetQueryProvisionGraph(List<frmStatistiqueVente2.Group> lstGroup)
        {
            // Both the initial value and the branch leave innerJoin false, so every join below is
            // inner. Invoices lacking any link from detail line to category are therefore
            // excluded.
            bool innerJoin = false;
            if (!(cmbSuccursale.SelectedIndex <= 0 && string.IsNullOrWhiteSpace(txtProduitDe.Text) &&
                string.IsNullOrWhiteSpace(txtProduitA.Text) && cmbCategorieA.SelectedIndex <= 0) || cmbCategorieDe.SelectedIndex > 0)
                innerJoin = false;

            // Provision is summed, so rows are folded by whatever clause BuildGroupBy writes into
            // groupX. An empty groupX would make MySQL return a single total row.
            string sql = "select " +
                "pf.date DateFacture, year(pf.date) Annee, month(pf.date) as Mois, week(pf.date) as Semaine, " +
                "f.idfournisseur FournisseurID, f.nom Fournisseur, " +
                "cat.idcategories CategorieID, cat.descriptionfr CategorieFr, cat.descriptionan CategorieAn, " +
                "p.id ProduitID, p.descriptionfr ProduitFr, p.descriptionan ProduitAn, " +
                "sum(cast(rec.quantite * dtlComm.fraistransport as decimal(10, 2))) Provision " +
                "from fournisseur_s_facture as pf " +
                    "join fournisseur_s as f on f.idfournisseur = pf.idfournisseur ";
                    if (innerJoin) sql += "left ";
                    sql += "join fournisseur_s_facture_detail as dtl on dtl.idfacture = pf.idfacture ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception_loc as rec on rec.idreception_loc = dtl.idreception_loc ";
                    if (innerJoin) sql += "left ";
                    sql += "join reception as r on r.idreception = rec.idreception ";
                    if (innerJoin) sql += "left ";
                    sql += "join detail_commande as dtlComm on dtlComm.idlignecommande = r.idligne ";
                    if (innerJoin) sql += "left ";
                    sql += "join commande as c on c.id = dtlComm.idcommande ";
                    if (cmbSuccursale.SelectedIndex > 0) sql += "and c.idsuccursale = @succ ";
                    if (innerJoin) sql += "left ";
                    sql += "join produit as p on p.id = dtlComm.idproduit ";
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text) || !string.IsNullOrWhiteSpace(txtProduitA.Text))
                        sql += "and p.numero between @prodDe and @prodA ";
                    if (innerJoin) sql += "left ";
                    sql += "join categories as cat on cat.idcategories = p.categorieproduit ";
            if (cmbCategorieA.SelectedIndex > 0 || cmbCategorieDe.SelectedIndex > 0)
                sql += "and cat.code between @deCat and @aCat ";

            sql += "where date(pf.date)between @du and @au " +
                    "and pf.inscrit_gl = 1 ";

            if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                sql += "and pf.idfournisseur = @idFourn ";

            string groupX = string.Empty;
            // BuildGroupBy receives groupX by reference and fills it. Its text is appended right
            // after the where filters, so it must start with its own keyword and spacing.
            BuildGroupBy(ref groupX, lstGroup);

            sql += groupX;

            return sql;
        }


    }
}
