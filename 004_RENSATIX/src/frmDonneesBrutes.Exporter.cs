/*
 * Exports raw database tables to an Excel workbook, running off the UI thread. It first copies
 * every filter from the form into locals inside one Invoke. It then walks the modules checked in
 * chkDonneesBrutes; for each one it builds a MySQL query string, appending an optional condition
 * only when its filter is set. That text and the two dates go to BuildQuery, and the result goes
 * to PopulateSheet. Modules whose item is checked in chkJumeler get one combined sheet, and most
 * others get a header sheet followed by a detail sheet. When all modules are done, the workbook is
 * saved to the temp folder and opened, then the progress display is reset and the controls are
 * enabled again.
 */
using ClosedXML.Excel;
using Newtonsoft.Json;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RENSATIX
{
    public partial class frmDonneesBrutes : Qios.DevSuite.Components.Ribbon.QRibbonForm
    {
        /// <summary>
        /// Runs off the UI thread: every read or write of a control goes through Invoke. Builds one
        /// workbook with a sheet per checked module, or two sheets when that module is not paired.
        /// It then saves the workbook to the temp folder and opens it.
        /// </summary>
        private void Exporter()
        {
            // Controls stay disabled for the whole export so filters cannot change mid-run.
            ChangeEnableState(false);
            // The date 0001-01-01 means "no bound". Every query compares du and au against it
            // before adding a date condition, so this default must stay in step with those checks.
            DateTime du = new DateTime(1, 1, 1);
            // Upper bound of the date range. It holds the same year-1 sentinel as du until the
            // form supplies a value. The two bounds are independent: setting only du gives an open
            // range such as "from du onwards", and each query adds only the condition whose bound
            // is set.
            DateTime au = new DateTime(1, 1, 1);
            // Product filter text. None of the filter strings is ever concatenated into the SQL.
            // Each one only decides whether a condition naming a parameter such as @idProd is
            // appended, so the typed text itself never becomes part of the query string.
            string produit = string.Empty;
            // User filter text. When it is not blank, the queries add a condition that compares
            // some user or salesperson column of the module with the @idUser parameter.
            string usager = string.Empty;
            // Client filter text. Depending on the module it switches on a condition on @client,
            // which is compared with a client number column, or on @idClient, which is compared
            // with a client id column.
            string client = string.Empty;
            // Supplier filter text. It is tested with IsNullOrWhiteSpace before any condition on
            // @fourn is appended, so blank text exports every supplier.
            string fourn = string.Empty;
            // Category id taken from the category combo box. It stays 0 when nothing is selected,
            // and the queries add a category condition only when it is above 0.
            int idCat = 0;
            // Sales type id, read only by the transaction and invoice modules. A value of 0 leaves
            // the sales type unfiltered.
            int idVente = 0;
            // Branch id. A value of 0 leaves the branch unfiltered; a value above 0 adds a
            // condition on @idSucc in every module that can reach a branch column.
            int idSucc = 0;
            // Assigned inside the first Invoke and null before it. Control.Invoke waits for its
            // delegate to finish, so every local set in that lambda is filled before the loop
            // below reads it.
            System.Windows.Forms.CheckedListBox.CheckedItemCollection listeCB = null;
            // Receives the chkJumeler control itself rather than a copy: assigning a
            // reference-type variable copies only the reference. The pairing tests below therefore
            // read the live control's check states when each module is reached.
            CheckedListBox chkJumelerCopy = null;
            // Total number of checked modules. It is read on the UI thread and used only as the
            // denominator of the progress label.
            int nbreModule = 0;
            // Controls can only be read on the UI thread, so all filter values are copied into
            // locals here. The queries below use only those locals.
            Invoke(new Action(() =>
            {
                // A start date is taken only when its text box is not blank and its date is not
                // year 1. Otherwise du keeps its sentinel, and every query skips its ">=
                // date(@du)" condition. Only the date part is compared, so any time of day on that
                // year-1 date still counts as empty.
                if (!string.IsNullOrWhiteSpace(dtpDu.txtDate.Text) && dtpDu.Date.Date != new DateTime(1, 1, 1).Date)
                    du = dtpDu.Date;
                // Same two checks for the end date. For example, a blank end box leaves au at year
                // 1, so every query skips its "<= date(@au)" condition and the range has no upper
                // limit.
                if (!string.IsNullOrWhiteSpace(dtpAu.txtDate.Text) && dtpAu.Date.Date != new DateTime(1, 1, 1).Date)
                    au = dtpAu.Date;

                // The maximum is set elsewhere per sheet; only the start and step are fixed here.
                progressBar1.Minimum = 0;
                // Minimum and step are set once per export. The value is reset to 0 before each
                // sheet further down, so one bar tracks one sheet at a time.
                progressBar1.Step = 1;
                // The count is read in the same Invoke as the other filters, so the label total
                // agrees with the items the loop enumerates unless the list changes during the
                // run.
                nbreModule = chkDonneesBrutes.CheckedItems.Count;
                // Trim removes surrounding spaces, so a box holding only spaces becomes an empty
                // string. IsNullOrWhiteSpace then treats it as no filter.
                produit = txtProduit.Text.Trim();
                usager = txtUsager.Text.Trim();
                client = txtClient.Text.Trim();
                fourn = txtFournisseur.Text.Trim();
                // SelectedValue is unboxed with a direct (int) cast, so when it is not null it
                // must hold a boxed int. A null selection leaves idCat at 0, which means no
                // category condition.
                if (cmbCategorie.SelectedValue != null)
                    idCat = (int)cmbCategorie.SelectedValue;
                // Same pattern for the sales type: a null selection keeps idVente at 0, which no
                // query filters on.
                if (cmbTypeVente.SelectedValue != null)
                    idVente = (int)cmbTypeVente.SelectedValue;
                // Same pattern for the branch: a null selection keeps idSucc at 0, which no query
                // filters on.
                if (cmbSuccursale.SelectedValue != null)
                    idSucc = (int)cmbSuccursale.SelectedValue;

                // This is the control's own CheckedItems collection, not a snapshot. It is
                // enumerated below, outside Invoke.
                listeCB = chkDonneesBrutes.CheckedItems;
                // Stored for the GetItemChecked and Items.IndexOf calls that each pairable module
                // makes later, outside this Invoke.
                chkJumelerCopy = chkJumeler;
                // Shown for the duration of the export and hidden again at the end.
                btnArreter.Visible = true;
            }));

            // The workbook collects one or more sheets per module across the whole loop. It is
            // saved only once, after every checked module has been processed.
            using (var wb = new XLWorkbook())
            {
                // 1-based position of the module being exported. It feeds the label and is
                // incremented once at the end of each pass of the loop.
                int moduleEnCours = 1;
                // Modules are exported in the order they appear checked in the list.
                foreach (Donnees donnee in listeCB)
                {
                    // Starts empty so that each case must assign its own query result.
                    StructQuery sq = new StructQuery();
                    // Each case rebuilds this text from its own SELECT before appending filters,
                    // so nothing is carried over from the previous module's query.
                    string query = string.Empty;
                    // The label and bar belong to the UI thread, so their updates for the new
                    // module are marshalled through Invoke.
                    Invoke(new Action(() =>
                    {
                        // Starts the bar again at 0 for the first sheet of this module.
                        progressBar1.Value = 0;
                        // Label shows position and total, e.g. "3/7" plus the module name.
                        lblModuleEnCours.Text = $"{moduleEnCours}/{nbreModule} {donnee.DonneesToString()}";
                        // Refresh repaints the label at once instead of waiting for the UI
                        // thread's next paint cycle.
                        lblModuleEnCours.Refresh();
                    }));
                    // Each case builds the SQL for one module. It passes the text with du and au
                    // to BuildQuery and hands the result to PopulateSheet, once for a single sheet
                    // or twice for a header sheet and a detail sheet. The enum value selects the
                    // case; a value with no case leaves sq as created above.
                    switch (donnee.DonneesEnCours)
                    {
                        #region Client
                        // Client list: one row per client. Its tax group, payment term, sales
                        // type, credit line, country, default salesperson and billed-to client are
                        // looked up through their ids.
                        case Donnees.EnumDonnees.client:
                            // Téléphones gathers every phone of the client into one
                            // comma-separated cell through a correlated subquery, and it is NULL
                            // when the client has none. The customer type shows Individual for
                            // type_client 0 and Company for any other value. The province join is
                            // inner, so a client whose idprovince has no match in province_s is
                            // not exported.
                            query = "select c.numero as 'Numéro/Number', ifnull(c.prenom, '') as 'Prénom/Firstname', ifnull(c.nom, '') as 'Nom/Name', c.adresse as 'Adresse/Address', " +
                                "ifnull(c.courriel, '') as 'Courriel/Email', c.actif as 'Actif/Active', ifnull(c.code_postal, '') as 'Code postal/Zipcode', ifnull(gr.abreviation, '') as 'Groupe de taxes/Tax group', " +
                                "ifnull(moda.numero, '') as 'Modalité de paiement/Payment term', ifnull(c.ville, '') as 'Ville/City', ifnull(p.nom_an, '') as 'Province', ifnull(concat(ty.descriptionfr, '/', ty.descriptionan),'') as 'Type de vente/Sales type', " +
                                "concat(cr.descriptionfr, '/', cr.descriptionAn) as 'Limite de crédit/Creditline', ifnull(c.limite_credit, 0) as 'Limite/Limit', ifnull(c.cle_tri, '') as 'Clé de tri/Sort key', " +
                                "ifnull(pays.nom_an, '') as 'Pays/Country', ifnull(c.site_web, '') as 'Site web/Website', ifnull(u.novendeur, '') as 'Vendeur par défaut/Default salesperson', " +
                                "ifnull(if (c2.type_client = 0, concat(ifnull(c2.prenom, ''), ' ', ifnull(c2.nom, '')), ifnull(c2.nom, '')), '') as 'Facturé à/Invoiced to', " +
                                "if (c.type_client = 0, 'Particulier/Individual', 'Compagnie/Company') as 'Type de client/Customer type', " +
                                "if (c.compte_charge = 0, 'Non/No', 'Oui/Yes') as 'Compte ouvert/Open account', " +
                                "(select group_concat(t.numero separator ', ') from client_s_telephone as t where t.idclient = c.idclient) as 'Téléphones/Phones'," +
                                "c.date_creation as 'Date de création/Creation date' " +

                                " from client_s as c " +
                                "left join taxe_s_groupe as gr on gr.idtaxe_groupe = c.idtaxe_groupe " +
                                "left join terme_paiement as moda on moda.idterme_paiement = c.idterme_paiement " +
                                "join province_s as p on p.idprovince = c.idprovince " +
                                "left join pays_s as pays on pays.idpays = c.idpays " +
                                "left join typeentite as ty on ty.id = c.type_vente " +
                                "left join credit as cr on cr.idcredit = c.idcredit ";
                            // With a salesperson number, the inner join keeps only that
                            // salesperson's clients. Without one, the left join keeps clients that
                            // have no salesperson.
                            if (!string.IsNullOrWhiteSpace(noVendeur))
                                query += "join usager as u on u.id = c.idvendeur and u.novendeur = @noVendeur ";
                            else
                                query += "left join usager as u on u.id = c.idvendeur ";
                            // Self-join on client_s: c2 is the client invoiced instead of c. As a
                            // left join it keeps clients with no idfacturer_a, whose "Facturé à"
                            // cell then becomes empty through ifnull. An individual (type 0) shows
                            // first and last name; any other type shows only the name.
                            query += "left join client_s as c2 on c2.idclient = c.idfacturer_a ";
                            // WHERE 1 = 1 is only added when a filter follows, so each filter can
                            // start with "and".
                            if (!string.IsNullOrWhiteSpace(client) || !string.IsNullOrWhiteSpace(noVendeur) || du.Date != new DateTime(1, 1, 1).Date || au.Date != new DateTime(1, 1, 1).Date)
                                query += "where 1 = 1 ";
                            // Here the client filter compares the client number, not an internal
                            // id, with @client. For example, a client box holding a number gives
                            // "where 1 = 1 and c.numero = @client".
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "and c.numero = @client ";
                            // date() drops the time on both sides, so the bounds are inclusive by
                            // whole day. A client created late on the end date still satisfies the
                            // upper bound below.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(c.date_creation) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(c.date_creation) <= date(@au) ";
                            // The dates are passed so the query's @du and @au parameters can be
                            // bound.
                            sq = BuildQuery(query, du, au);
                            // The sheet takes the module's display name.
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Commande
                        // Purchase orders, exported from commande and detail_commande.
                        case Donnees.EnumDonnees.commande:
                            // A module is paired when the item at the same position in chkJumeler
                            // is checked. Paired means header and detail columns on one sheet;
                            // otherwise a header sheet and a detail sheet. The Donnees instance
                            // must also be an item of chkJumeler, or IndexOf returns -1 and
                            // GetItemChecked throws.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // The paired query starts from detail_commande, so an order with
                                // no line does not appear. Stock shows its number only when it is
                                // above 1: stock 1 gives an empty cell, stock 3 gives 3. Order
                                // status maps est_backorder 0 to On order, 1 to Backorder and any
                                // other value to Will advise.
                                query = "select c.nocommande as 'No de commande/Purchase order #', c.date as 'Date', c.fournisseur as 'Fournisseur/Supplier', " +
                                    "s.nom as 'Succursale/Branch', c.ReferenceFournisseur as 'Référence du fournisseur/Supplier reference', " +
                                    "c.nomprepose as 'Nom du préposé/Name of agent', c.fraisfixe as 'Frais de transport/Freight charges', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxes/Tax group', c.commentaire as 'Commentaire/Comment', c.referencerensatix as 'Bon de vente/Purchase agreement', " +
                                    "ifnull(u.nomusager, '') as 'Usager/User', c.confirme as 'Commande confirmée/Purchase order confirmed', " +
                                    "ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', dtl.qtecommande as 'Qté commandée/Ordered qty', dtl.qterecu as 'Qté reçue/Received qty', " +
                                    "dtl.cout as 'Coût/Cost', dtl.etiquette as 'Étiquette/Label', dtl.fraistransport as 'Provision de transport/Provision of transport', " +
                                    "dtl.datereception as 'Date de réception/Reception date', " +
                                    "dtl.DateLivraisonPrevue as 'Réception prévue/Expected reception', ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', ifnull(dtlTransac.ligne, '') as 'Ligne de détail/Retail line', " +
                                    "dtl.receptionfinale as 'Réception finale/Final reception', dtl.acommander as 'À commander/To order', " +
                                    "if (dtl.est_backorder = 0, 'En commande/On order', if (dtl.est_backorder = 1, 'Backorder', 'Avisera/Will advise')) as 'État de la commande/Order status', " +
                                    "dtl.prix_detail as 'Prix de détail/Retail price', ifnull(concat(md.francais, '/', md.anglais), '') as 'Mode de livraison/Delivery mode' " +

                                    "from detail_commande as dtl " +
                                    "join commande as c on c.id = dtl.idcommande ";

                                // Conditions added right after a join become part of that join's
                                // ON clause. On an inner join they drop rows just as WHERE would,
                                // but they must be appended before the next join is added.
                                if (idSucc > 0)
                                    query += "and c.idsuccursale = @idSucc ";
                                // The user filter compares the order's usager column with @idUser.
                                // The text box content only decides whether this condition exists.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and c.usager = @idUser ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and c.fournisseur = @fourn ";
                                // Both bounds apply to the order date c.date and are inclusive by
                                // whole day. The conditions sit in the inner join's ON clause, so
                                // lines of orders outside the range are dropped.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) <= date(@au) ";

                                // Tax group and user are left joins, so orders without them keep
                                // their lines with empty cells. Branch and product are inner joins
                                // and drop lines whose branch or product has no matching row.
                                query += "left join taxe_s_groupe as gr on gr.idtaxe_groupe = c.nogroupetaxes " +
                                "left join usager as u on u.id = c.usager " +
                                "join succursale as s on s.numero = c.idsuccursale " +
                                "join produit as p on p.id = dtl.idproduit ";

                                // The category condition lands in the ON clause of the product
                                // join just appended. It therefore has to come after that join and
                                // before the stock join below.
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";

                                // Stock is an inner join, so lines without a stock row are not
                                // exported. The transaction-detail left join supplies the retail
                                // line number, which stays empty for lines not tied to a sale.
                                query += "join stock as stck on stck.id = dtl.idstock " +
                                "left join unite_vente as um on um.id = dtl.idumesure " +
                                "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.sequence_bv " +
                                "left join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                "left join mode_livraison as md on md.idmode_livraison = dtl.mode_livraison ";
                                // The product filter closes the statement with WHERE and a
                                // semicolon, so nothing may be appended after it.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "where dtl.idproduit = @idProd;";

                                // With every filter empty, the text has no WHERE and no trailing
                                // semicolon, and it selects every order line in the database.
                                sq = BuildQuery(query, du, au);
                                // Paired output goes on a single sheet named after the module.
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // The header query starts from commande, so orders without lines
                                // still appear unless a product or category filter adds the detail
                                // join. Branch is an inner join, so an order whose branch row is
                                // missing is left out.
                                query = "select c.nocommande as 'No de commande/Purchase order #', c.date as 'Date', c.fournisseur as 'Fournisseur/Supplier', " +
                                    "s.nom as 'Succursale/Branch', c.ReferenceFournisseur as 'Référence du fournisseur/Supplier reference', " +
                                    "c.nomprepose as 'Nom du préposé/Name of agent', c.fraisfixe as 'Frais de transport/Freight charges', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxes/Tax group', c.commentaire as 'Commentaire/Comment', c.referencerensatix as 'Bon de vente/Purchase agreement', " +
                                    "ifnull(u.nomusager, '') as 'Usager/User', c.confirme as 'Commande confirmée/Purchase order confirmed' " +
                                    "from commande as c " +
                                    "join succursale as s on s.numero = c.idsuccursale " +
                                    "left join taxe_s_groupe as gr on gr.idtaxe_groupe = c.nogroupetaxes " +
                                    "left join usager as u on u.id = c.usager ";
                                // The detail join exists only to filter headers by product or
                                // category. It is left out otherwise so orders with no lines still
                                // appear.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                    query += "join detail_commande as dtl on dtl.idcommande = c.id ";
                                // Appended only when the detail join above exists, because produit
                                // is one of the tests that added it. The condition becomes part of
                                // that join and keeps only lines of the chosen product.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtl.idproduit = @idProd ";
                                // This join references dtl, which exists here because idCat > 0 is
                                // also one of the tests that added the detail join above.
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat ";
                                // Unlike the paired branch, these header filters go in WHERE after
                                // all joins, since the join order here puts commande first.
                                query += "where 1 = 1 ";
                                // Branch filter on the order's own branch, placed in WHERE after
                                // every join.
                                if (idSucc > 0)
                                    query += "and c.idsuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and c.usager = @idUser ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and c.fournisseur = @fourn ";
                                // Order-date bounds, inclusive by whole day, like every other date
                                // filter in this method.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) <= date(@au) ";
                                // The terminating semicolon must be the last text appended to this
                                // statement.
                                query += ";";
                                sq = BuildQuery(query, du, au);
                                // The header sheet takes the module's display name; the detail
                                // sheet built below takes a fixed name in the interface language.
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: one row per order line. The order number column is
                                // the key back to the header sheet.
                                query = "select c.nocommande as 'No de commande/Purchase order #', s.nom as 'Succursale/Branch', ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', dtl.qtecommande as 'Qté commandée/Ordered qty', " +
                                    "dtl.qterecu as 'Qté reçue/Received qty', dtl.cout as 'Coût/Cost', dtl.etiquette as 'Étiquette/Label', dtl.fraistransport as 'Provision de transport/Provision of transport', " +
                                    "dtl.datereception as 'Date de réception/Reception date', " +
                                    "dtl.DateLivraisonPrevue as 'Réception prévue/Expected reception', ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', ifnull(t.reference, '') as 'Bon de vente/Purchase agreement', " +
                                    "ifnull(dtlTransac.ligne, '') as 'Ligne de détail/Retail line', dtl.receptionfinale as 'Réception finale/Final reception', " +
                                    "dtl.acommander as 'À commander/To order', if (dtl.est_backorder = 0, 'En commande/On order', if (dtl.est_backorder = 1, 'Backorder', 'Avisera/Will advise')) as 'État de la commande/Order status', " +
                                    "dtl.prix_detail as 'Prix de détail/Retail price', ifnull(concat(md.francais, '/', md.anglais), '') as 'Mode de livraison/Delivery mode' " +
                                    "from detail_commande as dtl " +
                                    "join commande as c on c.id = dtl.idcommande ";

                                // The detail query repeats the order-level filters, this time in
                                // the ON clause of the inner join to commande. Detail lines
                                // therefore belong to orders selected by the same branch, user,
                                // supplier and date filters as the header sheet.
                                if (idSucc > 0)
                                    query += "and c.idsuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and c.usager = @idUser ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and c.fournisseur = @fourn ";
                                // Order-date bounds again, so the detail sheet covers the same
                                // range of orders as the header sheet.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.date) <= date(@au) ";

                                // The branch here comes from the line's own branch, not the
                                // order's.
                                query += "join succursale as s on s.numero = dtl.idsuccursale " +
                                "join produit as p on p.id = dtl.idproduit ";
                                // The category condition goes in the product join's ON clause, so
                                // it must be appended before the stock join that follows.
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // Stock, unit, transaction detail, transaction and delivery mode
                                // supply the stock number, unit code, purchase agreement
                                // reference, retail line and delivery mode. All of them except
                                // stock are left joins.
                                query += "join stock as stck on stck.id = dtl.idstock " +
                                "left join unite_vente as um on um.id = dtl.idumesure " +
                                "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.sequence_bv " +
                                "left join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                "left join mode_livraison as md on md.idmode_livraison = dtl.mode_livraison ";
                                // The product filter closes the statement as a WHERE on the line's
                                // product id, after every join.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "where dtl.idproduit = @idProd;";
                                // Resets the bar between the header sheet and the detail sheet of
                                // the same module.
                                Invoke(new Action(() =>
                                {
                                    // The bar starts from 0 again for the second sheet of this
                                    // module.
                                    progressBar1.Value = 0;
                                }));

                                // Built only after all conditional text has been appended, since
                                // BuildQuery receives the finished string.
                                sq = BuildQuery(query, du, au);
                                // Only the sheet name follows the interface language; column
                                // headings stay bilingual.
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Order detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de commande");
                            }
                            break;
                        #endregion
                        #region Transaction
                        // Sales transactions, from transactions and transactions_detail.
                        // Transaction type 0 is None, 1 Quotation, 2 Purchase agreement, 3 or 4
                        // Invoice, 5 Canceled invoice, and any other value gives an empty cell.
                        case Donnees.EnumDonnees.transaction:
                            // Paired output has one row per transaction line, with every header
                            // column repeated on it.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Two statements run in one command. The session variable holds
                                // the tax group abbreviation from parameter row 1, used when a
                                // transaction has no tax group of its own.
                                query =
                                    "set @defaultGr = (select gr.abreviation from parametre as p join groupetaxes as gr on gr.idgroupetaxes = p.nogroupetaxedefaut where p.numero = 1); " +
                                    "select t.reference as 'Référence/Reference', st.nom as 'Succursale transaction/Transaction Branch', concat(u.prenom, ' ', u.nom) as 'Vendeur/Salesperson', " +
                                    "ifnull(concat(tv.descriptionfr, '/', tv.descriptionan),'') as 'Type de vente/Sales type', " +
                                    "if (t.type_transaction = 0, 'Aucun/None', if (t.type_transaction = 1, 'Soumission/Quotation', if (t.type_transaction = 2, 'Bon de vente/Purchase agreement', " +
                                    "if (t.type_transaction = 3 or t.type_transaction = 4, 'Facture/Invoice', if (t.type_transaction = 5, 'Facture annulée/Canceled invoice', ''))))) as 'Type de transaction/Type of transaction', " +
                                    "if (c.type_client = 1, c.nom, concat(c.prenom, ' ', c.nom)) as 'Client/Customer', ifnull(t.commande_client, '') as 'Commande client/Customer order', " +
                                    "t.date_transaction as 'Date de transaction/Transaction date', ifnull(t.expedie_a1, '') as 'Expédié à/Shipped to', ifnull(t.expedie_a2, '') as 'Expédié à 2/Shipped to 2', " +
                                    "ifnull(t.expedie_a3, '') as 'Expédié à 3/Shipped to 3', ifnull(t.expedie_a4, '') as 'Expédié à 4/Shipped to 4', ifnull(t.expedie_par, '') as 'Expédié par/Shipped by', " +
                                    "ifnull(t.date_requise, '') as 'Date requise/Required date', " +
                                    "ifnull(gr.abreviation, @defaultGr), " +
                                    "dtl.ligne as 'Ligne/Line', ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', ifnull(dtl.description, '') as 'Description', " +
                                    "ifnull(fourn.nom, '') as 'Fournisseur/Supplier', " +
                                    "ifnull(dtl.qte_vendue, 0) as 'Qté commandée/Ordered qty', ifnull(dtl.qte_expedie, 0) as 'Qté expédiée/Shipped qty', ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) as 'Qté réservée/Reserved qty', " +
                                    "ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', ifnull(dtl.cout, 0) as 'Coût/Cost', ifnull(dtl.prix, 0) as 'Prix/Price', ifnull(dtl.escompte, 0) as 'Escompte/Discount', " +
                                    "ifnull(dtl.piece, '') as 'Pièce/Room', ifnull(dtl.note, '') as 'Note', " +
                                    "ifnull(dtl.provision_transport, 0) as 'Provision de transport/Provision of transport', " +
                                    "ifnull(groupe.nom, '') " +

                                    "from transactions_detail as dtl " +
                                    "join transactions as t on t.idtransactions = dtl.idtransaction ";

                                // Transaction-level filters sit in the ON clause of the inner join
                                // from line to transaction, so lines of transactions that fail
                                // them drop out.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                // Sales type filter on the transaction, bound through @vente.
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                // Salesperson filter compares the transaction's seller id with
                                // @idUser.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                // Bounds on the transaction date, inclusive by whole day.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) <= date(@au) ";
                                // Here the client filter compares an id with @idClient. The client
                                // module instead compares the client number with @client.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Branch and salesperson are inner joins. Sales type, client, tax
                                // group and supplier are left joins, so a transaction without a
                                // client still exports with an empty client cell.
                                query += "join succursale as st on st.numero = t.idsuccursale " +
                                "join usager as u on u.id = t.idusager_vendeur " +
                                "left join typeentite as tv on tv.id = t.idtype_vente " +
                                "left join client_s as c on c.idclient = t.idclient " +
                                "left join groupetaxes as gr on gr.idgroupetaxes = t.idtaxe_groupe " +
                                "left join fournisseur as fourn on fourn.idfournisseur = dtl.idfournisseur ";
                                // With no category, left joins keep detail lines that have no
                                // product or stock row. A category turns them into inner joins,
                                // which drop those lines.
                                if (idCat == 0)
                                    query += "left join produit as p on p.id = dtl.idproduit " +
                                    "left join stock as stck on stck.id = dtl.idstock ";
                                else if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat " +
                                    "join stock as stck on stck.id = dtl.idstock ";

                                // Unit and transaction group are left joins. The group column at
                                // the end of the select has no alias, so its heading is whatever
                                // name the server gives that expression; the tax fallback column
                                // is in the same situation.
                                query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "left join transactions_groupe as groupe on groupe.idgroupe_transaction = dtl.idgroupe ";
                                // The product filter closes the statement. With no product, the
                                // text simply ends after the last join, with no semicolon.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "where dtl.idproduit = @idProd;";

                                // The set statement runs first within the same command, so
                                // @defaultGr already holds its value when the select reads it. If
                                // parametre has no row numbered 1, the variable is NULL and the
                                // tax cell stays NULL for transactions with no tax group.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // The header query joins detail rows only to filter by product or
                                // category. The GROUP BY on the transaction id at the end
                                // collapses the duplicates those joins produce.
                                query = "set @defaultGr = (select gr.abreviation from parametre as p join groupetaxes as gr on gr.idgroupetaxes = p.nogroupetaxedefaut where p.numero = 1); " +
                                    "select t.reference as 'Référence/Reference', s.nom as 'Succursale/Branch', concat(u.prenom, ' ', u.nom) as 'Vendeur/Salesperson', " +
                                    "ifnull(concat(ty.descriptionfr, '/', ty.descriptionan),'') as 'Type de vente/Sales type', " +
                                    "if (t.type_transaction = 0, 'Aucun/None', if (t.type_transaction = 1, 'Soumission/Quotation', if (t.type_transaction = 2, 'Bon de vente/Purchase agreement', " +
                                    "if (t.type_transaction = 3 or t.type_transaction = 4, 'Facture/Invoice', if (t.type_transaction = 5, 'Facture annulée/Canceled invoice', ''))))) as 'Type de transaction/Type of transaction', " +
                                    "if (c.type_client = 1, c.nom, concat(c.prenom, ' ', c.nom)) as 'Client/Customer', ifnull(t.commande_client, '') as 'Commande client/Customer order', " +
                                    "t.date_transaction as 'Date de transaction/Transaction date', ifnull(t.expedie_a1, '') as 'Expédié à/Shipped to', ifnull(t.expedie_a2, '') as 'Expédié à 2/Shipped to 2', " +
                                    "ifnull(t.expedie_a3, '') as 'Expédié à 3/Shipped to 3', ifnull(t.expedie_a4, '') as 'Expédié à 4/Shipped to 4', ifnull(t.expedie_par, '') as 'Expédié par/Shipped by', " +
                                    "ifnull(t.date_requise, '') as 'Date requise/Required date', " +
                                    "ifnull(gr.abreviation, @defaultGr) as 'Taxe/Tax' " +
                                    "from transactions as t " +
                                    "join succursale as s on s.numero = t.idsuccursale " +
                                    "join usager as u on u.id = t.idusager_vendeur " +
                                    "left join typeentite as ty on ty.id = t.idtype_vente " +
                                    "left join client_s as c on c.idclient = t.idclient " +
                                    "left join groupetaxes as gr on gr.idgroupetaxes = t.idtaxe_groupe ";
                                // Same pattern as orders: the detail join is added only when a
                                // product or category filter needs it.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                    query += "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions ";
                                // Narrows the detail join to lines of the chosen product, which
                                // keeps only transactions that contain that product.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtl.idproduit = @idProd ";
                                // Category filter through the product of each matched line. It
                                // depends on the detail join, which idCat > 0 also adds.
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat ";
                                // Every filter below uses transaction columns and is placed after
                                // all joins.
                                query += "where 1 = 1 ";
                                // Branch filter on the transaction's own branch.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                // Sales type filter, bound through @vente.
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                // Salesperson filter on the transaction's seller.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                // Transaction date bounds, inclusive by whole day.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) <= date(@au) ";
                                // Client filter by client id, through @idClient.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // One row per transaction, even when several detail lines matched
                                // the filter.
                                query += "group by t.idtransactions;";
                                // The header text also begins with the set statement, so its
                                // Taxe/Tax column falls back on the default tax group as well.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet keyed by transaction reference and line number.
                                query = "select t.reference as 'Référence/Reference', dtl.ligne as 'Ligne/Line', ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', ifnull(dtl.description, '') as 'Description', " +
                                    "ifnull(fourn.nom, '') as 'Fournisseur/Supplier', ifnull(dtl.qte_vendue, 0) as 'Qté commandée/Ordered qty', ifnull(dtl.qte_expedie, 0) as 'Qté expédiée/Shipped qty', " +
                                    "ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) as 'Qté réservée/Reserved qty', ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', " +
                                    "ifnull(dtl.cout, 0) as 'Coût/Cost', ifnull(dtl.prix, 0) as 'Prix/Price', ifnull(dtl.escompte, 0) as 'Escompte/Discount', " +
                                    "ifnull(dtl.piece, '') as 'Pièce/Room', ifnull(dtl.note, '') as 'Note', " +
                                    "ifnull(dtl.provision_transport, 0) as 'Provision de transport/Provision of transport', " +
                                    "ifnull(groupe.nom, '') " +
                                    "from transactions_detail as dtl " +
                                    "join transactions as t on t.idtransactions = dtl.idtransaction ";

                                // The detail sheet repeats the transaction-level filters in the
                                // join's ON clause, so its lines come from transactions selected
                                // by the same branch, sales type, user, date and client filters.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date_transaction) <= date(@au) ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Same left-or-inner choice as the paired query: with no category,
                                // lines without a product or stock row stay in the sheet with
                                // empty cells.
                                if (idCat == 0)
                                    query += "left join produit as p on p.id = dtl.idproduit " +
                                    "left join stock as stck on stck.id = dtl.idstock ";
                                else if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat " +
                                    "join stock as stck on stck.id = dtl.idstock ";

                                // Supplier is joined last here; its name fills the
                                // Fournisseur/Supplier column and is empty when the line has no
                                // supplier.
                                query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "left join transactions_groupe as groupe on groupe.idgroupe_transaction = dtl.idgroupe " +
                                "left join fournisseur as fourn on fourn.idfournisseur = dtl.idfournisseur ";
                                // The product filter ends the statement.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "where dtl.idproduit = @idProd;";
                                // Resets the bar between the header and detail sheets of
                                // transactions.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                // Built from the finished detail text; the sheet name below
                                // depends only on the interface language.
                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Transaction detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de transaction");
                            }
                            break;
                        #endregion
                        #region Paiement
                        // Customer payments. The detail join is inner, so a payment with no detail
                        // row does not appear. Transaction and invoice are left joins, so a detail
                        // row pointing to only one of them shows an empty cell for the other.
                        case Donnees.EnumDonnees.paiement:
                            // The join on payment detail yields one row per invoice or transaction
                            // the payment was applied to, so one payment can span several rows.
                            query = "select ifnull(t.reference, '') as 'Référence/Reference', ifnull(f.numero, '') as 'Facture/Invoice', p.date as 'Date', " +
                                "mp.nom as 'Mode de paiement/Payment method', p.montant as 'Montant/Amount', ifnull(p.escompte, 0) as 'Escompte/Discount', " +
                                "ifnull(concat(u.prenom, ' ', u.nom), '') as 'Usager/User', if (p.inscrit_au_gl = 1, 'Oui/Yes', 'Non/No') as 'Transféré/Transfered', " +
                                "if (ifnull(p.annule, 0) = 1, 'Oui/Yes', 'Non/No') as 'Annulé/Canceled', s.nom as 'Succursale/Branch' " +
                                "from transactions_paiement as p " +
                                "join mode_paiement_s as mp on mp.idmode_paiement = p.idmode_paiement " +
                                "left join usager as u on u.id = p.idusager " +
                                "join succursale as s on s.numero = p.idsuccursale " +
                                "join transactions_paiement_detail as dtl on dtl.idpaiement = p.idpaiement " +
                                "left join transactions as t on t.idtransactions = dtl.idtransaction " +
                                "left join transactions_facture as f on f.idtransactions_facture = dtl.idfacture " +
                                "where 1 = 1 ";

                            // Client filter on the payment's own client id, through @idClient.
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "and p.idclient = @idClient ";
                            // Branch where the payment was recorded.
                            if (idSucc > 0)
                                query += "and p.idsuccursale = @idSucc ";
                            // User who recorded the payment.
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "and p.idusager = @idUser ";
                            // Payment date bounds, inclusive by whole day.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(p.date) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(p.date) <= date(@au) ";
                            // Every filter here uses columns of the payment itself, so all of them
                            // can sit in WHERE.
                            query += ";";

                            // Built and written as a single sheet; this module has no paired
                            // variant.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Facture
                        // Customer invoices from transactions_facture, with their lines taken from
                        // transactions_detail.
                        case Donnees.EnumDonnees.facture:
                            // Paired output has one row per invoice line, with the invoice columns
                            // repeated on each.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Invoice type maps 0 to Global, 1 to Progressive, 2 to Flat rate,
                                // 3 to Cash sales and any other value to an empty text. In the
                                // customer column each name part is wrapped in ifnull because
                                // concat returns NULL when any argument is NULL. A company (type
                                // 1) shows only its name.
                                query = "select f.numero as 'Facture/Invoice', f.date as 'Date', t.reference as 'Référence/Reference', " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) as 'Client/Customer', concat(u.prenom, ' ', u.nom) as 'Vendeur /Salesperson', " +
                                    "ifnull(f.sous_total, 0) as 'Sous-total/Subtotal', ifnull(f.taxe1, 0) as 'Taxe1/Tax1', ifnull(f.taxe2, 0) as 'Taxe2/Tax2', " +
                                    "ifnull(f.libelle_taxe1, '') as 'Libellé taxe 1/Tax 1 label', ifnull(f.libelle_taxe2, '') as 'Libellé taxe 2/Tax 2 label', ifnull(f.numero_acomba, '') as 'Facture AcombaX/AcombaX invoice', " +
                                    "ifnull(f.note, '') as 'Note', if (f.type = 0, 'Facture globale/Global invoice', if (f.type = 1, 'Facture progressive/Progressive invoice', if (f.type = 2, 'Facture forfaitaire/Flat rate bill', if (f.type = 3, 'Facture directe/Cash sales', '')))) as 'Type de facture/Invoice type', " +
                                    "if (ifnull(f.renverse, 0) = 1, 'Oui/Yes', 'Non/No') as 'Facture renversée/Reversed invoice', ifnull(f.retenue_contractuelle, 0) as 'Retenue contractuelle/Contractual holdback', " +
                                    "dtl.ligne as 'Ligne/Line', ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', ifnull(dtl.description, '') as 'Description', ifnull(fourn.nom, '') as 'Fournisseur/Supplier', ifnull(dtl.qte_vendue, 0) as 'Qté commandée/Ordered qty', " +
                                    "ifnull(dtl.qte_expedie, 0) as 'Qté expédiée/Shipped qty', ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', " +
                                    "ifnull(dtl.cout, 0) as 'Coût/Cost', ifnull(dtl.prix, 0) as 'Prix/Price', ifnull(dtl.escompte, 0) as 'Escompte/Discount', " +
                                    "ifnull(dtl.piece, '') as 'Pièce/Room', ifnull(dtl.note, '') as 'Note détail/Note', s.nom as 'Succursale/Branch', ifnull(dtl.provision_transport, 0) as 'Provision de transport/Provision of transport' " +

                                    "from transactions_facture as f " +
                                    "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture ";
                                // The product condition sits in the detail join's ON clause, so
                                // only matching lines, and their invoices, remain.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtl.idproduit = @idProd ";
                                // The transaction is reached from the invoice itself. Its filters
                                // follow in this inner join's ON clause, so invoices of
                                // non-matching transactions drop out.
                                query += "join transactions as t on t.idtransactions = f.idtransaction ";

                                // Branch of the transaction the invoice belongs to.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                // Client id of that transaction, through @idClient.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Seller of the transaction, through @idUser.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                // Sales type of the transaction, through @vente.
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                // With no category, left joins keep invoice lines without a
                                // product or stock row. A category switches both to inner joins
                                // carrying the category condition.
                                if (idCat == 0)
                                    query += "left join produit as p on p.id = dtl.idproduit " +
                                    "left join stock as stck on stck.id = dtl.idstock ";
                                else if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat " +
                                    "join stock as stck on stck.id = dtl.idstock ";

                                // Branch, client and salesperson are inner joins, so an invoice
                                // whose transaction lacks any of them is not exported. Unit and
                                // supplier are left joins.
                                query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "join succursale as s on s.numero = t.idsuccursale " +
                                "join client_s as c on c.idclient = t.idclient " +
                                "left join fournisseur as fourn on fourn.idfournisseur = dtl.idfournisseur " +
                                "join usager as u on u.id = t.idusager_vendeur " +
                                "where 1 = 1 ";
                                // Date filters go in WHERE after all joins because the invoice
                                // table is the first table here.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                // Upper bound on the invoice date, after the lower bound and the
                                // WHERE 1 = 1 opener.
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // Closing semicolon, appended after the last optional filter.
                                query += ";";
                                // Built once; the paired invoice module produces a single sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Unpaired header: one row per invoice, with totals, taxes and
                                // type but no line columns.
                                query = "select f.numero as 'Facture/Invoice', f.date as 'Date', t.reference as 'Référence/Reference', " +
                                    "if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom, ''), ' ', ifnull(c.nom, ''))) as 'Client/Customer', concat(u.prenom, ' ', u.nom) as 'Vendeur /Salesperson', " +
                                    "ifnull(f.sous_total, 0) as 'Sous-total/Subtotal', ifnull(f.taxe1, 0) as 'Taxe1/Tax1', ifnull(f.taxe2, 0) as 'Taxe2/Tax2', " +
                                    "ifnull(f.libelle_taxe1, '') as 'Libellé taxe 1/Tax 1 label', ifnull(f.libelle_taxe2, '') as 'Libellé taxe 2/Tax 2 label', f.numero_acomba as 'Facture AcombaX/AcombaX invoice', " +
                                    "ifnull(f.note, '') as 'Note', if (f.type = 0, 'Facture globale/Global invoice', if (f.type = 1, 'Facture progressive/Progressive invoice', if (f.type = 2, 'Facture forfaitaire/Flat rate bill', if (f.type = 3, 'Facture directe/Cash sales', '')))) as 'Type de facture/Invoice type', " +
                                    "if (ifnull(f.renverse, 0) = 1, 'Oui/Yes', 'Non/No') as 'Facture renversée/Reversed invoice', ifnull(f.retenue_contractuelle, 0) as 'Retenue contractuelle/Contractual holdback' " +

                                    "from transactions_facture as f ";
                                // The detail join is added only for product or category filters.
                                // GROUP BY on the invoice id then returns one row per invoice.
                                if (idCat > 0 || !string.IsNullOrWhiteSpace(produit))
                                    query += "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture ";
                                // Narrows the detail join to lines of the chosen product.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtl.idproduit = @idProd ";
                                // Category filter through the product of each matched line.
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat ";
                                // The transaction join is inner, so invoices without a transaction
                                // are not exported.
                                query += "join transactions as t on t.idtransactions = f.idtransaction ";
                                // Transaction-level filters placed in this join's ON clause.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                // Client and salesperson are inner joins. The header query has no
                                // branch join, so the condition on t.idsuccursale above is its
                                // only branch filter.
                                query += "join client_s as c on c.idclient = t.idclient " +
                                "join usager as u on u.id = t.idusager_vendeur " +
                                "where 1 = 1 ";
                                // Invoice date bounds, inclusive by whole day.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                // Upper bound on the invoice date, applied before grouping.
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // The grouping key is the invoice id, not its number.
                                query += "group by f.idtransactions_facture;";
                                // Built and written as the header sheet for invoices.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet keyed by invoice number and transaction reference.
                                query = "select f.numero as 'Facture/Invoice', t.reference as 'Référence/Reference', dtl.ligne as 'Ligne/Line', ifnull(p.numero, '') as 'Produit/Product', ifnull(if (stck.numero > 1, stck.numero, ''), '') as 'Stock', " +
                                    "ifnull(dtl.description, '') as 'Description', ifnull(fourn.nom, '') as 'Fournisseur/Supplier', ifnull(dtl.qte_vendue, 0) as 'Qté commandée/Ordered qty', " +
                                    "ifnull(dtl.qte_expedie, 0) as 'Qté expédiée/Shipped qty', ifnull((select sum(p.quantite) from transactions_priorite as p where p.idtransactions_detail = dtl.idtransactions_detail), 0) as 'Qté réservée/Reserved qty', ifnull(um.codefr, '') as 'Unité de mesure/Unit of measure', " +
                                    "ifnull(dtl.cout, 0) as 'Coût/Cost', ifnull(dtl.prix, 0) as 'Prix/Price', ifnull(dtl.escompte, 0) as 'Escompte/Discount', " +
                                    "ifnull(dtl.piece, '') as 'Pièce/Room', ifnull(dtl.note, '') as 'Note', " +
                                    "ifnull(dtl.provision_transport, 0) as 'Provision de transport/Provision of transport', " +
                                    "ifnull(groupe.nom, '') " +
                                    "from transactions_facture as f " +
                                    "join transactions_detail as dtl on dtl.idfacture = f.idtransactions_facture ";
                                // Detail sheet: the product filter is placed on the invoice-line
                                // join.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtl.idproduit = @idProd ";
                                // The transaction is reached from the detail line here, whereas
                                // the paired query reaches it from the invoice.
                                query += "join transactions as t on t.idtransactions = dtl.idtransaction ";
                                // Same transaction-level filters as the header sheet, in this
                                // join's ON clause.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                if (idVente > 0)
                                    query += "and t.idtype_vente = @vente ";
                                // Left or inner product and stock joins depending on the category
                                // filter, as in the paired query.
                                if (idCat == 0)
                                    query += "left join produit as p on p.id = dtl.idproduit " +
                                "left join stock as stck on stck.id = dtl.idstock ";
                                else if (idCat > 0)
                                    query += "join produit as p on p.id = dtl.idproduit and p.categorieproduit = @idCat " +
                                    "join stock as stck on stck.id = dtl.idstock ";

                                // Unit, transaction group and supplier are left joins, so their
                                // cells are empty when the line has none.
                                query += "left join unite_vente as um on um.id = dtl.idunite_mesure " +
                                "left join transactions_groupe as groupe on groupe.idgroupe_transaction = dtl.idgroupe " +
                                "left join fournisseur as fourn on fourn.idfournisseur = dtl.idfournisseur " +
                                "where 1 = 1 ";
                                // Invoice date bounds, so the detail sheet covers the same invoice
                                // dates as the header sheet.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // Closes the detail statement after the last optional condition.
                                query += ";";
                                // Resets the bar before the invoice detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                // Built from the finished text; the sheet name below follows the
                                // interface language.
                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Invoice detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de facture");
                            }
                            break;
                        #endregion
                        #region Produit
                        // Product catalog: one row per product on the first sheet, then a second
                        // sheet listing stock rows.
                        case Donnees.EnumDonnees.produit:
                            // Missing unit or category shows as BUG rather than an empty cell.
                            query = "select p.numero as 'Produit/Product', p.descriptionfr as 'Description Fr', p.descriptionan as 'Description An', p.MarquePriveeFr as 'Marque privée Fr'," +
                                "p.MarquePriveeAn as 'Marque privée An', ifnull(um.codefr, 'BUG') as 'Unité de mesure/Unit of measure', ifnull(c.Code, 'BUG') as 'Code catégorie/Category code',p.coutcatalogue as 'Coût catalogue/Catalog cost', " +
                                "p.coutmoyen as 'Coût moyen/Average cost', p.url as 'Url', p.actif as 'Actif/Active', " +
                                "p.prix1 as 'Prix 1/Price 1', p.prix2 as 'Prix 2/Price 2', p.prix3 as 'Prix 3/Price 3', " +
                                "p.cup as 'CUP/UPC', p.datecreation as 'Date de création/Creation date', if (p.boite_complete = 1, 'Oui/Yes', 'Non/No') as 'Se vend à la boîte/Sells to the box', " +
                                "p.style as 'Style', p.couleur as 'Couleur/Color', ifnull(concat(uachat.descriptionfr, '/', uachat.descriptionan), '') as 'Type de contenant/Packaging', " +
                                "p.longueur as 'Longueur/Length', p.largeur as 'Largeur/Width', p.cout_promotion as 'Coût promotion/Promotion cost', " +
                                "p.prix_promotion as 'Prix promotion/Promotion price', p.du_promotion as 'Début promotion/Promotion start', p.au_promotion as 'Fin promotion/Promotion end', " +
                                "if (p.ignorer_reserve = 1, 'Oui/Yes', 'Non/No') as 'Ignorer la réserve/Ignore the reserve', " +
                                "if (p.facturation_forfaitaire = 0, 'Ne pas inclure/Do not include', if (p.facturation_forfaitaire = 1, 'Inclure dans les matériaux/Include in materials', if (p.facturation_forfaitaire = 2, 'Inclure dans les installations/Include in installations', ''))) as 'Facturation forfaitaire/Flat rate billing' " +
                                ", ifnull(stck.datedebut, '') as 'Prise dinventaire/Inventory turnover', ifnull(stck.coutachat, 0) as 'Coût/Cost', " +
                                "ifnull(stck.prixdetail, 0) as 'Prix/Price', ifnull(stck.fournisseur, '') as 'Fournisseur/Supplier', ifnull(stck.nbre_unite, 0) as 'Nombre dunité/Number of units', " +
                                "ifnull(stck.contenant_total, 0) as 'Contenant total/Total packaging', ifnull(stck.boite_par_palette, 0) as 'Boîte par palette/Box per pallet' " +

                                "from produit as p " +
                                "left join unite_vente as um on um.id = p.unitemesureproduit " +
                                "left join categories as c on c.idcategories = p.categorieproduit " +
                                "left join unite_achat as uachat on uachat.idunite_mesure = p.idunite_achat ";
                            // With a supplier, the inner join drops products that have no stock
                            // row from that supplier. Without one, products with no stock at all
                            // still appear.
                            if (string.IsNullOrWhiteSpace(fourn))
                                query += "left join stock as stck on stck.idproduit = p.id /*and (stck.numero = 0 or stck.numero = 1)*/ ";
                            else if (!string.IsNullOrWhiteSpace(fourn))
                                query += "join stock as stck on stck.idproduit = p.id /*and (stck.numero = 0 or stck.numero = 1)*/ and stck.fournisseur = @fourn ";
                            // WHERE is opened only when a product or category condition follows
                            // it, so the "and" conditions below always have a clause to join.
                            if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                query += "where 1 = 1 ";
                            // The product filter compares the product id, not its number, with
                            // @idProd.
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and p.id = @idProd ";
                            // Category filter placed in WHERE, since produit is the first table of
                            // this query.
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // A product with several stock rows would otherwise appear once per
                            // row. Grouping keeps one per product.
                            query += "group by p.id;";

                            // The first sheet is named after the module.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());

                            // Second sheet listing stock rows separately from the product sheet.
                            query = "select p.numero as 'Produit/Product', stck.numero as 'Stock', stck.datedebut as 'Prise dinventaire/Inventory turnover', " +
                                "stck.datereception as 'Date de réception/Reception date', stck.LotTeinture as 'Lot de teinture/Dye lot', stck.etiquette as 'Étiquette/Label', " +
                                "stck.coutachat as 'Coût/Cost', stck.prixdetail as 'Prix/Price', ifnull(stck.fournisseur, '') as 'Fournisseur/Supplier', stck.boncommande as 'Bon de commande/Purchase order', " +
                                "stck.prixtransport as 'Provision de transport/Provision of transport', stck.nbre_unite as 'Nombre dunité/Number of units', " +
                                "stck.contenant_total as 'Contenant total/Total packaging', ifnull(stck.boite_par_palette, 0) as 'Boîte par palette/Box per pallet' " +
                                "from stock as stck " +
                                "join produit as p on p.id = stck.idproduit ";
                            // Category filter in the product join's ON clause, ahead of the WHERE
                            // below.
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // Only stock numbers above 1 are listed. The same threshold decides
                            // elsewhere whether the Stock column shows a number or is blank.
                            query += "where stck.numero > 1 ";
                            // The supplier filter compares the supplier text stored on the stock
                            // row with @fourn.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "and stck.fournisseur = @fourn ";
                            // Product filter on the stock row's product id.
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and stck.idproduit = @idProd ";
                            // Ends the stock statement.
                            query += ";";
                            // Resets the bar before the stock sheet.
                            Invoke(new Action(() =>
                            {
                                progressBar1.Value = 0;
                            }));
                            // The stock sheet is built after the product sheet.
                            sq = BuildQuery(query, du, au);
                            // Both languages use the same sheet name.
                            if (Langue.IsAnglais())
                                PopulateSheet(sq, wb, "Stock");
                            else
                                PopulateSheet(sq, wb, "Stock");
                            break;
                        #endregion
                        #region Reception
                        // Purchase-order receptions, with one row per location the received goods
                        // were put into.
                        case Donnees.EnumDonnees.receptionCommande:
                            // Order receptions are rows with type 0; transfer receptions use type
                            // 1 further down.
                            query = "select r.numero as 'Commande/Purchase order', r.date 'Date', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', r.cout as 'Coût/Cost', r.fraisTransport as 'Provision de transport/Transport of provision', " +
                                "r.lotteinture as 'Lot de teinture/Dye lot', dtl.quantite as 'Quantité/Quantity', ifnull(l.nometagere, '') as 'Localisation/Location' " +

                                "from reception as r " +
                                "join stock as stck on stck.id = r.idstock ";
                            // Supplier and product filters sit on the inner stock join, so
                            // receptions of other suppliers' stock or other products drop out.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "and stck.fournisseur = @fourn ";
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and stck.idproduit = @idProd ";
                            // This join is added only for the branch filter; it links the
                            // reception to its purchase order by order number.
                            if (idSucc > 0)
                                query += "join commande as c on c.nocommande = r.numero and c.idsuccursale = @idSucc ";
                            // The product join supplies the product number shown in the sheet.
                            query += "join produit as p on p.id = stck.idproduit ";
                            // Category filter in the product join's ON clause.
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // One row per location the received quantity was put into.
                            query += "join reception_loc as dtl on dtl.idreception = r.idreception " +
                                "left join localisation as l on l.id = dtl.idlocalisation " +
                                "where r.type = 0 ";
                            // Reception date bounds, inclusive by whole day.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(r.date) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(r.date) <= date(@au) ";
                            // Closes the statement after the optional date filters.
                            query += ";";
                            // Built and written as a single sheet; receptions have no paired
                            // variant.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Fournisseur
                        // Supplier list, one row per supplier.
                        case Donnees.EnumDonnees.fournisseur:
                            // Type maps type_fournisseur 0 to Purchase, 1 to Service, 2 to
                            // Miscellaneous and any other value to Employee. Phones are combined
                            // into one comma-separated cell, NULL when there are none. "Payé à" is
                            // a self-join on fournisseur_s naming the supplier paid instead.
                            query = "select f.numero as 'Numéro/Number', f.nom as 'Nom/Name', ifnull(f.cle_tri, '') as 'Clé de tri/Sort key', " +
                                "f.adresse as 'Adresse/Address', f.ville as 'Ville/City', f.code_postal as 'Code postal/Zipcode', ifnull(pays.nom_an, '') as 'Pays/Country', " +
                                "ifnull(p.nom_an, '') as 'Province', ifnull(f.courriel, '') as 'Courriel/Email', ifnull(f.site_web, '') as 'Site web/Website', " +
                                "ifnull(payea.nom, '') as 'Payé à/Paid to', ifnull(gr.abreviation, '') as 'Groupe de taxes/Tax group', ifnull(md.abreviation, '') as 'Modalité de paiement/Payment term', " +
                                "if (f.actif = 1, 'Oui/Yes', 'Non/No') as 'Actif/Active', ifnull(f.numero_tps, '') as 'Numéro TPS/GST #', ifnull(f.numero_tvq, '') as 'Numéro TVP/PST #', " +
                                "(select group_concat(t.numero separator ', ') from fournisseur_s_telephone as t where t.idfournisseur = f.idfournisseur) as 'Téléphones/Phones', " +
                                "if (f.type_fournisseur = 0, 'Achat / Purchase', if (f.type_fournisseur = 1, 'Service / Installation', if (f.type_fournisseur = 2, 'Divers / Miscellaneous', 'Employé / Employee'))) as 'Type' " +
                                "from fournisseur_s as f " +
                                "left join province_s as p on p.idprovince = f.idprovince " +
                                "left join pays_s as pays on pays.idpays = f.idpays " +
                                "left join fournisseur_s as payea on payea.idfournisseur = f.idpayer_a " +
                                "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                "left join terme_paiement as md on md.idterme_paiement = f.idterme_paiement ";
                            // The supplier number is the only filter here; without it every
                            // supplier is exported.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "where f.numero = @fourn;";
                            // The query ignores the dates, but du and au are still passed as for
                            // every module.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region FournisseurService
                        // Service providers, exported with no filter applied.
                        case Donnees.EnumDonnees.fournisseurservice:
                            // Type and delivery mode are inner joins, so a provider without either
                            // row is left out. The last column shows Company when compagnie_ou_nas
                            // is 0 and SIN for any other value.
                            query = "select fs.code as 'Code', fs.prenom as 'Prénom/Firstname', fs.nom as 'Nom/Name', if (fs.actif = 1, 'Oui/Yes', 'Non/No') as 'Actif/Active', " +
                                "concat(ty.descriptionfr, '/', ty.descriptionan) as 'Ty de F.S./S.P. type', fs.nofournisseur as 'Numéro AcombaX/AcombaX number', " +
                                "concat(ml.francais, '/', ml.anglais) as 'Mode de livraison/Delivery mode', " +
                                "if (fs.ExemptionTPS = 1, 'Oui/Yes', 'Non/No') as 'Exemption TPS/GST exemption', if (fs.ExemptionTVP = 1, 'Oui/Yes', 'Non/No') as 'Exemption TVP/PST exemption', " +
                                "fs.escompte as 'Escompte/Discount', fs.no_rbq as 'RBQ', fs.commentaire as 'Commentaire/Comment', fs.courriel as 'Courriel/Email', fs.no_ccq as 'CCQ', " +
                                "fs.no_tps as 'TPS/GST', fs.no_tvq as 'TVP/PST', fs.no_neq as 'NEQ', fs.nocompagnie_ou_nas as 'No de comapgnie ou NAS/Company # or SIN', if (fs.compagnie_ou_nas = 0, 'Compagnie/Company', 'NAS/SIN') as 'Compagnie ou NAS/Company or SIN' " +
                                "from fournisseurservice as fs " +
                                "join typeentite as ty on ty.id = fs.idtype " +
                                "join mode_livraison as ml on ml.idmode_livraison = fs.modelivraison;";

                            // Built from the fixed text and written as one sheet.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Usager
                        // User accounts with their branch, template and service provider.
                        case Donnees.EnumDonnees.usager:
                            // Licence maps 0 to Full, 1 to Lite and any other value to Nomad;
                            // Langue shows English for 1 and French otherwise. The template name
                            // comes from a self-join on usager through idmodele.
                            query = "select u.nomusager as 'Nom usager/Username', u.prenom as 'Prénom/Firstname', u.nom as 'Nom/Name', if (u.actif = 1, 'Oui/Yes', 'Non/No') as 'Actif/Active', " +
                                "ifnull(s.nom, '') as 'Succursale/Branch', if (u.modele = 1, 'Oui/Yes', 'Non/No') as 'Modèle/Template', u.novendeur as 'No de vendeur/Salesperson #', " +
                                "u.TauxCommission as 'Taux de commission/Commission rate', u.courriel as 'Courriel/Email', u.commentaires as 'Commentaire/Comment', " +
                                "if (u.EstEquipe = 1, 'Oui/Yes', 'Non/No') as 'Est une équipe/Is a team', if (u.langue = 1, 'Anglais/English', 'Français/French') as 'Langue/Language', " +
                                "if (u.CommissionAppliqueA = 1, 'Profit', 'Vente/Sale') as 'Commission appliquée à/Commission applied to', if (u.usageracomba = 1, 'Oui/Yes', 'Non/No') as 'Usager AcombaX/AcombaX user', " +
                                "if (u.usagercomptoir = 1, 'Oui/Yes', 'Non/No') as 'Usager Comptoir/Station user', ifnull(m.nomusager, '') as 'Nom modèle/Template name'," +
                                "u.imprimante_coupon_caisse as 'Imprimante coupon de caisse/Receipt printer', " +
                                "ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', u.nbre_instance as 'Nbre instance Rensatix/Number of Rensatix instance', u.nip as 'NIP/PIN', " +
                                "if(u.licence = 0,'Complete/Full',if(u.licence = 1,'Lite','Nomade/Nomad')) as 'Licence' " +
                                "from usager as u " +
                                "left join succursale as s on s.numero = u.idsuccursale " +
                                "left join usager as m on m.id = u.idmodele " +
                                "left join fournisseurservice as fs on fs.id = u.idfournisseurservice ";
                            // Only the user filter applies, matching the user's id.
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "where u.id = @idUser;";
                            // With no user filter, the text has no WHERE and every user is
                            // exported.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Localisation
                        // Shelf locations with their branch name.
                        case Donnees.EnumDonnees.localisation:
                            // Only locations of type 0, 1 or 3 are exported.
                            query = "select l.nometagere, s.nom from localisation as l " +
                                "join succursale as s on s.numero = l.idsuccursale " +
                                "where (l.type <= 1 or l.type = 3) ";
                            // The WHERE already exists from the type condition, so the branch
                            // filter follows it directly with "and".
                            if (idSucc > 0)
                                query += "and l.idsuccursale = @idSucc ";
                            // The two columns have no alias, so their headings are the database
                            // column names.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region AppelDeService
                        // Service calls, which can be filtered by representative, opening date,
                        // client and supplier.
                        case Donnees.EnumDonnees.appeldeservice:
                            // Status maps 0 to Open, 1 to Pending and any other value to Closed.
                            // The user column is the representative; "Ouvert par" comes from a
                            // second usager join on ouvertpar.
                            query = "select appel.numero as 'Numéro/Number', appel.client as 'Client/Customer', appel.reference as 'Référence/Reference', appel.reclamation as 'Réclamation/Claim', if (appel.statut = 0, 'Ouvert/Open', if (appel.statut = 1, 'En attente/Pending', 'Fermé/Closed')) as 'Statut/Status', " +
                                "ifnull(concat(ty.descriptionfr, '/', ty.descriptionan), '') as 'Type appel/Service call type', " +
                                "appel.dateouverture as 'Date ouverture/Beginning date' , appel.DateFermeture as 'Date fermeture/Closing date', ifnull(u.nomusager, '') as 'Usager/User', appel.dateremisefournisseur as 'Date remise au fournisseur/Remitted date to supplier', appel.dateremisefs as 'Date remise au F.S./Remitted date to S.P.', " +
                                "ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', appel.fournisseur as 'Fournisseur/Supplier', appel.FactureFournisseur as 'Facture fournisseur/Supplier invoice', appel.coutmateriel as 'Coût matériel/Material cost', " +
                                "appel.coutmo as 'Coût installation/Installation cost', appel.livraisonnom as 'Livraison/Delivery', appel.LivraisonAdresse1 as 'Adresse 1/Address 1', appel.LivraisonAdresse2 as 'Adresse 2/Address 2', appel.LivraisonAdresse3 as 'Adresse 3/Address 3', " +
                                "appel.description as 'Description', appel.suivi as 'Suivi/Follow up', appel.NotePrivee as 'Note', ifnull(ouvertpar.nomusager, '') as 'Ouvert par/Open by' " +
                                "from appelservice as appel " +
                                "left join typeentite as ty on ty.id = appel.typeappel " +
                                "left join usager as u on u.id = appel.representant " +
                                "left join fournisseurservice as fs on fs.id = appel.fournisseurservice " +
                                "left join usager as ouvertpar on ouvertpar.id = appel.ouvertpar " +
                                "where 1 = 1 ";

                            // User filter on the call's representative.
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "and appel.representant = @idUser ";
                            // Bounds apply to the opening date, inclusive by whole day.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(appel.dateouverture) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(appel.dateouverture) <= date(@au) ";
                            // Client filter compares the client value stored on the call with
                            // @client.
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "and appel.client = @client ";
                            // Supplier filter on the supplier value stored on the call.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "and appel.fournisseur = @fourn ";
                            query += ";";

                            // The closing semicolon comes after all optional filters, so the text
                            // is complete when built.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region BalanceCaisse
                        // Cash balances: counts of each coin and bill value, the starting amount
                        // and their payment-mode lines.
                        case Donnees.EnumDonnees.balancecaisse:
                            // Paired output has one row per balance detail line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // One row per detail line. Every count and amount column of the
                                // balance repeats on each of its lines.
                                query = "select b.id as 'ID', u.nomusager as 'Usager/User', b.date as 'Date', b.5sous as '0.05$', b.10sous as '0.10$', b.25Sous as '0.25$', b.50Sous as '0.50$', b.1Dollard as '1.00$', b.2Dollard as '2.00$', " +
                                    "b.5Dollard as '5.00$', b.10Dollard as '10.00$', b.20Dollard as '20.00$', b.50Dollard as '50.00$', b.100Dollard as '100.00$', b.montantdepart as 'Montant de départ/Starting amount', b.folio as 'Folio', " +
                                    "b.NumIdCaisse as 'Institution financière/Financial institution', b.NomMembre as 'Membre/Member', b.NomCaisseMembre as 'Institution financière du membre/Member financial institution', s.nom as 'Succursale/Branch', " +
                                    "b.achatpetitecaisse as 'Petite caisse/Cashier', concat(md.descriptionfr, '/', md.descriptionan) as 'Mode de paiement/Payment mode', dtl.montant as 'Montant/Amount', dtl.commentaire as 'Commentaire/Comment' " +

                                    "from detailbalance as dtl " +
                                    "join modepaiement as md on md.idmodepaiement = dtl.idtypepaiement " +
                                    "join balance as b on b.id = dtl.idbalance ";
                                // Balance filters go in the ON clause of the inner join from
                                // detail to balance, so lines of balances that fail them drop out.
                                if (idSucc > 0)
                                    query += "and b.numerosuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and b.idusager = @idUser ";
                                // Bounds on the balance date, inclusive by whole day.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) <= date(@au) ";
                                // User and branch inner joins end the statement with its
                                // semicolon.
                                query += "join usager as u on u.id = b.idusager " +
                                "join succursale as s on s.numero = b.numerosuccursale;";
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per balance, without payment lines.
                                query = "select b.id as 'ID', u.nomusager as 'Usager/User', b.date as 'Date', b.5sous as '0.05$', b.10sous as '0.10$', b.25Sous as '0.25$', b.50Sous as '0.50$', b.1Dollard as '1.00$', b.2Dollard as '2.00$', " +
                                    "b.5Dollard as '5.00$', b.10Dollard as '10.00$', b.20Dollard as '20.00$', b.50Dollard as '50.00$', b.100Dollard as '100.00$', b.montantdepart as 'Montant de départ/Starting amount', b.folio as 'Folio', " +
                                    "b.NumIdCaisse as 'Institution financière/Financial institution', b.NomMembre as 'Membre/Member', b.NomCaisseMembre as 'Institution financière du membre/Member financial institution', s.nom as 'Succursale/Branch', " +
                                    "b.achatpetitecaisse as 'Petite caisse/Cashier' " +

                                    "from balance as b " +
                                    "join usager as u on u.id = b.idusager " +
                                    "join succursale as s on s.numero = b.numerosuccursale " +
                                    "where 1 = 1 ";
                                // Branch, user and date filters in WHERE, after all joins.
                                if (idSucc > 0)
                                    query += "and b.numerosuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and b.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) <= date(@au) ";
                                query += ";";
                                // Built and written as the balance header sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: balance id, payment mode, amount and comment.
                                query = "select dtl.idbalance as 'Id Balance', concat(md.descriptionfr, '/', md.descriptionan) as 'Mode de paiement/Payment mode', dtl.montant as 'Montant/Amount', dtl.commentaire as 'Commentaire/Comment' " +
                                    "from detailbalance as dtl " +
                                    "join modepaiement as md on md.idmodepaiement = dtl.idtypepaiement ";
                                // The balance table is joined only when one of its columns is
                                // filtered. Otherwise every detail row is exported.
                                if (du.Date != new DateTime(1, 1, 1).Date || au.Date != new DateTime(1, 1, 1).Date || !string.IsNullOrWhiteSpace(usager) || idSucc > 0)
                                    query += "join balance as b on b.id = dtl.idbalance ";
                                // Each of these conditions is appended only under a test that also
                                // added the balance join above, so it always directly follows that
                                // join and attaches to its ON clause.
                                if (idSucc > 0)
                                    query += "and b.numerosuccursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and b.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(b.date) <= date(@au) ";
                                query += ";";

                                // Resets the bar before the balance detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                // Payment mode is an inner join, so a detail row whose payment
                                // mode is missing is not exported.
                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Balance detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de balance");
                            }
                            break;
                        #endregion
                        #region Livraison
                        // Deliveries linked to transactions, with their lines and locations.
                        case Donnees.EnumDonnees.livraison:
                            // Paired: one row per delivery line and stock location. Type maps
                            // l.type values 0 through 9 to their labels and any other value to an
                            // empty text.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // One row per delivered line per stock location.
                                query =
                                    "select l.numero as 'Livraison/Delivery', t.reference as 'Référence/Reference', ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', l.date as 'Date', ifnull(concat(md.francais, '/', md.anglais), '') as 'Mode de livraison/Delivery mode', " +
                                    "if (l.imprime = 1, 'Oui/Yes', 'Non/No') as 'Imprimé/Printed', l.commentaire as 'Commentaire/Comment', ifnull(concat(ty.descriptionfr, '/', ty.descriptionan), '') as 'Statut/Status', " +
                                    "if (l.type = 0, 'Rammassé chez le fournisseur/Picked up at the supplier', if (l.type = 1, 'Livraison ou installation standard/Standard Delivery or installation', if (l.type = 2, 'Livraison avant installation/Delivery before installation', " +
                                    "if (l.type = 3, 'Annulé/Canceled', if (l.type = 4, 'Remis par usager/Given by user', if (l.type = 5, 'Fermé/Closed', if (l.type = 6, 'Cueillette ultérieur/Upcoming pickup', if (l.type = 7, 'Remis par entrepôt/Given by warehouse', " +
                                    "if (l.type = 8, 'Facture directe/Cash sale', if (l.type = 9, 'Désactivé/Deactivated', '')))))))))) as 'Type', l.doc_remis as 'Directives et plan remis au F.S./Instructions and plan remitted to S.P.', " +
                                    "dtlTransac.ligne as 'Ligne de détail/Retail line', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', dtl.qte_livree as 'Qté livrée/Delivered qty', " +
                                    "ifnull(loc.nometagere, '') as 'Localisation/Location', dtl.detail_coupe as 'Détail de coupe/Cut details', dtl.pieces as 'Pièces/Rooms', dtl.avant as 'Modifié/Modified', " +
                                    "ifnull(lt.qte_reelle_prepare, 0) as 'Qté réelle préparée/Actual qty prepared', " +
                                    "ifnull(loc2.nometagere, '') as 'Emplacement de la livraison préparée/Location of prepared delivery', " +
                                    "ifnull(lt.qte_reelle_livre, 0) as 'Qté réelle livrée/Actual qty delivered' " +

                                    "from livraisons_localisation as dtl " +
                                    "join livraisons as l on l.idlivraisons = dtl.idlivraison ";
                                // Delivery date bounds in the delivery join's ON clause.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) <= date(@au) ";
                                // The transaction join is inner, so deliveries without a
                                // transaction are dropped.
                                query += "join transactions as t on t.idtransactions = l.idtransaction ";
                                // Seller filter on the delivery's transaction.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                // Client filter by id on the delivery's transaction.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Service provider, delivery mode and status are left joins. The
                                // transaction-line join is inner and supplies the product and
                                // stock ids used below.
                                query += "left join fournisseurservice as fs on fs.id = l.idfourn_service " +
                                "left join mode_livraison as md on md.idmode_livraison = l.mode " +
                                "left join typeentite as ty on ty.id = l.statut " +
                                "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.iddetail_transac ";
                                // Product filter on the transaction line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // The branch filter applies through the stock location. An inner
                                // join then drops lines with no location in that branch; otherwise
                                // lines without a location are kept.
                                if (idSucc > 0)
                                    query += "join localisationstock as ls on ls.id = dtl.idlocalisation_stock " +
                                    "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                else
                                    query += "left join localisationstock as ls on ls.id = dtl.idlocalisation_stock " +
                                    "left join localisation as loc on loc.id = ls.idlocalisation ";
                                // Actual prepared and delivered quantities come from the
                                // processed-delivery table, matched on both the delivery and the
                                // transaction line.
                                query += "left join livraison_traite as lt on lt.idlivraison = dtl.idlivraison and lt.idlignetransaction = dtl.iddetail_transac " +
                                "left join localisation as loc2 on loc2.id = lt.idlocalisation " +
                                "join produit as p on p.id = dtlTransac.idproduit ";
                                // Category filter in the product join's ON clause.
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // The stock inner join ends the statement with its semicolon.
                                query += "join stock as stck on stck.id = dtlTransac.idstock;";

                                // Built and written as the single paired delivery sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per delivery, made unique by the GROUP BY at the
                                // end.
                                query =
                                    "select l.numero as 'Livraison/Delivery', t.reference as 'Référence/Reference', ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', l.date as 'Date', ifnull(concat(md.francais, '/', md.anglais), '') as 'Mode de livraison/Delivery mode', " +
                                    "if (l.imprime = 1, 'Oui/Yes', 'Non/No') as 'Imprimé/Printed', l.commentaire as 'Commentaire/Comment', ifnull(concat(ty.descriptionfr, '/', ty.descriptionan), '') as 'Statut/Status', " +
                                    "if (l.type = 0, 'Rammassé chez le fournisseur/Picked up at the supplier', if (l.type = 1, 'Livraison ou installation standard/Standard Delivery or installation', if (l.type = 2, 'Livraison avant installation/Delivery before installation', " +
                                    "if (l.type = 3, 'Annulé/Canceled', if (l.type = 4, 'Remis par usager/Given by user', if (l.type = 5, 'Fermé/Closed', if (l.type = 6, 'Cueillette ultérieur/Upcoming pickup', if (l.type = 7, 'Remis par entrepôt/Given by warehouse', " +
                                    "if (l.type = 8, 'Facture directe/Cash sale', if (l.type = 9, 'Désactivé/Deactivated', '')))))))))) as 'Type', l.doc_remis as 'Directives et plan remis au F.S./Instructions and plan remitted to S.P.' " +

                                    "from livraisons as l " +
                                    "join transactions as t on t.idtransactions = l.idtransaction ";
                                // Seller and client filters on the transaction join.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Left joins for the optional provider, delivery mode and status.
                                query += "left join fournisseurservice as fs on fs.id = l.idfourn_service " +
                                "left join mode_livraison as md on md.idmode_livraison = l.mode " +
                                "left join typeentite as ty on ty.id = l.statut ";
                                // Detail joins are added only for product, category or branch
                                // filters. GROUP BY then keeps one row per delivery.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0 || idSucc > 0)
                                    query += "join livraisons_localisation as ll on ll.idlivraison = l.idlivraisons " +
                                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = ll.iddetail_transac ";
                                // Narrows the transaction-line join to the chosen product.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Category filter through the line's product.
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtlTransac.idproduit and p.categorieproduit = @idCat ";
                                // Branch filter through the line's stock location. Both joins are
                                // inner, so only deliveries with a location in that branch remain.
                                if (idSucc > 0)
                                    query += "join localisationstock as ls on ls.id = ll.idlocalisation_stock " +
                                    "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                // Date filters follow all joins.
                                query += "where 1 = 1 ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) <= date(@au) ";
                                // Grouping on the delivery id makes a delivery that matches
                                // through several lines appear once.
                                query += "group by l.idlivraisons;";
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: delivery number, retail line, product, stock and
                                // quantities.
                                query =
                                    "select l.numero as 'Livraison/Delivery', dtlTransac.ligne as 'Ligne de détail/Retail line', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', dtl.qte_livree as 'Qté livrée/Delivered qty', " +
                                    "ifnull(loc.nometagere, '') as 'Localisation/Location', dtl.detail_coupe as 'Détail de coupe/Cut details', dtl.pieces as 'Pièces/Rooms', dtl.avant as 'Modifié/Modified', " +
                                    "ifnull(lt.qte_reelle_prepare, 0) as 'Qté réelle préparée/Actual qty prepared', ifnull(loc2.nometagere, '') as 'Emplacement de la livraison préparée/Location of prepared delivery', " +
                                    "ifnull(lt.qte_reelle_livre, 0) as 'Qté réelle livrée/Actual qty delivered' " +
                                    "from livraisons_localisation as dtl " +
                                    "join livraisons as l on l.idlivraisons = dtl.idlivraison ";
                                // Delivery date bounds on the delivery join.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(l.date) <= date(@au) ";
                                // Inner transaction-line join, followed by the optional product
                                // filter.
                                query += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.iddetail_transac ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // The transaction is joined only when the user or client filter
                                // needs it.
                                if (!string.IsNullOrWhiteSpace(usager) || !string.IsNullOrWhiteSpace(client))
                                    query += "join transactions as t on t.idtransactions = l.idtransaction ";
                                // The user and client conditions attach to the transaction join
                                // above, which is present whenever either of them is set.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager_vendeur = @idUser ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and t.idclient = @idClient ";
                                // Inner joins when a branch is chosen, left joins otherwise, as in
                                // the paired query.
                                if (idSucc > 0)
                                    query += "join localisationstock as ls on ls.id = dtl.idlocalisation_stock " +
                                    "join localisation as loc on loc.id = ls.idlocalisation and loc.idsuccursale = @idSucc ";
                                else
                                    query += "left join localisationstock as ls on ls.id = dtl.idlocalisation_stock " +
                                    "left join localisation as loc on loc.id = ls.idlocalisation ";
                                // Processed-delivery values are matched on both the delivery and
                                // the transaction line.
                                query += "left join livraison_traite as lt on lt.idlivraison = dtl.idlivraison and lt.idlignetransaction = dtl.iddetail_transac " +
                                "left join localisation as loc2 on loc2.id = lt.idlocalisation " +
                                "join produit as p on p.id = dtlTransac.idproduit ";
                                // Category filter on the product join.
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // The stock inner join ends the statement.
                                query += "join stock as stck on stck.id = dtlTransac.idstock;";

                                // Resets the bar before the delivery detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Delivery detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de livraison");
                            }
                            break;
                        #endregion
                        #region MinMax
                        // Minimum and maximum stock levels per branch and product.
                        case Donnees.EnumDonnees.minmax:
                            // Min and max are stored per branch and product.
                            query = "select s.nom as 'Succursale/Branch', p.numero as 'Produit/Product', c.code as 'Code catégorie/Category code', min.minimum as 'Minimum', min.maximum as 'Maximum' " +
                                "from succursale_produit as min " +
                                "join succursale as s on s.numero = min.idsuccursale " +
                                "join produit as p on p.id = min.idproduit ";
                            // Category condition in the product join's ON clause.
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // The category inner join supplies the category code column.
                            query += "join categories as c on c.idcategories = p.categorieproduit ";
                            // With a supplier, only products whose stock row 0 or 1 comes from
                            // that supplier are kept.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "join stock as stck on stck.idproduit = p.id and (stck.numero = 0 or stck.numero = 1) and stck.fournisseur = @fourn ";
                            // WHERE is opened only when a product or branch condition follows.
                            if (!string.IsNullOrWhiteSpace(produit) || idSucc > 0)
                                query += "where 1 = 1 ";
                            // Product id on the min/max row.
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and min.idproduit = @idProd ";
                            // Branch on the min/max row.
                            if (idSucc > 0)
                                query += "and min.idsuccursale = @idSucc ";
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Inventaire
                        // Inventory on hand: one row per stock location.
                        case Donnees.EnumDonnees.inventaire:
                            // Cost depends on the category's reservation mode. Mode 0 uses the
                            // stock row's purchase cost; any other mode uses the product's average
                            // cost.
                            query = "select p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', ls.quantite as 'Qté/Qty', l.nometagere as 'Localisation/Location', " +
                                "if (c.mode_reservation = 0, stck.coutachat, p.coutmoyen) as 'Coût/Cost', stck.prixdetail as 'Prix/Price', c.code as 'Code catégorie/Category code', s.nom as 'Succursale/Branch', ls.PriseInventaire as 'Prise inventaire/Inventory turnover' " +

                                "from localisationstock as ls " +
                                "join localisation as l on l.id = ls.idlocalisation ";
                            // Branch filter through the location.
                            if (idSucc > 0)
                                query += "and l.idsuccursale = @idSucc ";
                            // Stock join; supplier and product filters follow in its ON clause.
                            query += "join stock as stck on stck.id = ls.idstock ";
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "and stck.fournisseur = @fourn ";
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and stck.idproduit = @idProd ";
                            // Product join; the category filter follows in its ON clause.
                            query += "join produit as p on p.id = stck.idproduit ";
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // <> 0 keeps negative quantities as well as positive ones; only rows
                            // at exactly 0 are left out.
                            query += "join categories as c on c.idcategories = p.categorieproduit " +
                                "join succursale as s on s.numero = l.idsuccursale " +
                                "where ls.quantite <> 0;";

                            // Built and written as a single sheet.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region PayableFournisseur
                        // Supplier payables: supplier invoices and credits. Type shows Invoice for
                        // 0 and Credit for any other value.
                        case Donnees.EnumDonnees.payablefournisseur:
                            // Paired: one row per supplier invoice line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Supplier invoice lines reach the product through reception
                                // location, reception, then purchase order line.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                "ifnull(payeA.numero, '') as 'Payé a / Paid to', comm.nocommande as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                "dtl.cout as 'Coût unitaire / Unit cost', ifnull(dtl.total_modifie, 0) as 'Total modifié / Total modified', ifnull(r.quantite, 0) as 'Quantité / Quantity' " +

                                "from fournisseur_s_facture_detail as dtl " +
                                "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                // Invoice date bounds on the invoice join.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";

                                // The supplier filter uses the supplier's number, not its id.
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                // Supplier filter on the supplier number, through @fourn.
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";

                                // Term, tax group, purchase account and paid-to are left joins.
                                // The reception chain is all inner joins, so a line not linked to
                                // a reception location is not exported.
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +
                                "join reception_loc as r on r.idreception_loc = dtl.idreception_loc " +
                                "join reception as rec on rec.idreception = r.idreception " +
                                "join detail_commande as dtlComm on dtlComm.idlignecommande = rec.idligne ";
                                // Product filter on the purchase order line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlComm.idproduit = @idProd ";
                                // Order number and product come from the purchase order line.
                                query +=
                                    "join commande as comm on comm.id = dtlComm.idcommande " +
                                    "join produit as prod on prod.id = dtlComm.idproduit ";
                                // Category filter on the product join.
                                if (idCat > 0)
                                    query += "and prod.categorieproduit = @idCat ";

                                // The stock inner join ends the text, without a WHERE or
                                // semicolon.
                                query += "join stock as stck on stck.id = dtlComm.idstock ";

                                // Built and written as the single paired payable sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per supplier invoice.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                "ifnull(payeA.numero, '') as 'Payé a / Paid to' " +
                                "from fournisseur_s_facture as f " +
                                "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                // Supplier number filter on the supplier join.
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                // The detail and reception joins are always added here, so only
                                // invoices with at least one received line are exported.
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +
                                "join fournisseur_s_facture_detail as dtl on dtl.idfacture = f.idfacture " +
                                "join reception_loc as r on r.idreception_loc = dtl.idreception_loc " +
                                "join reception as rec on rec.idreception = r.idreception " +
                                "join detail_commande as dtlComm on dtlComm.idlignecommande = rec.idligne ";
                                // Product filter on the purchase order line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlComm.idproduit = @idProd ";
                                // Category filter through the order line's product.
                                if (idCat > 0)
                                    query += "join produit as prod on prod.id = dtlComm.idproduit and prod.categorieproduit = @idCat ";
                                // Date filters follow all joins.
                                query += "where 1 = 1 ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // One row per supplier invoice, even when several of its lines
                                // matched.
                                query += "group by f.idfacture;";

                                // Built and written as the payable header sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: supplier invoice line with its order number,
                                // product and received quantity.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', c.nocommande as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                "dtl.cout as 'Coût unitaire / Unit cost', ifnull(dtl.total_modifie, 0) as 'Total modifié / Total modified', ifnull(r.quantite, 0) as 'Quantité / Quantity' " +

                                "from fournisseur_s_facture_detail as dtl " +
                                "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                // Invoice date bounds on the invoice join.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // Supplier join; the supplier number filter follows.
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                // Reception chain from invoice line to purchase order line, all
                                // inner joins.
                                query += "join reception_loc as r on r.idreception_loc = dtl.idreception_loc " +
                                "join reception as rec on rec.idreception = r.idreception " +
                                "join detail_commande as dtlComm on dtlComm.idlignecommande = rec.idligne ";
                                // Product filter on the purchase order line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlComm.idproduit = @idProd ";
                                // Order and product joins supply the reference and product number.
                                query += "join commande as c on c.id = dtlComm.idcommande " +
                                "join produit as prod on prod.id = dtlComm.idproduit ";
                                if (idCat > 0)
                                    query += "and prod.categorieproduit = @idCat ";
                                // The stock inner join ends the text.
                                query += "join stock as stck on stck.id = dtlComm.idstock ";
                                // Resets the bar before the payable detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Payable detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de payable");
                            }
                            break;
                            #endregion
                        #region PayableFS
                        // Service-provider payables: supplier invoice lines tied either to sale
                        // lines or to installation lines.
                        case Donnees.EnumDonnees.payablefs:
                            // Paired: both kinds of lines are combined with UNION ALL on one
                            // sheet.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Two kinds of lines are combined. The first half covers sale
                                // lines, where idinstallation_detaille is null; the union below
                                // covers installation lines. Both halves must keep the same column
                                // count and order.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                    "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                    "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                    "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                    "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                    "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                    "ifnull(payeA.numero, '') as 'Payé a / Paid to', t.reference as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                    "ifnull(dtl.montant_paye, 0) as 'Mtn facturé / Amt billed', ifnull(dtlTransac.qte_vendue, 0) as 'Quantité / Quantity' " +

                                    "from fournisseur_s_facture_detail as dtl " +
                                    "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                // Invoice date bounds for the sale-line half.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // Supplier join; the number filter follows.
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                // The same left joins as the header columns.
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                    "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                    "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                    "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +

                                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail ";
                                // Product filter on the sale line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Transaction and product reached from the sale line.
                                query += "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                    "join produit as prod on prod.id = dtlTransac.idproduit ";
                                // Category filter on the product join.
                                if (idCat > 0)
                                    query += "and prod.categorieproduit = @idCat ";
                                // Keeps only sale-line entries; installation entries come from the
                                // second half.
                                query += "join stock as stck on stck.id = dtlTransac.idstock " +
                                    "where dtl.idinstallation_detaille is null ";

                                // Installation half. Every filter is repeated here because the two
                                // halves are separate statements.
                                query += "union all select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                    "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                    "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                    "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                    "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                    "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                    "ifnull(payeA.numero, '') as 'Payé a / Paid to', t.reference as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                    "ifnull(dtl.montant_paye, 0) as 'Mtn facturé / Amt billed', ifnull(dtlTransac.quantite, 0) as 'Quantité / Quantity' " +

                                    "from fournisseur_s_facture_detail as dtl " +
                                    "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                // Date filters repeated for the installation half.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                // Supplier filter repeated for the installation half.
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                    "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                    "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                    "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +

                                    "join transactions_installation_detaille as dtlTransac on dtlTransac.idtransactions_installation_detaille = dtl.idinstallation_detaille ";
                                // Product filter on the installation line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // The transaction is reached through the sale line the
                                // installation line belongs to.
                                query += "join transactions_detail as dtlTransac2 on dtlTransac2.idtransactions_detail = dtlTransac.idlignetransaction " +
                                    "join transactions as t on t.idtransactions = dtlTransac2.idtransaction ";
                                // A category makes the product join inner and filters it;
                                // otherwise a left join keeps installation lines without a
                                // product.
                                if (idCat > 0)
                                    query += "join produit as prod on prod.id = dtlTransac.idproduit and prod.categorieproduit = @idCat ";
                                else
                                    query += "left join produit as prod on prod.id = dtlTransac.idproduit ";
                                // This join is made on the product, not a stock id, so an
                                // installation line yields one row per stock row of its product.
                                query += "left join stock as stck on stck.idproduit = prod.id ";

                                // Both halves are built as one statement text.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header sheet, also split into sale-line and installation-line
                                // invoices. Each half groups by invoice, so an invoice with both
                                // kinds of lines appears twice.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                    "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                    "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                    "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                    "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                    "ifnull(payeA.numero, '') as 'Payé a / Paid to' " +
                                    "from fournisseur_s_facture as f " +
                                    "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                // Supplier number filter for the sale-line half.
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                    "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                    "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                    "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +
                                    "join fournisseur_s_facture_detail as dtl on dtl.idfacture = f.idfacture " +
                                    "and dtl.idinstallation_detaille is null " +

                                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail ";
                                // Product filter on the sale line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Category filter through the sale line's product.
                                if (idCat > 0)
                                    query += "join produit as prod on prod.id = dtlTransac.idproduit and prod.categorieproduit = @idCat ";
                                query += "where 1 = 1 ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // GROUP BY ends the first half. No semicolon is added because
                                // UNION ALL follows.
                                query += "group by f.idfacture ";

                                // Second half: invoices that have installation lines.
                                query += "union all select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', f.date as 'Date', f.sous_total as 'Sous-total / Subtotal'," +
                                    "ifnull(f.transport, 0) as 'Transport', ifnull(f.frais_retour, 0) as 'Frais de retour / Return fee', " +
                                    "ifnull(f.escompte, 0) as 'Escompte / Discount', ifnull(f.libelle_taxe1, '') as 'Abr. Taxe / Tax 1', " +
                                    "ifnull(f.taxe1, 0) as 'Taxe / Tax 1', ifnull(f.libelle_taxe2, '') as 'Abr. Taxe / Tax 2', ifnull(f.taxe2, 0) as 'Taxe / Tax 2', " +
                                    "ifnull(f.commentaire, '') as 'Commentaire / Comment', if (f.inscrit_gl = 1, 'Oui / Yes','Non / No') as 'Transféré au G.L. / Transfered to G.L.', " +
                                    "if (f.type = 0, 'Facture / Invoice', 'Crédit / Credit') as 'Type', ifnull(terme.abreviation, '') as 'Terme de paiement / Payment term', " +
                                    "ifnull(gr.abreviation, '') as 'Groupe de taxe / Tax group', ifnull(c.description, '') as 'Compte achat / Purchase account', " +
                                    "ifnull(payeA.numero, '') as 'Payé a / Paid to' " +
                                    "from fournisseur_s_facture as f " +
                                    "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                query += "left join terme_paiement as terme on terme.idterme_paiement = f.idterme_paiement " +
                                    "left join taxe_s_groupe as gr on gr.idtaxe_groupe = f.idtaxe_groupe " +
                                    "left join comptes_gl as c on c.idcomptes_gl = f.idcompte_achat " +
                                    "left join fournisseur_s as payeA on payeA.idfournisseur = f.idpaye_a " +
                                    "join fournisseur_s_facture_detail as dtl on dtl.idfacture = f.idfacture " +

                                    "join transactions_installation_detaille as dtlTransac on dtlTransac.idtransactions_installation_detaille = dtl.idinstallation_detaille ";
                                // Product filter on the installation line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Category filter through the installation line's product.
                                if (idCat > 0)
                                    query += "join produit as prod on prod.id = dtlTransac.idproduit and prod.categorieproduit = @idCat ";
                                query += "where 1 = 1 ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                // GROUP BY of the second half ends the statement text.
                                query += "group by f.idfacture ";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet with the same two-part union. Quantity comes from
                                // the sale line in the first half and from the installation line
                                // in the second.
                                query = "select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', t.reference as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                    "ifnull(montant_paye, 0) as 'Mtn facturé / Amt billed', ifnull(dtlTransac.qte_vendue, 0) as 'Quantité / Quantity' " +

                                    "from fournisseur_s_facture_detail as dtl " +
                                    "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                // Invoice date bounds for the detail sale-line half.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                // Sale-line join; the product filter follows.
                                query += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idtransaction_detail ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Transaction and product from the sale line.
                                query += "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                    "join produit as prod on prod.id = dtlTransac.idproduit ";
                                if (idCat > 0)
                                    query += "and prod.categorieproduit = @idCat ";
                                // The first half keeps sale-line entries only.
                                query += "join stock as stck on stck.id = dtlTransac.idstock " +
                                    "where dtl.idinstallation_detaille is null ";
                                // Second half of the detail: installation entries.
                                query += "union all select f.numero as 'Facture / Invoice', fourn.numero as 'Fournisseur / Supplier', t.reference as 'Référence / Reference', prod.numero as 'Produit / Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                    "ifnull(dtl.montant_paye, 0) as 'Mtn facturé / Amt billed', ifnull(dtlTransac.quantite, 0) as 'Quantité / Quantity' " +

                                    "from fournisseur_s_facture_detail as dtl " +
                                    "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(f.date) <= date(@au) ";
                                query += "join fournisseur_s as fourn on fourn.idfournisseur = f.idfournisseur ";
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "and fourn.numero = @fourn ";
                                // Installation-line join; the product filter follows.
                                query += "join transactions_installation_detaille as dtlTransac on dtlTransac.idtransactions_installation_detaille = dtl.idinstallation_detaille ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Transaction reached through the sale line.
                                query += "join transactions_detail as dtlTransac2 on dtlTransac2.idtransactions_detail = dtlTransac.idlignetransaction " +
                                    "join transactions as t on t.idtransactions = dtlTransac2.idtransaction ";
                                if (idCat > 0)
                                    query += "join produit as prod on prod.id = dtlTransac.idproduit and prod.categorieproduit = @idCat ";
                                else
                                    query += "left join produit as prod on prod.id = dtlTransac.idproduit ";
                                // Same product-based stock join as in the paired query.
                                query += "left join stock as stck on stck.idproduit = prod.id ";
                                // Resets the bar before the detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "S.P. payable detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de payable F.S.");
                            }
                            break;
                        #endregion
                        #region CommandeFS
                        // Service provider work orders.
                        case Donnees.EnumDonnees.commandefs:
                            // Paired: one row per work order line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // One row per line of the service provider work order, with any
                                // payment and supplier invoice linked to that transaction line.
                                query = "select c.numero as 'Numéro/Number', t.reference as 'Référence/Reference', c.debut_travaux as 'Début travaux/Work begins', c.fin_travaux as 'Fin travaux/Work ends',  f.numero as 'Code F.S./S.P. code', ifnull(f.nom_affichage,f.nom) as 'Fournisseur de service/Service provider', c.commentaire as 'Commentaire/Comment', " +
                                    "dtlTransac.ligne as 'Ligne de détail/Retail line',  p.numero as 'Produit/Product', ifnull(dtlTransac.description, '') as 'Description',  dtl.quantite as 'Quantité/Quantity', dtl.cout as 'Coût/Cost', ifnull(dtl.quantite_avant, 0) as 'Quantité avant/Quantity before', " +
                                    "ifnull(dtl.cout_avant, 0) as 'Coût avant/Cost before', ifnull(dtl.details, '') as 'Détails/Details', ifnull(fact.numero, '') as 'Facture F.S./S.P. invoice', ifnull(paye.montant, 0) as 'Montant payé/Paid amount' " +

                                    "from commande_poseur_detail as dtl " +
                                    "join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur ";
                                // Bounds apply to the work start date, inclusive by whole day.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) <= date(@au) ";
                                // Provider, transaction line, transaction and product are inner
                                // joins. Payment and supplier invoice are left joins, so a line
                                // with several payments or invoice lines repeats once per match.
                                query += "join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice " +
                                "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                "join produit as p on p.id = dtlTransac.idproduit " +
                                "left join commande_poseur_paye as paye on paye.idcommande_poseur_detail = dtl.idcommande_poseur_detail " +
                                "left join fournisseur_s_facture_detail as dtlFact on dtlFact.idtransaction_detail = dtl.idlignetransaction " +
                                "left join fournisseur_s_facture as fact on fact.idfacture = dtlFact.idfacture;";

                                // Built and written as the single paired sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Only the date filters apply to service provider orders.
                                query = "select c.numero as 'Numéro/Number', t.reference as 'Référence/Reference', c.debut_travaux as 'Début travaux/Work begins', c.fin_travaux as 'Fin travaux/Work ends',  f.numero as 'Code F.S./S.P. code', ifnull(f.nom_affichage,f.nom) as 'Fournisseur de service/Service provider', c.commentaire as 'Commentaire/Comment' " +

                                    "from commande_poseur as c " +
                                    "join transactions as t on t.idtransactions = c.idtransaction " +
                                    "join fournisseur_s as f on f.idfournisseur = c.idfournisseurservice " +
                                    "where 1 = 1 ";
                                // Start-date bounds in WHERE.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) <= date(@au) ";
                                query += ";";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet keyed by work order number.
                                query = "select c.numero as 'Commander/Workorder', t.reference as 'Référence/Reference', dtlTransac.ligne as 'Ligne de détail/Retail line',  p.numero as 'Produit/Product', ifnull(dtlTransac.description, '') as 'Description',  dtl.quantite as 'Quantité/Quantity', dtl.cout as 'Coût/Cost', ifnull(dtl.quantite_avant, 0) as 'Quantité avant/Quantity before', " +
                                    "ifnull(dtl.cout_avant, 0) as 'Coût avant/Cost before', ifnull(dtl.details, '') as 'Détails/Details', ifnull(fact.numero, '') as 'Facture F.S./S.P. invoice', ifnull(paye.montant, 0) as 'Montant payé/Paid amount' " +
                                    "from commande_poseur_detail as dtl " +
                                    "join commande_poseur as c on c.idcommande_poseur = dtl.idcommande_poseur ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(c.debut_travaux) <= date(@au) ";
                                // The same joins as the paired query, ending with a semicolon.
                                query += "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                    "join transactions as t on t.idtransactions = dtlTransac.idtransaction " +
                                    "join produit as p on p.id = dtlTransac.idproduit " +
                                    "left join commande_poseur_paye as paye on paye.idcommande_poseur_detail = dtl.idcommande_poseur_detail " +
                                    "left join fournisseur_s_facture_detail as dtlFact on dtlFact.idtransaction_detail = dtl.idlignetransaction " +
                                    "left join fournisseur_s_facture as fact on fact.idfacture = dtlFact.idfacture;";
                                // Resets the bar before the work order detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Workorder detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de commande F.S.");
                            }
                            break;
                        #endregion
                        #region transfert
                        // Stock transfers between locations and branches.
                        case Donnees.EnumDonnees.transfert:
                            // Paired: one row per transfer line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // The branch filter applies to the departure branch of the whole
                                // transfer.
                                query = "select t.numero as 'Transfert/Transfer', ifnull(tr.reference, '') as 'Référence/Reference', t.date as 'Date', ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', " +
                                    "ifnull(concat(md.francais, ' ', md.anglais), '') as 'Mode de livraison/Delivery mode', t.commentaire as 'Commentaire/Comment', if (t.imprime = 1, 'Oui/Yes', 'Non/No') as 'Imprimé/Printed', " +
                                    "u.nomusager as 'Usager/User', ifnull(dtlTransac.ligne, '') as 'Ligne de détail/Retail line', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                    "locD.nometagere as 'Localisation de départ/Location of departure', locA.nometagere as 'Localisation de destination/Location of destination', sd.nom as 'Succursale de départ/Branch of departure', " +
                                    "sa.nom as 'Succursale de destination/Destination branch', dtl.qte_transfere as 'Qté transférée/Transfered qty', dtl.qte_recue as 'Qté reçue/Received qty', " +
                                    "dtl.finale as 'Réception finale/Final reception' " +

                                    "from transfert_detail as dtl " +
                                    "join transfert as t on t.idtransfert = dtl.idtransfert ";
                                // Branch and user filters on the transfer join.
                                if (idSucc > 0)
                                    query += "and t.idsuccursale_depart = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) <= date(@au) ";
                                // Delivery mode and user are inner joins. Provider, transaction
                                // and transaction line are left joins, so transfers not tied to a
                                // sale keep empty reference and line cells.
                                query += "left join fournisseurservice as fs on fs.id = t.idfournisseurservice " +
                                "join mode_livraison as md on md.idmode_livraison = t.mode_livraison " +
                                "left join transactions as tr on tr.idtransactions = t.idtransaction " +
                                "join usager as u on u.id = t.idusager " +
                                "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                "join stock as stck on stck.id = dtl.idstock ";
                                // Product filter on the stock row.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                // Departure and destination locations and branches come from the
                                // line, so one transfer can list lines with different branches.
                                query += "join localisation as locD on locD.id = dtl.idlocalisation_depart " +
                                "join localisation as locA on locA.id = dtl.idlocalisation_destination " +
                                "join succursale as sd on sd.numero = dtl.idsuccursale_depart " +
                                "join succursale as sa on sa.numero = dtl.idsuccursale_destination " +
                                "join produit as p on p.id = stck.idproduit ";
                                // Category filter on the product join.
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";

                                // Built and written as the single paired transfer sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per transfer, with its departure branch.
                                query = "select t.numero as 'Transfert/Transfer', ifnull(tr.reference, '') as 'Référence/Reference', t.date as 'Date', ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', " +
                                "ifnull(concat(md.francais, ' ', md.anglais), '') as 'Mode de livraison/Delivery mode', t.commentaire as 'Commentaire/Comment', if (t.imprime = 1, 'Oui/Yes', 'Non/No') as 'Imprimé/Printed', " +
                                "u.nomusager as 'Usager/User', s.nom as 'Succursale de départ/Branch of departure' " +

                                "from transfert as t " +
                                "left join fournisseurservice as fs on fs.id = t.idfournisseurservice " +
                                "join mode_livraison as md on md.idmode_livraison = t.mode_livraison " +
                                "left join transactions as tr on tr.idtransactions = t.idtransaction " +
                                "join usager as u on u.id = t.idusager " +
                                "join succursale as s on s.numero = t.idsuccursale_depart ";
                                // Detail and stock joins exist only for product or category
                                // filters.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                    query += "join transfert_detail as dtl on dtl.idtransfert = t.idtransfert " +
                                    "join stock as stck on stck.id = dtl.idstock ";
                                // Product filter on the stock join.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                if (idCat > 0)
                                    query += "join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat ";
                                // Filters on transfer columns follow all joins.
                                query += "where 1 = 1 ";
                                if (idSucc > 0)
                                    query += "and t.idsuccursale_depart = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) <= date(@au) ";
                                query += ";";
                                // Built and written as the transfer header sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: one row per transfer line.
                                query = "select t.numero as 'Transfert/Transfer', ifnull(dtlTransac.ligne, '') as 'Ligne de détail/Retail line', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', " +
                                "locD.nometagere as 'Localisation de départ/Location of departure', locA.nometagere as 'Localisation de destination/Location of destination', sd.nom as 'Succursale de départ/Branch of departure', " +
                                "sa.nom as 'Succursale de destination/Destination branch', dtl.qte_transfere as 'Qté transférée/Transfered qty', dtl.qte_recue as 'Qté reçue/Received qty', " +
                                "dtl.finale as 'Réception finale/Final reception' " +

                                "from transfert_detail as dtl " +
                                "join transfert as t on t.idtransfert = dtl.idtransfert ";
                                if (idSucc > 0)
                                    query += "and t.idsuccursale_depart = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and t.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(t.date) <= date(@au) ";
                                // The transaction line is a left join; stock is inner.
                                query += "left join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction " +
                                "join stock as stck on stck.id = dtl.idstock ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                // Locations, branches and product are inner joins.
                                query += "join localisation as locD on locD.id = dtl.idlocalisation_depart " +
                                "join localisation as locA on locA.id = dtl.idlocalisation_destination " +
                                "join succursale as sd on sd.numero = dtl.idsuccursale_depart " +
                                "join succursale as sa on sa.numero = dtl.idsuccursale_destination " +
                                "join produit as p on p.id = stck.idproduit ";
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // Resets the bar before the transfer detail sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Transfer detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de transfert");
                            }
                            break;
                        #endregion
                        #region ReceptionTransfert
                        // Receptions of transfers.
                        case Donnees.EnumDonnees.receptiontransfert:
                            // Transfer receptions are reception rows with type 1.
                            query = "select r.numero as 'Transfert/Transfer', r.date 'Date', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', r.cout as 'Coût/Cost', r.fraisTransport as 'Provision de transport/Transport of provision', " +
                                "r.lotteinture as 'Lot de teinture/Dye lot', dtl.quantite as 'Quantité/Quantity', ifnull(l.nometagere, '') as 'Localisation/Location' " +

                                "from reception as r " +
                                "join stock as stck on stck.id = r.idstock ";
                            // Product filter on the stock join.
                            if (!string.IsNullOrWhiteSpace(produit))
                                query += "and stck.idproduit = @idProd ";
                            // Product join; the category filter follows.
                            query += "join produit as p on p.id = stck.idproduit ";
                            if (idCat > 0)
                                query += "and p.categorieproduit = @idCat ";
                            // The location is a left join, but a branch condition in WHERE also
                            // drops rows that have no location.
                            query += "join reception_loc as dtl on dtl.idreception = r.idreception " +
                                "left join localisation as l on l.id = dtl.idlocalisation ";
                            // The branch condition sits in WHERE, so rows whose location is in
                            // another branch are removed.
                            query += "where r.type = 1 ";
                            if (idSucc > 0)
                                query += "and l.idsuccursale = @idSucc ";
                            // Reception date bounds.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(r.date) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(r.date) <= date(@au) ";
                            query += ";";

                            // Built and written as a single sheet.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Routage
                        // Delivery routings.
                        case Donnees.EnumDonnees.routage:
                            // Paired: one row per routing stop.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // One row per routing stop, in its stored order.
                                query = "select r.idroutage as 'ID', r.date as 'Date', concat(fs.prenom, ' ', fs.nom) as 'Fournisseur de service/Service provider', v.nom as 'Véhicule/Vehicle', ifnull(l.numero, '') as 'Livraison/Delivery', " +
                                "c.numero as 'Client/Customer', dtl.ordre as 'Ordre/Order', dtl.adresse as 'Adresse/Address', " +
                                "if (dtl.temps_reserve = 0, 'Aucun/None', if (dtl.temps_reserve = 1, 'Avant-midi/Before noon', if (dtl.temps_reserve = 2, 'Après-midi/Afternoon', if (dtl.temps_reserve = 3, 'Journée complète/Full day', if (dtl.temps_reserve = 4, 'Durant la journée/During the day', ''))))) as 'Temps_reserve/Reserved time', " +
                                "dtl.heure as 'Heure/Hour', dtl.commentaire as 'Commentaire/Comment' " +

                                "from routage_detail as dtl " +
                                "join routage as r on r.idroutage = dtl.idroutage ";
                                // Routing date bounds on the routing join.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) <= date(@au) ";
                                // Provider, vehicle and client are inner joins; the delivery is a
                                // left join, so stops without a delivery keep an empty number.
                                // Reserved time maps 0 through 4 to their labels and any other
                                // value to an empty text.
                                query += "join fournisseurservice as fs on fs.id = r.idfournisseur_service " +
                                "join vehicule as v on v.idvehicule = r.idvehicule " +
                                "left join livraisons as l on l.idlivraisons = dtl.idlivraison " +
                                "join client_s as c on c.idclient = dtl.idclient;";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Only the date filters apply to routings.
                                query = "select r.idroutage as 'ID', r.date as 'Date', concat(fs.prenom, ' ', fs.nom) as 'Fournisseur de service/Service provider', v.nom as 'Véhicule/Vehicle' " +
                                "from routage as r " +
                                "join fournisseurservice as fs on fs.id = r.idfournisseur_service " +
                                "join vehicule as v on v.idvehicule = r.idvehicule " +
                                "where 1 = 1 ";
                                // Routing date bounds in WHERE.
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) <= date(@au) ";
                                query += ";";

                                // Built and written as the routing header sheet.
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: the stops of each routing.
                                query = "select dtl.idroutage as 'ID routage/Routing ID', ifnull(l.numero, '') as 'Livraison/Delivery', " +
                                "c.numero as 'Client/Customer', dtl.ordre as 'Ordre/Order', dtl.adresse as 'Adresse/Address', " +
                                "if (dtl.temps_reserve = 0, 'Aucun/None', if (dtl.temps_reserve = 1, 'Avant-midi/Before noon', if (dtl.temps_reserve = 2, 'Après-midi/Afternoon', if (dtl.temps_reserve = 3, 'Journée complète/Full day', if (dtl.temps_reserve = 4, 'Durant la journée/During the day', ''))))) as 'Temps_reserve/Reserved time', " +
                                "dtl.heure as 'Heure/Hour', dtl.commentaire as 'Commentaire/Comment' " +

                                "from routage_detail as dtl " +
                                "join routage as r on r.idroutage = dtl.idroutage ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date) <= date(@au) ";
                                // Delivery left join and client inner join end the text.
                                query += "left join livraisons as l on l.idlivraisons = dtl.idlivraison " +
                                "join client_s as c on c.idclient = dtl.idclient;";
                                // Resets the bar before the stops sheet.
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Routing");
                                else
                                    PopulateSheet(sq, wb, "Routage");
                            }
                            break;
                        #endregion
                        #region Echantillon
                        // Samples lent to clients.
                        case Donnees.EnumDonnees.echantillon:
                            // Paired: one row per sample line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // One row per sample line, with the sample's header columns
                                // repeated.
                                query = "select e.idechantillons as 'ID', c.numero as 'Client/Customer', e.sortie as 'Date', u.nomusager as 'Usager/User', e.pieces as 'Pièces/Rooms', e.depot as 'Dépôt/Deposit', ifnull(concat(md.descriptionfr, '/', md.descriptionan), '') as 'Mode de paiement/Payment mode', " +
                                "e.mtn_remis as 'Montant remis/Amount remitted', if (e.appele = 1, 'Oui/Yes', 'Non/No') as 'Client appelé/Customer called', s.nom as 'Succursale/Branch', " +
                                "dtl.produit, dtl.retour as 'Date de retour/Date of return', ifnull(ur.nomusager, '') as 'Usager du retour/User of return', ifnull(sr.nom, '') as 'Succursale du retour/Branch of return' " +

                                "from echantillons_detail as dtl " +
                                "join echantillons as e on e.idechantillons = dtl.idechantillons ";
                                // Branch and user filters on the sample join.
                                if (idSucc > 0)
                                    query += "and e.succursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and e.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) <= date(@au) ";
                                // The client filter uses the client number.
                                query += "join client_s as c on c.idclient = e.idclient ";
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and c.numero = @client ";
                                // Payment mode, return user and return branch are left joins.
                                query += "join usager as u on u.id = e.idusager " +
                                "left join modepaiement as md on md.idmodepaiement = e.mode_paiement " +
                                "join succursale as s on s.numero = e.succursale " +
                                "left join usager as ur on ur.id = dtl.idusager_retour " +
                                "left join succursale as sr on sr.numero = dtl.succ_retour;";
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per sample.
                                query = "select e.idechantillons as 'ID', c.numero as 'Client/Customer', e.sortie as 'Date', u.nomusager as 'Usager/User', e.pieces as 'Pièces/Rooms', e.depot as 'Dépôt/Deposit', ifnull(concat(md.descriptionfr, '/', md.descriptionan), '') as 'Mode de paiement/Payment mode', " +
                                "e.mtn_remis as 'Montant remis/Amount remitted', if (e.appele = 1, 'Oui/Yes', 'Non/No') as 'Client appelé/Customer called', s.nom as 'Succursale/Branch' " +
                                "from echantillons as e " +
                                "join client_s as c on c.idclient = e.idclient ";
                                // Client number filter on the client join.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "and c.numero = @client ";
                                query += "join usager as u on u.id = e.idusager " +
                                "left join modepaiement as md on md.idmodepaiement = e.mode_paiement " +
                                "join succursale as s on s.numero = e.succursale " +
                                "where 1 = 1 ";
                                // Branch, user and date filters in WHERE.
                                if (idSucc > 0)
                                    query += "and e.succursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and e.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) <= date(@au) ";
                                query += ";";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: the product and return of each line.
                                query = "select dtl.idechantillons as 'ID', dtl.produit, dtl.retour as 'Date de retour/Date of return', ifnull(u.nomusager, '') as 'Usager du retour/User of return', ifnull(s.nom, '') as 'Succursale du retour/Branch of return' " +
                                        "from echantillons_detail as dtl " +
                                        "join echantillons as e on e.idechantillons = dtl.idechantillons ";
                                // Filters on the sample join.
                                if (idSucc > 0)
                                    query += "and e.succursale = @idSucc ";
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and e.idusager = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(e.sortie) <= date(@au) ";
                                // The client is joined only when filtered. The detail sheet does
                                // not show it.
                                if (!string.IsNullOrWhiteSpace(client))
                                    query += "join client_s as c on c.idclient = e.idclient and c.numero = @client ";
                                // Left joins keep lines not yet returned.
                                query += "left join usager as u on u.id = dtl.idusager_retour " +
                                "left join succursale as s on s.numero = dtl.succ_retour;";
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                // Built and written as the sample detail sheet.
                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Sample detail");
                                else
                                    PopulateSheet(sq, wb, "Détail échantillon");
                            }
                            break;
                        #endregion
                        #region depot
                        // Deposits paid on samples.
                        case Donnees.EnumDonnees.depotechantillon:
                            // The client filter reaches payments through the sample header.
                            query = "select p.idechantillons as 'ID échantillon/Sample ID', p.date as 'Date', p.montant as 'Montant/Amount', concat(md.descriptionfr, '/', md.descriptionan) as 'Mode de paiement/Payment mode', " +
                            "u.nomusager as 'Usager/User', if (p.transfere = 1, 'Oui/Yes', 'Non/No') as 'Transféré/Transfered', p.facture_acomba as 'Numéro AcombaX/AcombaX number', s.nom as 'Succursale/Branch' " +
                            "from echantillons_paiement as p " +
                            "join modepaiement as md on md.idmodepaiement = p.idmode_paiement " +
                            "join usager as u on u.id = p.idusager " +
                            "join succursale as s on s.numero = p.idsuccursale ";
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "join echantillons as e on e.idechantillons = p.idechantillons " +
                                "join client_s as c on c.idclient = e.idclient and c.numero = @client ";
                            // Filters follow all joins.
                            query += "where 1 = 1 ";
                            // Branch where the deposit was recorded.
                            if (idSucc > 0)
                                query += "and p.idsuccursale = @idSucc ";
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "and p.idusager = @idUser ";
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(p.date) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(p.date) <= date(@au) ";
                            query += ";";

                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Requisition
                        // Requisitions with their lines.
                        case Donnees.EnumDonnees.requisition:
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Status maps 0 to Open, 1 to Transit and 2 to Closed; return mode
                                // maps 0, 1 and 2. Any other value gives an empty text.
                                query = "select r.numero as 'ID', r.date_ouverture as 'Date ouverture/Starting date', r.date_fermeture as 'Date fermeture/Closing date', ifnull(f.numero, '') as 'Fournisseur/Supplier', " +
                                    "ifnull(t.reference, '') as 'Bon de vente/Purchase agreement', ifnull(appel.numero, '') as 'Appel de service/Service call', ifnull(c.nocommande, '') as 'No de commande/Purchase order #', " +
                                    "ifnull(u.nomusager, '') as 'Usager/User', if (r.statut = 0, 'Ouvert/Open', if (r.statut = 1, 'Transit', if (r.statut = 2, 'Fermé/Closed', ''))) as 'Statut/Status', " +
                                    "r.no_credit as 'No de crédit/Credit #', if (r.mode_retour = 0, 'Transporteur/Carrier', if (r.mode_retour = 1, 'Notre représentant/Our agent', if (r.mode_retour = 2, 'Notre camion/Our truck', ''))) as 'Mode de retour/Return mode', " +
                                    "r.no_retour as 'No de retour/Return #', r.frais_retour as 'Frais de retour/Return fee', r.frais_transport as 'Frais de transport/Transport fee', r.taux_taxe1 as 'Taux taxe 1/Tax 1 rate', r.taux_taxe2 as 'Taux taxe 2/Tax 2 rate', " +
                                    "r.taxe1_exempter as 'Taxe 1 exemptée/Tax 1 exempt', r.taxe2_exempter as 'Taxe 2 exemptée/Tax 2 exempt', r.expedie1 as 'Expédié/Shipped', r.expedie2 as 'Expédié 2/Shipped 2', " +
                                    "r.expedie3 as 'Expédié 3/Shipped 3', r.expedie4 as 'Expédié 4/Shipped 4', r.description as 'Description', r.transport_paye as 'Transport payé/Paid transport', " +
                                    "p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', dtl.cout as 'Coût/Cost', dtl.quantite as 'Quantité/Quantity', if (dtl.deduit, 'Oui/Yes', 'Non/No') as 'Déduit/Deducted', " +
                                    "s.nom as 'Succursale/Branch', ifnull(d.quantite, 0) as 'Qté déduite/Deducted qty', ifnull(l.nometagere, '') as 'Localisation déduite/Deducted location' " +

                                    "from requisitions_detail as dtl " +
                                    "join requisitions as r on r.idrequisitions = dtl.idrequisitions ";
                                // User and date filters on the requisition join.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and r.idvendeur = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) <= date(@au) ";
                                // With a supplier, the inner join keeps only requisitions from
                                // that supplier; otherwise requisitions without one remain.
                                if (string.IsNullOrWhiteSpace(fourn))
                                    query += "left join fournisseur as f on f.idfournisseur = r.idfournisseur ";
                                else
                                    query += "join fournisseur as f on f.idfournisseur = r.idfournisseur and f.numero = @fourn ";
                                // Left joins for the optional links.
                                query += "left join transactions as t on t.idtransactions = r.idtransaction " +
                                "left join appelservice as appel on appel.id = r.idappel_service " +
                                "left join commande as c on c.id = r.idcommande " +
                                "left join usager as u on u.id = r.idvendeur " +
                                "join stock as stck on stck.id = dtl.idstock ";
                                // Product filter on the stock join.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                query += "join produit as p on p.id = stck.idproduit ";
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // Branch of the line; the deductions left join adds one row per
                                // deduction.
                                query += "join succursale as s on s.numero = dtl.succursale " +
                                "left join requisitions_detail_deduit as d on d.idrequisitions_detail = dtl.idrequisitions_detail " +
                                "left join localisation as l on l.id = d.idlocalisation;";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per requisition.
                                query = "select r.numero as 'ID', r.date_ouverture as 'Date ouverture/Starting date', r.date_fermeture as 'Date fermeture/Closing date', ifnull(f.numero, '') as 'Fournisseur/Supplier', " +
                                "ifnull(t.reference, '') as 'Bon de vente/Purchase agreement', ifnull(appel.numero, '') as 'Appel de service/Service call', ifnull(c.nocommande, '') as 'No de commande/Purchase order #', " +
                                "ifnull(u.nomusager, '') as 'Usager/User', if (r.statut = 0, 'Ouvert/Open', if (r.statut = 1, 'Transit', if (r.statut = 2, 'Fermé/Closed', ''))) as 'Statut/Status', " +
                                "r.no_credit as 'No de crédit/Credit #', if (r.mode_retour = 0, 'Transporteur/Carrier', if (r.mode_retour = 1, 'Notre représentant/Our agent', if (r.mode_retour = 2, 'Notre camion/Our truck', ''))) as 'Mode de retour/Return mode', " +
                                "r.no_retour as 'No de retour/Return #', r.frais_retour as 'Frais de retour/Return fee', r.frais_transport as 'Frais de transport/Transport fee', r.taux_taxe1 as 'Taux taxe 1/Tax 1 rate', r.taux_taxe2 as 'Taux taxe 2/Tax 2 rate', " +
                                "r.taxe1_exempter as 'Taxe 1 exemptée/Tax 1 exempt', r.taxe2_exempter as 'Taxe 2 exemptée/Tax 2 exempt', r.expedie1 as 'Expédié/Shipped', r.expedie2 as 'Expédié 2/Shipped 2', " +
                                "r.expedie3 as 'Expédié 3/Shipped 3', r.expedie4 as 'Expédié 4/Shipped 4', r.description as 'Description', r.transport_paye as 'Transport payé/Paid transport' " +

                                "from requisitions as r ";
                                // Detail joins exist only for product or category filters.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                    query += "join requisitions_detail as dtl on dtl.idrequisitions = r.idrequisitions " +
                                    "join stock as stck on stck. id = dtl.idstock ";
                                // Product filter on the stock join.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                if (idCat > 0)
                                    query += "join produit as p on p.id = stck.idproduit and p.categorieproduit = @idCat ";
                                // Left join without a supplier; inner join with its filter
                                // otherwise.
                                if (string.IsNullOrWhiteSpace(fourn))
                                    query += "left join fournisseur as f on f.idfournisseur = r.idfournisseur ";
                                else
                                    query += "join fournisseur as f on f.idfournisseur = r.idfournisseur and f.numero = @fourn ";
                                // Left joins, then WHERE for the remaining filters.
                                query += "left join transactions as t on t.idtransactions = r.idtransaction " +
                                    "left join appelservice as appel on appel.id = r.idappel_service " +
                                    "left join commande as c on c.id = r.idcommande " +
                                    "left join usager as u on u.id = r.idvendeur " +
                                    "where 1 = 1 ";
                                // User filter on the requisition.
                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and r.idvendeur = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) <= date(@au) ";
                                query += ";";
                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: one row per requisition line.
                                query = "select r.numero as 'ID retour/Return ID', p.numero as 'Produit/Product', if (stck.numero > 1, stck.numero, '') as 'Stock', dtl.cout as 'Coût/Cost', dtl.quantite as 'Quantité/Quantity', if (dtl.deduit, 'Oui/Yes', 'Non/No') as 'Déduit/Deducted', " +
                                "s.nom as 'Succursale/Branch', ifnull(d.quantite, 0) as 'Qté déduite/Deducted qty', ifnull(l.nometagere, '') as 'Localisation déduite/Deducted location' " +

                                "from requisitions_detail as dtl " +
                                "join requisitions as r on r.idrequisitions = dtl.idrequisitions ";

                                if (!string.IsNullOrWhiteSpace(usager))
                                    query += "and r.idvendeur = @idUser ";
                                if (du.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) >= date(@du) ";
                                if (au.Date != new DateTime(1, 1, 1).Date)
                                    query += "and date(r.date_ouverture) <= date(@au) ";
                                // The supplier join is added only when filtered, since the detail
                                // sheet does not show the supplier.
                                if (!string.IsNullOrWhiteSpace(fourn))
                                    query += "join fournisseur as f on f.idfournisseur = r.idfournisseur and f.numero = @fourn ";
                                // Stock join; the product filter follows.
                                query += "join stock as stck on stck.id = dtl.idstock ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and stck.idproduit = @idProd ";
                                query += "join produit as p on p.id = stck.idproduit ";
                                if (idCat > 0)
                                    query += "and p.categorieproduit = @idCat ";
                                // Branch and deductions end the text.
                                query += "join succursale as s on s.numero = dtl.succursale " +
                                "left join requisitions_detail_deduit as d on d.idrequisitions_detail = dtl.idrequisitions_detail " +
                                "left join localisation as l on l.id = d.idlocalisation;";
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Requisition detail");
                                else
                                    PopulateSheet(sq, wb, "Détail de réquisition");
                            }
                            break;
                        #endregion
                        #region mesure
                        // Measures linked to transactions.
                        case Donnees.EnumDonnees.mesure:
                            // Paired: one row per measure line.
                            if (chkJumelerCopy.GetItemChecked(chkJumelerCopy.Items.IndexOf(donnee)))
                            {
                                // Measure lines are matched to transaction lines; product and
                                // category filters act on those.
                                query = "select m.numero as 'No mesure/Measure #', t.reference as 'Transaction', concat(fs.prenom, ' ', fs.nom) as 'Fournisseur de service', m.commentaire as 'Commentaire/Comment', " +
                                    "if (m.mesures_recues = 1, 'Oui/Yes', 'Non/No') as 'Mesure reçue/Measure received', dtlTransac.ligne as 'Ligne de détail/Retail line', dtl.mesure as 'Mesure/Measure', dtl.detail as 'Détail/Detail', " +
                                    "dtl.mtn_installation_prevue as 'Montant des installations prévues/Amount of expected installations' " +

                                    "from mesure_detail as dtl " +
                                    "join mesure as m on m.idmesure = dtl.idmesure " +
                                    "join transactions as t on t.idtransactions = m.idtransaction " +
                                    "join fournisseurservice as fs on fs.id = m.idfournisseurservice " +
                                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";
                                // Product filter on the transaction line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                // Category filter through the line's product.
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtlTransac.idproduit and p.categorieproduit = @idCat ";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());
                            }
                            else
                            {
                                // Header: one row per measure.
                                query = "select m.numero as 'Numéro/Number', t.reference as 'Transaction', concat(fs.prenom, ' ', fs.nom) as 'Fournisseur de service', m.commentaire as 'Commentaire/Comment', " +
                                    "if (m.mesures_recues = 1, 'Oui/Yes', 'Non/No') as 'Mesure reçue/Measure received' " +

                                    "from mesure as m " +
                                    "join transactions as t on t.idtransactions = m.idtransaction " +
                                    "join fournisseurservice as fs on fs.id = m.idfournisseurservice ";
                                // Detail joins are added only for product or category filters.
                                if (!string.IsNullOrWhiteSpace(produit) || idCat > 0)
                                    query += "join mesure_detail as dtl on dtl.idmesure = m.idmesure " +
                                    "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtlTransac.idproduit and p.categorieproduit = @idCat ";
                                // One row per measure, even when several lines matched.
                                query += "group by m.idmesure;";

                                sq = BuildQuery(query, du, au);
                                PopulateSheet(sq, wb, donnee.DonneesToString());

                                // Detail sheet: one row per measure line.
                                query = "select m.numero as 'No mesure/Measure #', dtlTransac.ligne as 'Ligne de détail/Retail line', dtl.mesure as 'Mesure/Measure', dtl.detail as 'Détail/Detail', dtl.mtn_installation_prevue as 'Montant des installations prévues/Amount of expected installations' " +
                                "from mesure_detail as dtl " +
                                "join mesure as m on m.idmesure = dtl.idmesure " +
                                "join transactions_detail as dtlTransac on dtlTransac.idtransactions_detail = dtl.idlignetransaction ";
                                // Product filter on the transaction line.
                                if (!string.IsNullOrWhiteSpace(produit))
                                    query += "and dtlTransac.idproduit = @idProd ";
                                if (idCat > 0)
                                    query += "join produit as p on p.id = dtlTransac.idproduit and p.categorieproduit = @idCat ";
                                Invoke(new Action(() =>
                                {
                                    progressBar1.Value = 0;
                                }));

                                sq = BuildQuery(query, du, au);
                                if (Langue.IsAnglais())
                                    PopulateSheet(sq, wb, "Measure detail");
                                else
                                    PopulateSheet(sq, wb, "Détail mesure");

                            }
                            break;
                        #endregion
                        #region Equipe
                        // Teams and their members.
                        case Donnees.EnumDonnees.equipe:
                            // Teams are users. Each row pairs a team user with one member and that
                            // member's participation.
                            query = "select equipe.nomusager as 'Équipe/Team', concat(equipe.prenom, ' ', equipe.nom) as 'Description', membre.nomusager as 'Membre', e.participation as 'Participation' " +
                                    "from equipes as e " +
                                    "join usager as equipe on equipe.id = e.id " +
                                    "join usager as membre on membre.id = e.idvendeur ";
                            // The user filter matches the user either as the team or as a member.
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "where e.id = @idUser or e.idvendeur = @idUser;";
                            // Without a user filter there is no WHERE, so every team membership is
                            // listed.
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region RabaisClient
                        // Client discounts by category.
                        case Donnees.EnumDonnees.rabaisclient:
                            // One row per category discount per client.
                            query = "select r.client as 'Client/Customer', c.code as 'Code catégorie/Category code', concat(c.descriptionfr, '/', c.DescriptionAn) as 'Catégorie/Category', dtl.pourcent as 'Pourcentage/Percentage', " +
                            "dtl.prix as 'Prix/Price' " +
                            "from rabaisentete as r " +
                            "join rabaisclient as dtl on dtl.idrabais = r.id " +
                            "join categories as c on c.idcategories = dtl.categorie ";
                            // The client filter compares r.client with @client.
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "where r.client = @client;";
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region ProvisionEnTransport
                        // Supplier freight provision agreements.
                        case Donnees.EnumDonnees.provisiontransport:
                            query = "select f.numero as 'Fournisseur/Supplier', e.date_entente as 'Date entente/Agreement date', e.detail_entente as 'Détail/Detail', e.jour_livraison as 'Jour de livraison/Delivery day', " +
                                "ifnull(c.code, '') as 'Code catégorie/Category code', ifnull(concat(c.descriptionfr, '/', c.descriptionan), '') as 'Catégorie/Category', " +
                                "ifnull(dtl.provision_unitaire, 0) as 'Provision unitaire/Unit provision', ifnull(dtl.provision_fixe, 0) as 'Provision fixe/Fixed provision', ifnull(concat(ty.descriptionfr, '/', ty.descriptionan), '') as 'Fréquence/Frequency', " +
                                "ifnull(dtl.date, '') as 'Date entente catégorie/Category agreement date' " +

                                "from entente_fournisseur as e " +
                                "join fournisseur as f on f.idfournisseur = e.idfournisseur ";
                            // Supplier filter in the ON clause of the inner join.
                            if (!string.IsNullOrWhiteSpace(fourn))
                                query += "and f.numero = @fourn ";
                            // Agreement details are joined on the supplier, so each agreement row
                            // is repeated for every category line of that supplier.
                            query += "left join entente_fournisseur_detail as dtl on dtl.idfournisseur = e.idfournisseur " +
                            "left join categories as c on c.idcategories = dtl.idcategorie " +
                            "left join typeentite as ty on ty.id = dtl.frequence;";

                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                        #endregion
                        #region Horaire
                        // Schedule occurrences. Type maps 0 through 3 to their labels; this column
                        // and the delivery mode column have no alias.
                        case Donnees.EnumDonnees.horaire:
                            // The date, branch, user and client filters all act on the occurrence
                            // or its assignment.
                            query = "select occ.date as 'Date', ins.noclient as 'Client/Customer', u.nomusager as 'Usager/User', s.nom as 'Succursale/Branch', ins.noreference as 'Transaction', if (ins.type = 0, 'Installation', if (ins.type = 1, 'Livraison/Delivery', if (ins.type = 2, 'Rendez-vous', if (ins.type = 3, 'Cueillette/Pickup', '')))), ifnull(concat(ty.descriptionfr, '/', ty.descriptionan), '') as 'Statut/Status', ifnull(concat(md.francais, '/', md.anglais), ''), occ.commentaire as 'Commentaire/Comment', ifnull(concat(fs.prenom, ' ', fs.nom), '') as 'Fournisseur de service/Service provider', " +
                            "if (occ.tempsreserve = 0, 'Aucun/None', if (occ.tempsreserve = 1, 'Avant-midi/Before noon', if (occ.tempsreserve = 2, 'Après-midi/Afternoon', if (occ.tempsreserve = 3, 'Journée complète/Full day', if (occ.tempsreserve = 4, 'Durant la journée/During the day', ''))))) as 'Temps_reserve/Reserved time', occ.strtemps_reserve as 'Heure/Hour', " +
                            "occ.dateannule as 'Date annulé/Canceled date', ifnull(ua.nomusager, '') as 'Usager annulation/User of cancellation' " +

                            "from installationoccurence as occ " +
                            "join installationassignation as ins on ins.id = occ.idassignation ";
                            // Branch, user and client filters on the assignment join.
                            if (idSucc > 0)
                                query += "and ins.idsuccursale = @idSucc ";
                            if (!string.IsNullOrWhiteSpace(usager))
                                query += "and ins.idusagervendeur = @idUser ";
                            if (!string.IsNullOrWhiteSpace(client))
                                query += "and ins.noclient = @client ";

                            // Branch and user are inner joins; the others are left joins.
                            query += "join succursale as s on s.numero = ins.idsuccursale " +
                            "join usager as u on u.id = ins.idusagervendeur " +
                            "left join typeentite as ty on ty.id = occ.statut " +
                            "left join mode_livraison as md on md.idmode_livraison = occ.modelivraison " +
                            "left join fournisseurservice as fs on fs.id = occ.idfournservice " +
                            "left join usager as ua on ua.id = occ.idusagerannulation " +
                            "where 1 = 1 ";
                            // Occurrence date bounds.
                            if (du.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(occ.date) >= date(@du) ";
                            if (au.Date != new DateTime(1, 1, 1).Date)
                                query += "and date(occ.date) <= date(@au) ";
                            query += ";";
                            sq = BuildQuery(query, du, au);
                            PopulateSheet(sq, wb, donnee.DonneesToString());
                            break;
                            #endregion

                    }

                    // Each module's table is released before the next one is built to limit memory
                    // use.
                    sq.datatTable.Dispose();
                    // Moves the label's position to the next module.
                    moduleEnCours++;
                }
                // Saving and opening run only after every module has been exported.
                try
                {
                    // Shows the saving message in the interface language.
                    Invoke(new Action(() =>
                    {
                        if (Langue.IsAnglais())
                            lblModuleEnCours.Text = $"Saving ...";
                        else
                            lblModuleEnCours.Text = $"Enregistrement ...";
                        lblModuleEnCours.Refresh();

                    }));
                    // The file goes in the user's temp folder, named after the current time.
                    string nomFichier = $"{System.IO.Path.GetTempPath()}\\{DateTime.Now.ToString("yyyyMMddhhmmss")}.xlsx";
                    // Writes the whole workbook to the file name built above.
                    wb.SaveAs(nomFichier);
                    wb.Dispose();
                    // Opens the saved file with the program associated with .xlsx.
                    Process.Start(nomFichier);

                }
                catch (Exception ex)
                {
                    // Only saving and opening are covered here. The message shows the exception
                    // text as is.
                    MessageBox.Show(ex.Message);
                }
            }

            // Forces a full collection, then runs pending finalizers and collects again, so
            // objects freed by finalizers are reclaimed too.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            // Final reset of the bar and label once the export is over.
            Invoke(new Action(() =>
            {
                progressBar1.Value = 0;
                if (Langue.IsAnglais())
                    lblModuleEnCours.Text = $"Completed";
                else
                    lblModuleEnCours.Text = $"Terminé";
                // Hides the stop button that was shown when the export started.
                btnArreter.Visible = false;
            }));

            // Re-enables the controls disabled at the start of the export.
            ChangeEnableState(true);
        }
    }
}
