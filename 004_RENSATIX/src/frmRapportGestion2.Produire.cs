/*
 * Validates the report filters on the form, fills one shared report header, and runs the query
 * that matches the selected report radio button, using Dapper on a MySQL connection. The returned
 * rows are then filtered in memory, and the matching report class is built and shown in a print
 * preview form. Control runs in a fixed order: the validation chain, the header fields, parameter
 * binding and one query inside a single connection, group-value filtering, and then one report
 * branch per radio button. The work-in-progress report instead builds its own SQL text, reads rows
 * by column position, folds them per transaction and spreads transport cost, running once or twice
 * depending on the logged-on database. The installer-order reports can then mark the listed rows
 * as paid, inside a database transaction when shifts are involved.
 */
using Dapper;
using DevExpress.Charts.Native;
using DevExpress.XtraPrinting.Native.ExportOptionsControllers;
using DevExpress.XtraReports.UI;
using Qios.DevSuite.Components;
using Qios.DevSuite.Components.Ribbon;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using static RENSATIX.Entites.Parametre;
using RENSATIX.Rapports;
using RENSATIX.Rapports.Gestion;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using CommandePoseur = RENSATIX.Rapports.Gestion.CommandePoseur;
using Fournisseur = RENSATIX.Comptabilite.Fournisseur;

namespace RENSATIX
{
    public partial class frmRapportGestion2 : QRibbonForm
    {
        /// <summary>
        /// Handles the production menu item. The validation tests form an if/else-if chain, so only
        /// the first failing test shows its message and nothing is built. All report work sits in
        /// the final else branch, which runs only when every test passes.
        /// </summary>
        private void qProduire_MenuItemActivated(object sender, QMenuEventArgs e)
        {
            // These reports filter on a date range. A default DateTime (year 1) on either bound is
            // taken to mean no date was chosen.
            if ((rdnCommission.Checked || rdnReferencement.Checked || rdnRistourne.Checked || rdnProvisionTransport.Checked || rdnAchat.Checked || rdnPaiementsContractuels.Checked || rdnT5018Gouvernement.Checked || rdnT5018Perso.Checked) &&
                (dtpDu.DateTime.Date == new System.DateTime().Date || dtpAu.DateTime.Date == new System.DateTime().Date))
            {
                // Each validation message starts in French and is replaced when the interface
                // language is English. The box title stays "Attention" in both languages.
                var msg = "Vous devez sélectionner une date de début et une date de fin";
                if (Langue.IsAnglais())
                    msg = "You must select a start date and an end date";
                // Showing the message is the last step on this path, because everything that
                // builds a report sits in the final else of the chain.
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
            }
            else if ((cmbCategorieDe.SelectedIndex > 0 && cmbCategorieA.SelectedIndex <= 0) || (cmbCategorieDe.SelectedIndex <= 0 && cmbCategorieA.SelectedIndex > 0))
            {
                // A category range must be set at both ends or at neither, and index 0 counts as
                // no choice. Example: "De" at index 3 with "À" at index 0 shows this message,
                // while both at 0 pass and add no category filter.
                var msg = "Vous devez sélectionner une catégorie « De » « À »";
                if (Langue.IsAnglais())
                    msg = "You must select a category \"From\" \"To\"";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
            }
            else if ((string.IsNullOrWhiteSpace(txtProduitDe.Text) && !string.IsNullOrWhiteSpace(txtProduitA.Text)) || (!string.IsNullOrWhiteSpace(txtProduitDe.Text) && string.IsNullOrWhiteSpace(txtProduitA.Text)))
            {
                // Whitespace-only text counts as empty, so a product range with a blank "À" box is
                // rejected the same way as a missing one.
                var msg = "Vous devez sélectionner un produit « De » « À »";
                if (Langue.IsAnglais())
                    msg = "You must select a product \"From\" \"To\"";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
            }
            else if (chkGraphique.Checked && lstViewGroupSelectionne.Items.Count != 1)
            {
                // Chart output is tied to a single grouping axis. Zero groups or two or more
                // groups stop here, before lstGr reaches the chart query builders and chart
                // reports.
                var msg = "Vous devez sélectionner exactement un groupe lorsque vous voulez sortir un graphique";
                if (Langue.IsAnglais())
                    msg = "You must select exactly one group when you want to output a chart";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
            }
            else if (rdnTravauxEnCours.Checked && dtpAu.DateTime.Date == new DateTime().Date)
            {
                // Work in progress needs only the end date, which becomes the @date cut-off in its
                // SQL. The start date is not checked for this report.
                var msg = "Vous devez sélectionner une date";
                if (Langue.IsAnglais())
                    msg = "You must select a date";
                System.Windows.Forms.MessageBox.Show(msg, "Attention");
            }
            else
            {
                // This is only a warning; report generation continues after it is shown.
                if ((rdnRistourne.Checked || rdnReferencement.Checked) && chkFacturesEntierementPayees.Checked)
                {
                    // The message text is one of two constants picked by language. Closing the box
                    // with OK lets report generation continue.
                    MessageBox.Show(Langue.IsAnglais() ? MSG_FACTURE_PAYER_AN : MSG_FACTURE_PAYER_FR, "Attention", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                // The waiting cursor stays on until a report branch resets it to Default once its
                // preview is built.
                this.Cursor = Cursors.AppStarting;

                // lstGr collects the chosen grouping axes in list-view order, each with a Niveau
                // level. Later code sorts it by that level before enabling report group headers.
                List<frmStatistiqueVente2.Group> lstGr = new List<frmStatistiqueVente2.Group>();
                // Niveau counts down from the last index, so the first listed group gets the
                // highest level. Example: 3 groups get levels 2, 1, 0.
                int count = lstViewGroupSelectionne.Items.Count - 1;
                // The items are read in display order, so the first item shown gets the highest
                // level and becomes the outermost grouping once lstGr is sorted by Niveau.
                foreach (ListViewItem item in lstViewGroupSelectionne.Items)
                {
                    // Every selected item's Tag must match a loaded group. Otherwise Find returns
                    // null and setting Niveau throws.
                    var gr = lstGroups.Find(gr => gr.IdGroup == (int)item.Tag);
                    gr.Niveau = count;
                    lstGr.Add(gr);
                    count--;
                }

                // The company name for the header comes from a new InfoCompagnie instance.
                InfoCompagnie infoComp = new InfoCompagnie();
                // One header object feeds every report built below. Some branches later overwrite
                // Title, Branch or StrEnDateDu on it before building their report.
                ReportHeader rptHeader = new ReportHeader();
                rptHeader.Company = infoComp.Nom;
                // With a single active branch, the header uses the active branch instead of the
                // combo text.
                if (Singleton.GetInstance.LstSuccursales.Count(s => s.statut) == 1)
                    rptHeader.Branch = Singleton.GetInstance.SuccursaleActive.nom.ToLowerFirstLetterCapitalize();
                else
                    rptHeader.Branch = cmbSuccursale.Text.ToLowerFirstLetterCapitalize();
                // The header keeps the full DateTime values from the pickers, while the SQL
                // parameters further down use only the date part.
                rptHeader.FromDate = dtpDu.DateTime;
                rptHeader.ToDate = dtpAu.DateTime;
                // The product bounds are trimmed here the same way as the @prodDe and @prodA
                // parameters, so the header shows exactly the values used for filtering.
                rptHeader.ProduitDe = txtProduitDe.Text.Trim();
                rptHeader.ProduitA = txtProduitA.Text.Trim();
                // These two flags record checkbox states for the report. The work-in-progress SQL
                // also reads the same checkboxes directly to add its client-type filter and inner
                // project join.
                rptHeader.FiltrerParCompagnie = chkFiltrerParCompagnie.Checked;
                rptHeader.InclutSeulementProjet = chkSeulementProjet.Checked;
                // Index 0 of these combos means no filter, so the matching header field is left
                // unset rather than showing the placeholder text.
                if (cmbVendeur.SelectedIndex > 0)
                    rptHeader.Salesperson = cmbVendeur.Text;
                if (cmbCategorieA.SelectedIndex > 0)
                    rptHeader.CategorieA = cmbCategorieA.Text;
                if (cmbCategorieDe.SelectedIndex > 0)
                    rptHeader.CategorieDe = cmbCategorieDe.Text;
                // When neither installation radio is checked, Installation stays unset and the
                // header shows no installation filter.
                if (rdnAvecInstallations.Checked)
                    rptHeader.Installation = Langue.IsAnglais() ? "With installation" : "Avec installation";
                else if (rdnSansInstallations.Checked)
                    rptHeader.Installation = Langue.IsAnglais() ? "Without installation" : "Sans installation";
                // The status label wording follows the same shipped-versus-issued mode that later
                // decides each purchase agreement's status, so the header matches the filter
                // applied to the rows.
                if (chkQteReelleExp.Checked)
                {
                    // These nested if/else statements have no braces. Each language test pairs
                    // with its own else, and the status tests chain through else-if, so at most
                    // one label is written.
                    if (rdnStatutsPartiellementLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "P.S. partially shipped";
                        else
                            rptHeader.Statut = "B.P partiellement expédié";
                    else if (rdnStatutsEntierementLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "P.S. entirely shipped";
                        else
                            rptHeader.Statut = "B.P. entièrement expédié";
                    else if (rdnStatutsNonLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "No P.S. shipped from P.S. issued"; else
                            rptHeader.Statut = "Aucun B.P. expédié des B.P. émis";
                }
                else
                {
                    // Issued mode uses "émis"/"issued" wording. It is the counterpart of the
                    // shipped-mode labels above and matches the issued-quantity rules used later
                    // on the statuses.
                    if (rdnStatutsPartiellementLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "P.S. partially issued";
                        else
                            rptHeader.Statut = "B.P partiellement émis";
                    else if (rdnStatutsEntierementLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "P.S. entirely issued";
                        else
                            rptHeader.Statut = "B.P. entièrement émis";
                    else if (rdnStatutsNonLivre.Checked)
                        if (Langue.IsAnglais())
                            rptHeader.Statut = "No P.S. issued";
                        else
                            rptHeader.Statut = "Aucun B.P. émis";
                }

                // The supplier found here is reused later: its id becomes @idFourn, and the object
                // is passed to the detailed installer-order report.
                Fournisseur fournisseur = null;
                if (!string.IsNullOrWhiteSpace(txtFournisseur.Text))
                {
                    // An unknown supplier number gives null. The supplier filter is then silently
                    // dropped instead of matching nothing.
                    fournisseur = Singleton.GetInstance.GetDatabase.GetFournisseur.GetFournisseurParNumero(txtFournisseur.Text.Trim());
                    // The header gets the supplier name only when the number matched a record.
                    // Unmatched text leaves Supplier unset.
                    if (fournisseur != null)
                        rptHeader.Supplier = fournisseur.Nom.ToLowerFirstLetterCapitalize();
                }

                // The client found here is reused for the header, the @idClient parameter, the
                // work-in-progress client filter, and the installer-order report layout choice.
                Client client = null;
                if (!string.IsNullOrWhiteSpace(txtClient.Text))
                {
                    // The lookup uses the trimmed client number. When nothing matches, client
                    // stays null and only @numClient is bound later.
                    client = Singleton.GetInstance.GetDatabase.GetClient.GetClientParNumero(txtClient.Text.Trim());
                    // Company clients show their Nom alone, and other client types show Prenom and
                    // Nom joined by a space, before capitalization. Example: a person with Prenom
                    // "marie" and Nom "roy" goes through ToLowerFirstLetterCapitalize as "marie
                    // roy".
                    if (client != null)
                        rptHeader.Customer = ((client.TypeDeClient == Client.TypeClient.compagnie) ? client.Nom : client.Prenom + ' ' + client.Nom).ToLowerFirstLetterCapitalize();
                }

                // The project is identified by the id stored in txtProjet.Tag, not by the box
                // text. A null Tag means no project filter.
                ProjetContracteur projet = null;
                if (txtProjet.Tag != null)
                {
                    // Convert.ToInt32 turns the Tag into the project id. The project found is used
                    // for the header name and, in the work-in-progress SQL, for the @idProj
                    // filter.
                    projet = Singleton.GetInstance.GetDatabase.GetFacturation.GetProjetContracteurParId(Convert.ToInt32(txtProjet.Tag));
                    if (projet != null)
                        rptHeader.ProjectName = projet.Nom.ToLowerFirstLetterCapitalize();
                }

                // The title follows the first checked report radio in the chain. When no radio in
                // the chain is checked, Title keeps whatever value ReportHeader starts with.
                if (Langue.IsAnglais())
                {
                    // English titles. The delivery-slip title comes from the inventory report's
                    // own name helper, so it matches the name used on that form.
                    if (rdnCommission.Checked)
                        rptHeader.Title = "COMMISSIONS REPORT";
                    else if (rdnBonLivraison.Checked)
                        rptHeader.Title = frmRapportInventaire.Rapport.RapportToString(frmRapportInventaire.Rapport.Type.bonsDeLivraison).ToUpper();
                    else if (rdnProvisionTransport.Checked)
                        rptHeader.Title = "Provisions of transport report".ToUpper();
                    else if (rdnAchat.Checked)
                        rptHeader.Title = "Purchases report".ToUpper();
                    else if (rdnPaiementsContractuels.Checked)
                        rptHeader.Title = "Contractual payments report (T5018)".ToUpper();
                    else if (rdnStatutBonDeVente.Checked)
                        rptHeader.Title = "Unbilled purchase agreement status".ToUpper();
                    else if (rdnAchatsVsVentes.Checked)
                        rptHeader.Title = "Purchases vs sales report".ToUpper();
                    else if (rdnTransactionDuJour.Checked)
                        rptHeader.Title = "Daily transactions".ToUpper();
                    else if (rdnCommandePoseur.Checked)
                        rptHeader.Title = "Installer work order".ToUpper();
                    else if (rdnAttributionHeures.Checked)
                        rptHeader.Title = "Assignment of hours".ToUpper();
                    else if (rdnReferencement.Checked)
                        rptHeader.Title = "Referral Volume Rebate && Kickback".ToUpper();
                    else if (rdnRistourne.Checked)
                        rptHeader.Title = "Customer Volume Rebate && Kickback".ToUpper();
                    else if (rdnTravauxEnCours.Checked)
                        rptHeader.Title = "Work in progress".ToUpper();
                }
                else
                {
                    // French titles, chosen with the same radio tests as the English branch.
                    if (rdnCommission.Checked)
                        rptHeader.Title = "RAPPORT DES COMMISSIONS";
                    else if (rdnBonLivraison.Checked)
                        rptHeader.Title = frmRapportInventaire.Rapport.RapportToString(frmRapportInventaire.Rapport.Type.bonsDeLivraison).ToUpper();
                    else if (rdnProvisionTransport.Checked)
                        rptHeader.Title = "Rapport des provisions de transport".ToUpper();
                    else if (rdnAchat.Checked)
                        rptHeader.Title = "Rapport des achats".ToUpper();
                    else if (rdnPaiementsContractuels.Checked)
                        rptHeader.Title = "Rapport des paiements contractuels (T5018)".ToUpper();
                    else if (rdnStatutBonDeVente.Checked)
                        rptHeader.Title = "Statut des bons de vente non facturés".ToUpper();
                    else if (rdnAchatsVsVentes.Checked)
                        rptHeader.Title = "Rapport des achats vs ventes".ToUpper();
                    else if (rdnTransactionDuJour.Checked)
                        rptHeader.Title = "Transactions du jour".ToUpper();
                    else if (rdnCommandePoseur.Checked)
                        rptHeader.Title = "Commande fournisseur de service".ToUpper();
                    else if (rdnAttributionHeures.Checked)
                        rptHeader.Title = "Attribution des heures".ToUpper();
                    else if (rdnTravauxEnCours.Checked)
                        rptHeader.Title = "Travaux en cours".ToUpper();
                    else if (rdnReferencement.Checked)
                        rptHeader.Title = "Ristourne aux référents".ToUpper();
                    else if (rdnRistourne.Checked)
                        rptHeader.Title = "Ristourne aux clients".ToUpper();
                }

                // The result lists start as null, and only the list for the selected report is
                // filled by the query chain below. Each report branch reads only its own list. The
                // category names stay empty unless a category is selected, and they are passed on
                // to XtraProvision.
                string nomCategorieDe = string.Empty, nomCategorieA = string.Empty;
                List<InvoiceDetail> invoiceDetails = null;
                List<Achat> achat = null;
                List<StatutBV> statuts = null;
                List<AchatVsVente> achatVsVente = null;
                List<Transaction.DuJour> lstTransaction = null;
                List<PayerAuFS> lstPaiement = null;
                List<CommandePoseur> lstCommandePoseur = null;
                // The connection is disposed when this block ends. Every Dapper query materializes
                // its rows with ToList inside the block, so report building after it no longer
                // needs the connection.
                using (var gestionConn = new MySqlConnector.MySqlConnection(Util.GetConnectionString()))
                {
                    // Each optional filter adds its parameter only when that filter is set. @du
                    // and @au are always added, whatever the report.
                    DynamicParameters param = new DynamicParameters();
                    // Each installation status id is found by matching the enum's number against
                    // the loaded status list, so the parameters carry database ids rather than
                    // enum numbers.
                    if (rdnBonLivraison.Checked)
                    {
                        // The installation status ids are looked up by their enum number. A
                        // missing status makes Find return null and .Id throws.
                        param.Add("@enAtt", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.enAttente).Id, DbType.Int32, ParameterDirection.Input);
                        param.Add("@cmpl", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.completee).Id, DbType.Int32, ParameterDirection.Input);
                        param.Add("@exp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.expediee).Id, DbType.Int32, ParameterDirection.Input);
                        param.Add("@ann", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.annulee).Id, DbType.Int32, ParameterDirection.Input);
                        param.Add("@pexp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.partiellementEXP).Id, DbType.Int32, ParameterDirection.Input);
                        param.Add("@ppp", Singleton.GetInstance.LstStatutInstallation.Find(s => s.Numero == (int)Installation.StatutEnum.partiellementPP).Id, DbType.Int32, ParameterDirection.Input);
                    }
                    // DbType.Date with .Date drops the time of day, so the range runs from the
                    // start date to the end date at day granularity.
                    param.Add("@du", dtpDu.DateTime.Date, DbType.Date, ParameterDirection.Input);
                    param.Add("@au", dtpAu.DateTime.Date, DbType.Date, ParameterDirection.Input);
                    // The product bounds are trimmed the same way as in the header.
                    if (!string.IsNullOrWhiteSpace(txtProduitDe.Text))
                        param.Add("@prodDe", txtProduitDe.Text.Trim(), DbType.String, ParameterDirection.Input);
                    if (!string.IsNullOrWhiteSpace(txtProduitA.Text))
                        param.Add("@prodA", txtProduitA.Text.Trim(), DbType.String, ParameterDirection.Input);
                    // Index 0 means all branches, so @succ is bound only for a real choice.
                    // SelectedValue is converted to the branch id.
                    if (cmbSuccursale.SelectedIndex > 0)
                        param.Add("@succ", Convert.ToInt32(cmbSuccursale.SelectedValue), DbType.Int32, ParameterDirection.Input);
                    // The salesperson id comes from the combo's SelectedValue. Index 0 means all
                    // salespeople.
                    if (cmbVendeur.SelectedIndex > 0)
                        param.Add("@idUser", Convert.ToInt32(cmbVendeur.SelectedValue), DbType.Int32, ParameterDirection.Input);
                    // Find must match the combo's SelectedValue, or reading Code throws.
                    if (cmbCategorieDe.SelectedIndex > 0)
                    {
                        // The selected category's Code, not its id, is both kept for XtraProvision
                        // and bound as @deCat.
                        Categories categorieDe = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieDe.SelectedValue));
                        nomCategorieDe = categorieDe.Code;
                        param.Add("@deCat", categorieDe.Code, DbType.String, ParameterDirection.Input);
                    }
                    if (cmbCategorieA.SelectedIndex > 0)
                    {
                        // The upper category bound works the same way and gives nomCategorieA and
                        // @aCat.
                        Categories categorieA = Singleton.GetInstance.LstCategories2.Find(c => c.IdCategorie == Convert.ToInt32(cmbCategorieA.SelectedValue));
                        nomCategorieA = categorieA.Code;
                        param.Add("@aCat", categorieA.Code, DbType.String, ParameterDirection.Input);
                    }
                    // A supplier number typed without a match leaves fournisseur null, so no
                    // @idFourn parameter is added.
                    if (!string.IsNullOrWhiteSpace(txtFournisseur.Text) && fournisseur != null)
                    {
                        param.Add("@idFourn", fournisseur.IdFournisseur, DbType.Int32, ParameterDirection.Input);
                    }
                    // @numClient is bound whenever text is entered, but @idClient only when the
                    // client number was found.
                    if (!string.IsNullOrWhiteSpace(txtClient.Text))
                    {
                        // The typed number is trimmed and bound as text even when no client record
                        // matched it.
                        param.Add("@numClient", txtClient.Text.Trim(), DbType.String, ParameterDirection.Input);
                        if (client != null)
                            param.Add("@idClient", client.IdClient, DbType.Int32, ParameterDirection.Input);
                    }
                    // The transaction reference box is read as an integer reference, not as an id.
                    // The matching transaction's id is what gets bound.
                    if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text))
                    {
                        // A non-numeric reference stays at 0 and the transaction filter is
                        // skipped. A number too large for Int32 raises OverflowException, which is
                        // not caught.
                        int refTransac = 0;
                        // A FormatException from non-numeric text is swallowed, which leaves
                        // refTransac at 0.
                        try
                        { refTransac = Convert.ToInt32(txtTransactionClient.Text.Trim()); }
                        catch (FormatException) { }
                        // Zero and negative references skip the lookup, so no @idTransac is bound
                        // for them.
                        if (refTransac > 0)
                        {
                            // The transaction's internal id is bound only when the reference
                            // matched a record.
                            var transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refTransac);
                            if (transac != null)
                                param.Add("@idTransac", transac.IdTransaction, DbType.Int32, ParameterDirection.Input);
                        }
                    }
                    // Both installer-order reports use the same query. Only the order type
                    // parameter tells them apart.
                    if (rdnCommandePoseur.Checked)
                        param.Add("@typeCommandeFS", (int)Entites.CommandePoseur.Type.commande, DbType.Int16, ParameterDirection.Input);
                    // The two installer-order radios share GetQueryCommandePoseur. The type sent
                    // in @typeCommandeFS, work orders or hours, decides which rows that query
                    // returns.
                    if (rdnAttributionHeures.Checked)
                        param.Add("@typeCommandeFS", (int)Entites.CommandePoseur.Type.heure, DbType.Int16, ParameterDirection.Input);

                    // The connection was just created, so this opens it once for the single query
                    // run below.
                    if (gestionConn.State == ConnectionState.Closed)
                        gestionConn.Open();

                    // Exactly one branch of this chain runs. For transport provisions and
                    // purchases, chkGraphique picks between the tabular query builder and the
                    // chart query builder.
                    if (rdnCommission.Checked)
                    {
                        // The commission rows are materialized with ToList so whole invoices can
                        // be removed from the list below.
                        invoiceDetails = gestionConn.Query<InvoiceDetail>(GetQueryCommission(), param, commandType: CommandType.Text).ToList();
                        // Unpaid invoices are found per invoice number, then all their lines are
                        // removed. Commission checks go through GetDatabase, while the rebate
                        // reports use a separate accounting connection through GetDatabase2.
                        if (chkFacturesEntierementPayees.Checked)
                        {
                            // Unpaid invoice numbers are gathered first and removed afterward, so
                            // invoiceDetails is not changed while its groups are being read.
                            var lstFactures = new List<string>();
                            foreach (var facGr in invoiceDetails.GroupBy(c => c.NumeroFacture))
                            {
                                // The payment check runs once per distinct invoice number, not
                                // once per line. Each check is its own database call through
                                // GetDatabase.
                                if (!Singleton.GetInstance.GetDatabase.GetFacturation.EstEntierementPaye(facGr.Key))
                                    lstFactures.Add(facGr.Key);
                            }
                            foreach (string noFact in lstFactures)
                            {
                                // RemoveAll drops every line of an unpaid invoice. Example:
                                // invoice A with three lines, one of them unpaid at invoice level,
                                // loses all three lines.
                                invoiceDetails.RemoveAll(c => c.NumeroFacture == noFact);
                            }
                        }
                    }
                    else if (rdnReferencement.Checked)
                    {
                        // The referral rows go through the same fully-paid filter as commissions.
                        // Here the check runs on the accounting connection, which is opened once
                        // and whose command is passed to each call.
                        invoiceDetails = gestionConn.Query<InvoiceDetail>(GetQueryReferencement(), param, commandType: CommandType.Text).ToList();
                        if (chkFacturesEntierementPayees.Checked)
                        {
                            var lstFactures = new List<string>();
                            // The accounting connection is opened once for all the per-invoice
                            // checks. If a check throws, it is neither closed nor disposed.
                            Connexion acombaConn = new Connexion();
                            // The accounting connection must be open before the loop, because
                            // EstEntierementPaye receives its command and runs on it.
                            acombaConn.MySqlCommande.Connection.Open();
                            foreach (var facGr in invoiceDetails.GroupBy(c => c.NumeroFacture))
                            {
                                // An invoice that is not fully paid by the accounting data is
                                // added to the removal list.
                                if (!Singleton.GetInstance.GetDatabase2.GetFacturation.EstEntierementPaye(acombaConn.MySqlCommande, facGr.Key))
                                    lstFactures.Add(facGr.Key);
                            }
                            // The accounting connection is closed and disposed only after every
                            // invoice has been checked.
                            acombaConn.MySqlCommande.Connection.Close();
                            acombaConn.Dispose();
                            foreach (string noFact in lstFactures)
                            {
                                invoiceDetails.RemoveAll(c => c.NumeroFacture == noFact);
                            }
                        }
                        // Late-payment exclusion runs after the fully-paid filter, on the invoices
                        // that are left.
                        if (chkExclureFactPaiementEnRetard.Checked)
                        {
                            // This is a second pass with a fresh accounting connection. It runs on
                            // the invoices left by the fully-paid filter.
                            var lstFactures = new List<string>();
                            Connexion acombaConn = new Connexion();
                            acombaConn.MySqlCommande.Connection.Open();
                            foreach (var facGr in invoiceDetails.GroupBy(c => c.NumeroFacture))
                            {
                                // An invoice with at least one late payment, as reported by
                                // ContientPaiementEnRetard, is removed entirely.
                                if (Singleton.GetInstance.GetDatabase2.GetFacturation.ContientPaiementEnRetard(acombaConn.MySqlCommande, facGr.Key))
                                    lstFactures.Add(facGr.Key);
                            }
                            acombaConn.MySqlCommande.Connection.Close();
                            acombaConn.Dispose();
                            foreach (string noFact in lstFactures)
                            {
                                invoiceDetails.RemoveAll(c => c.NumeroFacture == noFact);
                            }
                        }
                    }
                    else if (rdnRistourne.Checked)
                    {
                        // Customer rebates use the same two filters as referrals, in the same
                        // order: fully-paid first, then late-payment exclusion.
                        invoiceDetails = gestionConn.Query<InvoiceDetail>(GetQueryRistourne(), param, commandType: CommandType.Text).ToList();
                        if (chkFacturesEntierementPayees.Checked)
                        {
                            var lstFactures = new List<string>();
                            Connexion acombaConn = new Connexion();
                            acombaConn.MySqlCommande.Connection.Open();
                            foreach (var facGr in invoiceDetails.GroupBy(c => c.NumeroFacture))
                            {
                                if (!Singleton.GetInstance.GetDatabase2.GetFacturation.EstEntierementPaye(acombaConn.MySqlCommande, facGr.Key))
                                    lstFactures.Add(facGr.Key);
                            }
                            acombaConn.MySqlCommande.Connection.Close();
                            acombaConn.Dispose();
                            foreach (string noFact in lstFactures)
                            {
                                invoiceDetails.RemoveAll(c => c.NumeroFacture == noFact);
                            }
                        }
                        if (chkExclureFactPaiementEnRetard.Checked)
                        {
                            var lstFactures = new List<string>();
                            Connexion acombaConn = new Connexion();
                            acombaConn.MySqlCommande.Connection.Open();
                            foreach (var facGr in invoiceDetails.GroupBy(c => c.NumeroFacture))
                            {
                                if (Singleton.GetInstance.GetDatabase2.GetFacturation.ContientPaiementEnRetard(acombaConn.MySqlCommande, facGr.Key))
                                    lstFactures.Add(facGr.Key);
                            }
                            acombaConn.MySqlCommande.Connection.Close();
                            acombaConn.Dispose();
                            foreach (string noFact in lstFactures)
                            {
                                invoiceDetails.RemoveAll(c => c.NumeroFacture == noFact);
                            }
                        }
                    }
                    else if (rdnProvisionTransport.Checked && !chkGraphique.Checked)
                    {
                        // Tabular transport provisions come from GetQueryProvisionV2, which takes
                        // no group list.
                        achat = gestionConn.Query<Achat>(GetQueryProvisionV2(), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnProvisionTransport.Checked && chkGraphique.Checked)
                    {
                        // The chart query takes lstGr, which the validation limited to exactly one
                        // group.
                        achat = gestionConn.Query<Achat>(GetQueryProvisionGraph(lstGr), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchat.Checked && !chkGraphique.Checked)
                    {
                        // Unlike provisions, the tabular purchase query also receives lstGr.
                        achat = gestionConn.Query<Achat>(GetQueryAchat(lstGr), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchat.Checked && chkGraphique.Checked)
                    {
                        achat = gestionConn.Query<Achat>(GetQueryAchatGraph(lstGr), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnStatutBonDeVente.Checked)
                    {
                        // Unbilled purchase-agreement rows are loaded raw here. Their status is
                        // computed in memory further down.
                        statuts = gestionConn.Query<StatutBV>(GetQueryStatutsDesBonsDeVente(), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnAchatsVsVentes.Checked)
                    {
                        // Purchases-versus-sales rows share the in-memory group filtering below
                        // with the purchase lists.
                        achatVsVente = gestionConn.Query<AchatVsVente>(GetQueryAchatVsVente(), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnTransactionDuJour.Checked)
                    {
                        // Daily transactions are passed to their report without further filtering.
                        lstTransaction = gestionConn.Query<Transaction.DuJour>(GetQueryTransactionDuJour(), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnPaiementsContractuels.Checked)
                    {
                        // Contractual payments are passed to their report without further
                        // filtering.
                        lstPaiement = gestionConn.Query<PayerAuFS>(GetQueryPaiementContractuel(), param, commandType: CommandType.Text).ToList();
                    }
                    else if (rdnCommandePoseur.Checked || rdnAttributionHeures.Checked)
                    {
                        // The same rows feed both the per-supplier summary and the detailed
                        // report, and later the pay-marking step.
                        lstCommandePoseur = gestionConn.Query<CommandePoseur>(GetQueryCommandePoseur(), param, commandType: CommandType.Text).ToList();
                    }
                }

                // Empty values are removed, then any group value the user unchecked. Only one of
                // achat or achatVsVente is filled in a given run.
                if (rdnProvisionTransport.Checked || rdnAchat.Checked || rdnAchatsVsVentes.Checked)
                {
                    // RemoveEmptyValue is given the chosen groups along with whichever list was
                    // filled, so it removes empty values with the grouping in mind.
                    if (achat != null)
                        MethodesRapport.RemoveEmptyValue(achat, lstGr);
                    else if (achatVsVente != null)
                        MethodesRapport.RemoveEmptyValue(achatVsVente, lstGr);
                    // lstSelection holds the group values the user can check or uncheck. A null or
                    // empty list means every value is kept.
                    if (lstSelection != null && lstSelection.Count > 0)
                    {
                        // Each unchecked value removes every row whose matching property equals
                        // its ID. Example: an unchecked fournisseur entry with ID 12 removes all
                        // rows with FournisseurID 12.
                        foreach (var select in lstSelection.FindAll(s => s.Selectionner == false))
                        {
                            // The switch maps each group kind to the row property it filters. A
                            // group kind not listed among the cases removes nothing.
                            switch (select.Group)
                            {
                                // A year entry compares against the row's Annee value.
                                case frmStatistiqueVente2.EnumGroup.annee:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.Annee == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.Annee == select.ID);
                                    break;

                                // A month entry compares against Mois only, so one month number
                                // removes that month in every year left in the list.
                                case frmStatistiqueVente2.EnumGroup.mois:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.Mois == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.Mois == select.ID);
                                    break;

                                // A week entry compares against Semaine only, so a week number
                                // removes that week across every year.
                                case frmStatistiqueVente2.EnumGroup.semaine:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.Semaine == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.Semaine == select.ID);
                                    break;

                                // Category, supplier and product entries compare against the row's
                                // matching id property.
                                case frmStatistiqueVente2.EnumGroup.categorie:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.CategorieID == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.CategorieID == select.ID);
                                    break;

                                case frmStatistiqueVente2.EnumGroup.fournisseur:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.FournisseurID == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.FournisseurID == select.ID);
                                    break;

                                case frmStatistiqueVente2.EnumGroup.produit:
                                    if (achat != null)
                                        achat.RemoveAll(inv => inv.ProduitID == select.ID);
                                    else if (achatVsVente != null)
                                        achatVsVente.RemoveAll(inv => inv.ProduitID == select.ID);
                                    break;
                            }
                        }
                    }
                }

                // Report building runs in the same radio order as the queries. Each branch creates
                // its report, resets the cursor and shows a non-modal preview.
                if (rdnCommission.Checked)
                {
                    // Summary wins over group-by-invoice, and detailed is the fallback. Example:
                    // summary checked with group-by-invoice also checked still gives the summary
                    // layout.
                    XtraCommission.Affichage affichage;
                    if (rdnSommaire.Checked)
                        affichage = XtraCommission.Affichage.sommaire;
                    else if (chkGroupeParFacture.Checked)
                        affichage = XtraCommission.Affichage.facture;
                    else
                        affichage = XtraCommission.Affichage.detaille;

                    // The report takes the header, the filtered invoice lines and the layout
                    // choice.
                    XtraCommission xtra = new XtraCommission(rptHeader, invoiceDetails, affichage);
                    // Summary hides the invoice group header and the salesperson totals table and
                    // cancels the detail band. Detailed hides only the invoice header.
                    // Group-by-invoice keeps the invoice header and cancels the detail band.
                    if (rdnSommaire.Checked)
                    {
                        xtra.DisableFactureGroupHeader();
                        xtra.DisableTblTotauxVendeur();
                        xtra.CancelDetailBand = true;
                    }
                    else if (rdnDetaille.Checked)
                        xtra.DisableFactureGroupHeader();
                    else if (chkGroupeParFacture.Checked)
                        xtra.CancelDetailBand = true;

                    // CreateDocument builds the pages before the preview form receives the report.
                    xtra.CreateDocument();
                    // The cursor is restored before the non-modal preview opens.
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnRistourne.Checked)
                {
                    // Customer rebates use the same three layouts and band switches as
                    // commissions, on the rebate report class.
                    XtraRistourne.Affichage affichage;
                    if (rdnSommaire.Checked)
                        affichage = XtraRistourne.Affichage.sommaire;
                    else if (chkGroupeParFacture.Checked)
                        affichage = XtraRistourne.Affichage.facture;
                    else
                        affichage = XtraRistourne.Affichage.detaille;

                    XtraRistourne xtra = new XtraRistourne(rptHeader, invoiceDetails, affichage);
                    if (rdnSommaire.Checked)
                    {
                        xtra.DisableFactureGroupHeader();
                        xtra.DisableTblTotauxVendeur();
                        xtra.CancelDetailBand = true;
                    }
                    else if (rdnDetaille.Checked)
                        xtra.DisableFactureGroupHeader();
                    else if (chkGroupeParFacture.Checked)
                        xtra.CancelDetailBand = true;
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnReferencement.Checked)
                {
                    // Referral rebates use the same three layouts and band switches, on the
                    // referral report class.
                    XtraReferencement.Affichage affichage;
                    if (rdnSommaire.Checked)
                        affichage = XtraReferencement.Affichage.sommaire;
                    else if (chkGroupeParFacture.Checked)
                        affichage = XtraReferencement.Affichage.facture;
                    else
                        affichage = XtraReferencement.Affichage.detaille;

                    XtraReferencement xtra = new XtraReferencement(rptHeader, invoiceDetails, affichage);
                    if (rdnSommaire.Checked)
                    {
                        xtra.DisableFactureGroupHeader();
                        xtra.DisableTblTotauxVendeur();
                        xtra.CancelDetailBand = true;
                    }
                    else if (rdnDetaille.Checked)
                        xtra.DisableFactureGroupHeader();
                    else if (chkGroupeParFacture.Checked)
                        xtra.CancelDetailBand = true;
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnBonLivraison.Checked)
                {
                    // The delivery-slip header shows the current date as a long date, not the
                    // dates picked on the form.
                    rptHeader.StrEnDateDu = (Langue.IsAnglais() ? "Preparation slip generated until " : "Bon de préparation généré en date du ") + System.DateTime.Now.ToLongDateString();

                    // The unshipped product list is built by MethodesRapport from the current time
                    // and the branch combo's value, ordered by delivery or pickup date. The
                    // parameters bound on gestionConn are not used for it.
                    var listeLivraison = MethodesRapport.GetProduitsNonExp(System.DateTime.Now, Convert.ToInt32(cmbSuccursale.SelectedValue), 0, false, MethodesRapport.OrdonnerPar.dateLivaisonOuCueillette);
                    XtraLivraisonsNonExpediees xtra = new XtraLivraisonsNonExpediees(rptHeader, listeLivraison);
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnProvisionTransport.Checked)
                {
                    if (!chkGraphique.Checked)
                    {
                        // The provision report receives the filtered rows and the filter values
                        // for its header area: branch value, whether a supplier was typed,
                        // category codes (empty when none chosen) and product bounds. The last
                        // argument picks provision mode.
                        XtraProvision xtra = new XtraProvision(rptHeader, achat, Convert.ToInt32(cmbSuccursale.SelectedValue), !string.IsNullOrWhiteSpace(txtFournisseur.Text), nomCategorieDe, nomCategorieA, txtProduitDe.Text.Trim(), txtProduitA.Text.Trim(), XtraProvision.Rapport.provision);
                        // All groups are disabled first, so only the headers enabled below appear.
                        xtra.DisableAllGroups();
                        // The provision column layout is applied after the groups are reset and
                        // before any header is enabled.
                        xtra.SetLayoutProvision();
                        // With no grouping, group header 0 is used alone and its footer is hidden.
                        if (lstGr.Count == 0)
                        {
                            // Header 0 is used when the user picked no grouping at all.
                            xtra.EnableGroupHeader(0);
                            xtra.DisableAucunFooter();
                        }
                        else
                        {
                            // Groups are sorted by level before their headers are enabled, so the
                            // header nesting follows the selection order.
                            lstGr = lstGr.OrderBy(g => g.Niveau).ToList();
                            // Each header is enabled by its group id, in ascending Niveau order
                            // after the sort above.
                            foreach (var gr in lstGr)
                                xtra.EnableGroupHeader(gr.IdGroup);
                            // The group count is passed so the report can set the nesting levels
                            // of the headers just enabled.
                            xtra.AdjustGroupHeaderLevel(lstGr.Count);
                        }
                        // The checked page-break items come back as a comma-separated string of
                        // group ids. Each id must parse as an integer.
                        string cmbValue = (string)cmbPageBreak.Properties.GetCheckedItems();
                        // An empty string means no page breaks were requested.
                        if (!string.IsNullOrWhiteSpace(cmbValue))
                        {
                            // Each piece is converted with Convert.ToInt32, which accepts leading
                            // or trailing spaces, so ids like "2, 5" parse as 2 and 5.
                            string[] tab = cmbValue.Split(',');
                            foreach (string s in tab)
                                xtra.EnableGroupHeaderPageBreak(Convert.ToInt32(s));
                        }
                        xtra.CreateDocument();
                        this.Cursor = Cursors.Default;
                        frmPrint frmPrint = new frmPrint(xtra);
                        frmPrint.Show();
                    }
                    else
                    {
                        // The chart version takes the raw group list and enables no headers or
                        // page breaks. Its single group comes from the validation.
                        XtraProvisionGraph xtra = new XtraProvisionGraph(rptHeader, achat, lstGr, XtraProvisionGraph.Rapport.provision);
                        xtra.CreateDocument();
                        this.Cursor = Cursors.Default;
                        frmPrint frmPrint = new frmPrint(xtra);
                        frmPrint.Show();
                    }
                }
                else if (rdnAchat.Checked)
                {
                    if (!chkGraphique.Checked)
                    {
                        // Purchases use the same report class as provisions, in purchase mode.
                        XtraProvision xtra = new XtraProvision(rptHeader, achat, Convert.ToInt32(cmbSuccursale.SelectedValue), !string.IsNullOrWhiteSpace(txtFournisseur.Text), nomCategorieDe, nomCategorieA, txtProduitDe.Text.Trim(), txtProduitA.Text.Trim(), XtraProvision.Rapport.achat);
                        xtra.DisableAllGroups();
                        // Product-level detail is turned on when any selected group is the product
                        // kind. The flag is set before SetLayoutAchat runs.
                        if (lstGr.Count(g => g.enumGroup == frmStatistiqueVente2.EnumGroup.produit) > 0)
                            xtra.groupeParProduit = true;
                        // The purchase layout is applied before group headers are enabled, in the
                        // same order as the provision branch.
                        xtra.SetLayoutAchat();
                        if (lstGr.Count == 0)
                        {
                            xtra.EnableGroupHeader(0);
                            xtra.DisableAucunFooter();
                        }
                        else
                        {
                            lstGr = lstGr.OrderBy(g => g.Niveau).ToList();
                            foreach (var gr in lstGr)
                                xtra.EnableGroupHeader(gr.IdGroup);
                            xtra.AdjustGroupHeaderLevel(lstGr.Count);
                        }
                        // Page breaks are parsed exactly as in the provision branch.
                        string cmbValue = (string)cmbPageBreak.Properties.GetCheckedItems();
                        if (!string.IsNullOrWhiteSpace(cmbValue))
                        {
                            string[] tab = cmbValue.Split(',');
                            foreach (string s in tab)
                                xtra.EnableGroupHeaderPageBreak(Convert.ToInt32(s));
                        }
                        xtra.CreateDocument();
                        this.Cursor = Cursors.Default;
                        frmPrint frmPrint = new frmPrint(xtra);
                        frmPrint.Show();
                    }
                    else
                    {
                        // The purchase chart uses the same chart class as provisions, in purchase
                        // mode.
                        XtraProvisionGraph xtra = new XtraProvisionGraph(rptHeader, achat, lstGr, XtraProvisionGraph.Rapport.achat);
                        // The chart's product flag is set when the single selected group is the
                        // product kind.
                        if (lstGr.Count(g => g.enumGroup == frmStatistiqueVente2.EnumGroup.produit) > 0)
                            xtra.GroupeParProduit = true;
                        xtra.CreateDocument();
                        this.Cursor = Cursors.Default;
                        frmPrint frmPrint = new frmPrint(xtra);
                        frmPrint.Show();
                    }
                }
                else if (rdnPaiementsContractuels.Checked)
                {
                    // Contractual payments pick summary or detailed layout from the radios. With
                    // neither checked, the report keeps its default layout.
                    XtraPayerAuFS xtra = new XtraPayerAuFS(rptHeader, lstPaiement);
                    if (rdnSommaire.Checked)
                        xtra.SetLayoutSommaire();
                    else if (rdnDetaille.Checked)
                        xtra.SetLayoutDetaille();
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnT5018Gouvernement.Checked)
                    GenererT5018Gouv();
                else if (rdnT5018Perso.Checked)
                    GenererT5018Perso();
                else if (rdnStatutBonDeVente.Checked)
                {
                    // Status follows the quantity really shipped or the quantity issued, depending
                    // on the checkbox. Example (shipped mode): real 0 with issued 5 is not
                    // shipped. Real 5, issued 5 and reserved 0 is fully shipped.
                    foreach (var s in statuts)
                    {
                        // Shipped mode compares the quantity really shipped with the issued and
                        // reserved quantities. Example: real 3 with issued 5 is partial because
                        // the two differ, and real 0 with issued 0 falls through to na.
                        if (chkQteReelleExp.Checked)
                        {
                            if (s.QteReelleExp == 0 && s.QteExp > 0)
                                s.Statut = StatutBV.StatutDuBV.nLivre;
                            else if (s.QteReelleExp > 0 && (s.QteRes > 0 || s.QteExp != s.QteReelleExp))
                                s.Statut = StatutBV.StatutDuBV.pLivre;
                            else if (s.QteReelleExp > 0 && s.QteRes == 0 && s.QteExp == s.QteReelleExp)
                                s.Statut = StatutBV.StatutDuBV.eLivre;
                            else
                                s.Statut = StatutBV.StatutDuBV.na;
                        }
                        else
                        {
                            // Issued mode: nothing issued is not shipped, issued with some still
                            // reserved is partial, and issued with none reserved is complete.
                            if (s.QteExp == 0)
                                s.Statut = StatutBV.StatutDuBV.nLivre;
                            else if (s.QteExp > 0 && s.QteRes > 0)
                                s.Statut = StatutBV.StatutDuBV.pLivre;
                            else if (s.QteExp > 0 && s.QteRes == 0)
                                s.Statut = StatutBV.StatutDuBV.eLivre;
                            else
                                s.Statut = StatutBV.StatutDuBV.na;
                        }
                        // Each row records which mode set its status, so the report can label
                        // quantities to match.
                        s.SelonQteExpedie = chkQteReelleExp.Checked;
                    }

                    // The status radio keeps only one status. With none checked, every row is
                    // kept, na rows included.
                    if (rdnStatutsPartiellementLivre.Checked)
                        statuts = statuts.FindAll(st => st.Statut == StatutBV.StatutDuBV.pLivre);
                    else if (rdnStatutsEntierementLivre.Checked)
                        statuts = statuts.FindAll(st => st.Statut == StatutBV.StatutDuBV.eLivre);
                    else if (rdnStatutsNonLivre.Checked)
                        statuts = statuts.FindAll(st => st.Statut == StatutBV.StatutDuBV.nLivre);

                    // The report also receives the mode flag, so its columns match the status
                    // rules used above.
                    XtraStatutBV xtra = new XtraStatutBV(rptHeader, statuts, chkQteReelleExp.Checked);
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnAchatsVsVentes.Checked)
                {
                    // Purchases versus sales uses the same group-header and page-break setup as
                    // provisions and purchases.
                    XtraAchatVsVente xtra = new XtraAchatVsVente(rptHeader, achatVsVente);
                    xtra.DisableAllGroups();
                    if (lstGr.Count == 0)
                    {
                        xtra.EnableGroupHeader(0);
                        xtra.DisableAucunFooter();
                    }
                    else
                    {
                        lstGr = lstGr.OrderBy(g => g.Niveau).ToList();
                        foreach (var gr in lstGr)
                        {
                            xtra.EnableGroupHeader(gr.IdGroup);
                        }
                        xtra.AdjustGroupHeaderLevel(lstGr.Count);
                    }
                    // Page breaks are parsed from the same checked-items string as in the other
                    // grouped reports.
                    string cmbValue = (string)cmbPageBreak.Properties.GetCheckedItems();
                    if (!string.IsNullOrWhiteSpace(cmbValue))
                    {
                        string[] tab = cmbValue.Split(',');
                        foreach (string s in tab)
                        {
                            xtra.EnableGroupHeaderPageBreak(Convert.ToInt32(s));
                        }
                    }
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnTransactionDuJour.Checked)
                {
                    // The daily transaction report takes the header and the rows as queried.
                    XtraTransactionDuJour xtra = new XtraTransactionDuJour(rptHeader, lstTransaction);
                    xtra.CreateDocument();
                    this.Cursor = Cursors.Default;
                    frmPrint frmPrint = new frmPrint(xtra);
                    frmPrint.Show();
                }
                else if (rdnCommandePoseur.Checked || rdnAttributionHeures.Checked)
                {
                    // The transaction reference is parsed again here, in the same way as during
                    // parameter binding, so the detailed report can receive the transaction object
                    // itself.
                    Transaction transac = null;
                    if (!string.IsNullOrWhiteSpace(txtTransactionClient.Text))
                    {
                        int refTransac = 0;
                        try
                        { refTransac = Convert.ToInt32(txtTransactionClient.Text.Trim()); }
                        catch (FormatException) { }
                        if (refTransac > 0)
                            transac = Singleton.GetInstance.GetDatabase.GetFacturation.GetTransactionParRef(refTransac);
                    }
                    // lstComm holds one synthetic row per supplier for the summary report.
                    var lstComm = new List<CommandePoseur>();
                    // The summary has one line per supplier. Cost is quantity × unit cost, rounded
                    // to cents on each line before summing. Example: 2.5 × 10.333 gives 25.83.
                    foreach (var group in lstCommandePoseur.GroupBy(c => c.IdFournisseur))
                    {
                        List<CommandePoseur> commandePoseurs = group.ToList();
                        if (commandePoseurs.Count <= 0) continue;
                        CommandePoseur comm = new CommandePoseur();
                        // The supplier name comes from the group's first row, since every row in a
                        // group has the same supplier id.
                        comm.NomFournisseur = commandePoseurs[0].NomFournisseur;
                        // Quantities and amounts already paid are summed directly, with no
                        // rounding.
                        comm.Quantite = commandePoseurs.Sum(c => c.Quantite);
                        comm.Cout = commandePoseurs.Sum(c => Math.Round(c.Quantite * c.Cout, 2, MidpointRounding.AwayFromZero));
                        comm.PayeFS = commandePoseurs.Sum(c => c.PayeFS);
                        lstComm.Add(comm);
                    }

                    if (rdnCommandePoseur.Checked)
                        rptHeader.Title = (Langue.IsAnglais() ? "Service Provider Work Order - Summary" : "Commande fournisseur de service - Sommaire").ToUpper();
                    else
                        rptHeader.Title = (Langue.IsAnglais() ? "Assignment of hours - Summary" : "Attribution des heures - Sommaire").ToUpper();
                    // The summary and detailed reports are built separately and then merged into
                    // one preview. The title is reset before each one.
                    XtraAttributionsDesHeuresSommaire one = new XtraAttributionsDesHeuresSommaire(rptHeader, lstComm, rdnCommandePoseur.Checked ? Entites.CommandePoseur.Type.commande : Entites.CommandePoseur.Type.heure);
                    if (rdnCommandePoseur.Checked && rdnDetaille.Checked)
                        one.Landscape = true;
                    one.CreateDocument();

                    if (rdnCommandePoseur.Checked)
                        rptHeader.Title = (Langue.IsAnglais() ? "Service Provider Work Order - Detailed" : "Commande fournisseur de service - Détaillé").ToUpper();
                    else
                        rptHeader.Title = (Langue.IsAnglais() ? "Assignment of hours - Detailed" : "Attribution des heures - Détaillé").ToUpper();
                    // The detailed report receives every queried row plus the transaction,
                    // supplier and client found earlier, the order type, and whether summary mode
                    // is checked.
                    XtraCommandePoseur two = new XtraCommandePoseur(rptHeader, lstCommandePoseur, transac, fournisseur, client, rdnCommandePoseur.Checked ? Entites.CommandePoseur.Type.commande : Entites.CommandePoseur.Type.heure, rdnSommaire.Checked);
                    // A client filter switches the detailed report to its per-client layout.
                    // Without one, its transaction group header is removed.
                    if (client != null)
                        two.AjusteFiltrerParClient();
                    else
                        two.RemoveGroupHeaderTransaction();
                    if (rdnCommandePoseur.Checked && rdnDetaille.Checked)
                        two.Landscape = true;
                    two.CreateDocument();

                    // The combined report is built from the two already-created reports and gets
                    // the same orientation rule.
                    XtraAttributionsDesHeures xtraFus = new XtraAttributionsDesHeures(one, two);
                    if (rdnCommandePoseur.Checked && rdnDetaille.Checked)
                        xtraFus.Landscape = true;
                    xtraFus.CreateDocument();

                    // The preview is shown before the pay prompt, so the user can read the report
                    // first.
                    frmPrint frmPrint = new frmPrint(xtraFus);
                    frmPrint.Show();
                    this.Cursor = Cursors.Default;

                    // Only rows not yet paid are offered for marking, and this happens after the
                    // preview is already shown.
                    var lstToPay = lstCommandePoseur.Where(x => !x.Payer).ToList();
                    // The prompt appears only when at least one listed row is still unpaid.
                    var countToPay = lstToPay.Count;
                    if (countToPay > 0)
                    {
                        // The wording depends on the report type: quantities and hours for work
                        // orders, assigned hours for hour attribution.
                        var msg = rdnCommandePoseur.Checked
                                ? "Désirez-vous marquer comme PAYÉES toutes les quantités/heures qui figurent dans ce rapport ?"
                                : "Désirez-vous marquer comme PAYÉES toutes les heures qui ont été octroyées dans ce rapport ?";
                        if (Langue.IsAnglais())
                            msg = rdnCommandePoseur.Checked
                                ? "Would you like to mark as PAID all quantities/hours shown in this report?"
                                : "Would you like to mark as PAID all hours that were assigned in this report?";
                        // Only a Yes answer marks rows. Any other answer leaves the data
                        // untouched.
                        if (MessageBox.Show(msg, "Attention", MessageBoxButtons.YesNo).Equals(DialogResult.Yes))
                        {
                            // Rows tied to a shift are paid through the shift. Detail ids are
                            // taken only from rows without a shift, so no row is marked twice.
                            var shiftIds = lstToPay.Where(x => x.IdShift.HasValue && x.IdShift.Value > 0)
                                                   .Select(x => x.IdShift.Value).Distinct().ToList();
                            // Detail ids come only from unpaid rows that have no shift id and a
                            // positive detail id. Distinct removes repeats before the update.
                            var detailIds = lstToPay.Where(x => x.IdCommandePoseurDetail > 0 && !x.IdShift.HasValue)
                                                    .Select(x => x.IdCommandePoseurDetail).Distinct().ToList();
                            // With no shifts, the details are updated without an explicit
                            // transaction and without the operator check.
                            if (shiftIds.Count == 0)
                            {
                                // The detail-only update goes through the overload without a
                                // command, so no transaction from this method wraps it.
                                Entites.CommandePoseur.Detail.UpdateCommandePoseurDetailPayer(detailIds);
                            }
                            else
                            {
                                // Auth.Usager gives the signed-in user whose id is written with
                                // the shift payment.
                                var activeUsager = Auth.Usager;
                                // Paying shifts records the operator in the shift log, so a real
                                // individual user is required; the counter account is refused.
                                if (activeUsager == null || activeUsager.Id <= 0 || activeUsager.UsagerComptoir)
                                    throw new InvalidOperationException("An authenticated individual operator is required to mark shifts as paid.");

                                // The Connexion is disposed at the end of this block, after the
                                // transaction has committed or rolled back.
                                using (var commandConnectionFactory = new Connexion())
                                {
                                    // One command object carries both updates, so both run on the
                                    // same connection and transaction.
                                    MySqlConnector.MySqlCommand command = commandConnectionFactory.MySqlCommande;
                                    if (command.Connection.State == ConnectionState.Closed)
                                        command.Connection.Open();
                                    // The tables are checked for transaction support before the
                                    // transaction begins.
                                    Shift.RequireActivityTransactions(command, "shift", "shift_log", "commande_poseur_detail");
                                    // The shift flag and the detail update commit together. If
                                    // either throws, the transaction is disposed without commit
                                    // and both are rolled back.
                                    using (var transaction = command.Connection.BeginTransaction())
                                    {
                                        // The command must be bound to the transaction before
                                        // either update runs, or the updates would run outside it.
                                        command.Transaction = transaction;
                                        // Shifts are flagged with the Pay operation and the
                                        // operator's id.
                                        Shift.ApplyActivityFlag(command, shiftIds, Shift.ShiftLogOperation.Pay, activeUsager.Id);
                                        // The detail update uses the overload that takes the
                                        // command, so it joins the same transaction.
                                        Entites.CommandePoseur.Detail.UpdateCommandePoseurDetailPayer(command, detailIds);
                                        transaction.Commit();
                                        // The transaction is detached from the command after
                                        // commit, before the transaction object is disposed.
                                        command.Transaction = null;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Work in progress builds its SQL by hand and does not use the Dapper
                    // parameters or gestionConn bound above.
                    if (rdnTravauxEnCours.Checked)
                    {
                        // The checked sale types come as a comma-separated string of ids. Each
                        // piece is trimmed and converted to an integer.
                        List<int> lstTypeVente = new List<int>();
                        string cmbValue = (string)cmbTypeVente.Properties.GetCheckedItems();
                        if (!string.IsNullOrWhiteSpace(cmbValue))
                        {
                            string[] tab = cmbValue.Split(',');
                            foreach (string s in tab)
                            {
                                lstTypeVente.Add(Convert.ToInt32(s.Trim()));
                            }
                        }

                        // The pass count decides how many reports are produced. The index i tells
                        // the loop body which kind of pass it is running.
                        int connection;
                        // These three databases produce two reports, one for regular transactions
                        // and one for jalrinex transactions. Every other database produces one.
                        if (Util.DatabaseLoggedOn == "demo_melvabex" || Util.DatabaseLoggedOn == "melvabex" || Util.DatabaseLoggedOn == "cbcmigration")
                            connection = 2;
                        else
                            connection = 1;

                        // On a two-pass database, pass 0 covers regular transactions and pass 1
                        // covers only transactions in the second-report table. Each pass builds
                        // and shows its own report.
                        for (int i = 0; i < connection; i++)
                        {
                            // Each pass starts with an empty row list and its own connection, so
                            // the passes share no data.
                            List<TravauxEnCours> lstTEC = new List<TravauxEnCours>();
                            using (var testConn = new Connexion())
                            {
                                MySqlConnector.MySqlCommand cmd = testConn.MySqlCommande;

                                // The end date is the cut-off for every source in the union.
                                // @typeClient is always 1 and takes effect only when the company
                                // filter is appended to the client join.
                                cmd.Parameters.Add("@date", MySqlConnector.MySqlDbType.Date).Value = dtpAu.DateTime.Date;
                                cmd.Parameters.Add("@typeClient", MySqlConnector.MySqlDbType.Int16).Value = 1;
                                if (cmbVendeur.SelectedIndex > 0)
                                    cmd.Parameters.Add("@vendeur", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(cmbVendeur.SelectedValue);
                                if (cmbSuccursale.SelectedIndex > 0)
                                    cmd.Parameters.Add("@succ", MySqlConnector.MySqlDbType.Int32).Value = Convert.ToInt32(cmbSuccursale.SelectedValue);
                                if (client != null)
                                    cmd.Parameters.Add("@idClient", MySqlConnector.MySqlDbType.Int32).Value = client.IdClient;
                                // Optional filters bind their parameter here, and the matching
                                // condition is appended to the join further down.
                                if (projet != null) /*si un projet est sélectionné plus besoin de faire appel a @filtreType*/
                                    cmd.Parameters.Add("@idProj", MySqlConnector.MySqlDbType.Int32).Value = projet.Id;

                                // The outer select fixes the column positions the reader uses
                                // later: 0 is the transaction id, 1 the project id, 2 the
                                // reference, 3 the date, 4 and 5 the project number and name, 6
                                // the client, and 7 to 25 the costs, prices and the two line ids.
                                cmd.CommandText = "select IdTransac, ifnull(t.idprojet_contracteur,0), t.reference, t.date_transaction, ifnull(p.num,''), ifnull(p.nom,''), if (c.type_client = 1, ifnull(c.nom, ''), concat(ifnull(c.prenom,''), ' ', ifnull(c.nom,''))) Client, CoutEvolutif, CoutEvolutifSansProv, PrixProjet, CoutEvolutifMat, CoutEvolutifMatSansProv, PrixProjetMat, CoutEvolutifIns, PrixProjetIns," +
                                    "CoutReelEngagerMarchandise, CoutReelEngagerIns, CoutReelEngagerReq, CoutReelEngagerSC, CoutReelEngagerInv, CoutReelEngagerDepense, PrixFacturerAuClient, PrixFacturerAuClientIns, PrixFacturerAuClientMat, " +
                                    "IdFacture, IdLigneCommande from (";

                                // A date before today reads the saved snapshot table with the
                                // detail columns set to zero. Today or later rebuilds the costs
                                // live from the cost views.
                                if (dtpAu.DateTime.Date < System.DateTime.Now.Date)
                                {
                                    // The snapshot branch fills only the cost-to-date and
                                    // project-price columns. The actual-cost and billed-price
                                    // sources appended after this if/else add their own rows.
                                    cmd.CommandText += "SELECT idtransaction IdTransac, cout_total CoutEvolutif, cout_total_sans_prov CoutEvolutifSansProv, sous_total PrixProjet, cout_total_mat CoutEvolutifMat, cout_total_mat_sans_prov CoutEvolutifMatSansProv, sous_total_mat PrixProjetMat, cout_total_ins CoutEvolutifIns, sous_total_ins PrixProjetIns, " +
                                        "0.00 CoutReelEngagerMarchandise, 0.00 CoutReelEngagerIns, 0.00 CoutReelEngagerReq, 0.00 CoutReelEngagerSC, 0.00 CoutReelEngagerInv, 0.00 CoutReelEngagerDepense, 0.00 PrixFacturerAuClient, 0.00 PrixFacturerAuClientIns, 0.00 PrixFacturerAuClientMat, " +
                                        "idfacture IdFacture, idlignecommande IdLigneCommande FROM ";
                                    // On the second pass (i == 1), the data comes from the
                                    // jalrinex-specific tables and budget sums instead of the
                                    // regular cost columns.
                                    if (i == 1)
                                        cmd.CommandText += "travaux_en_cours_jalrinex ";
                                    else
                                        cmd.CommandText += "travaux_en_cours ";
                                    // The snapshot needs an exact date match, so a date with no
                                    // saved snapshot gives no snapshot rows for any transaction.
                                    cmd.CommandText += "where date = @date ";
                                }
                                else
                                {
                                    /*Coût évolutif & Prix projet global*/
                                    cmd.CommandText += "/*Coût actualisé & prix Projet*/" +
                                        "select idtransactions IdTransac, ";
                                    // On the live path, pass 0 reads cost from the cost view. Pass
                                    // 1 uses the sum of detail budgets for the transaction
                                    // instead.
                                    if (i == 0)
                                        cmd.CommandText += "cout ";
                                    else
                                        cmd.CommandText += "(select sum(ifnull(dtl.budget,0)) from transactions_detail as dtl where dtl.idtransaction = idtransactions) ";
                                    cmd.CommandText += "CoutEvolutif, ";
                                    if (i == 0)
                                        cmd.CommandText += "coutsansprovision ";
                                    else
                                        cmd.CommandText += "(select sum(ifnull(dtl.budget,0)) from transactions_detail as dtl where dtl.idtransaction = idtransactions) ";
                                    // The global price row fills only its own columns and leaves
                                    // the material and installation columns at zero.
                                    cmd.CommandText += "CoutEvolutifSansProv, soustotal PrixProjet, " +
                                        "0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, " +
                                        "0 CoutReelEngagerMarchandise,0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture,0 IdLigneCommande " +
                                        "from tec_cout_evolutif_et_prix_projet where date_transaction <= @date " +

                                    /*Coût évolutif & Prix projet matériel*/
                                    "union all/*Coût évolutif & Prix projet matériel*/" +
                                    "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, ";
                                    // Material budget on pass 1 counts only details whose product
                                    // category matches the mode_reservation and aucune_incidence
                                    // condition in the subquery. ifnull turns a missing sum into
                                    // 0.
                                    if (i == 0)
                                        cmd.CommandText += "cout ";
                                    else
                                        cmd.CommandText += "ifnull((select sum(ifnull(dtl.budget,0)) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = idtransactions),0) ";
                                    cmd.CommandText += "CoutEvolutifMat, ";
                                    if (i == 0)
                                        cmd.CommandText += "coutsansprovision ";
                                    else
                                        cmd.CommandText += "ifnull((select sum(ifnull(dtl.budget,0)) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) where dtl.idtransaction = idtransactions),0) ";
                                    cmd.CommandText += "CoutEvolutifMatSansProv, soustotal PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, " +
                                        "0 CoutReelEngagerMarchandise,0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture,0 IdLigneCommande " +
                                        "from tec_cout_evolutif_et_prix_projet_materiel where date_transaction <= @date " +

                                    /*Coût évolutif & Prix projet installation*/
                                    "union all/*Coût évolutif & Prix projet installation*/" +
                                    "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, ";
                                    // Installation budget on pass 1 counts only details whose
                                    // category has aucune_incidence equal to 1 or 3.
                                    if (i == 0)
                                        cmd.CommandText += "cout ";
                                    else
                                        cmd.CommandText += "ifnull((select sum(ifnull(dtl.budget,0)) from transactions_detail as dtl join produit as p on p.id = dtl.idproduit join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) where dtl.idtransaction = idtransactions),0) ";
                                    cmd.CommandText += "CoutEvolutifIns, soustotal PrixProjetIns, " +
                                        "0 CoutReelEngagerMarchandise,0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture,0 IdLigneCommande " +
                                        "from tec_cout_evolutif_et_prix_projet_installation where date_transaction <= @date ";
                                }

                                /*Coût réel engagé Achat Marchandise*/
                                cmd.CommandText += "union all/*Coût réel engagé Achat Marchandise*/" +
                                    "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, coutreelengager CoutReelEngagerMarchandise, " +
                                    "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, idfacture IdFacture, idlignecommande IdLigneCommande " +
                                    "from tec_cout_reel_engager_achat_marchandise where date <= @date " +

                                /*Coût réel engagé installation*/
                                "union all/*Coût réel engagé installation*/" +
                                "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise, " +
                                    "coutreelengager CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, idfacture IdFacture, 0 IdLigneCommande " +
                                    "from tec_cout_reel_engager_installation where date <= @date " +

                                /*Coût réel engagé Autres*/
                                "union all/*Coût réel engagé Autres*/" +
                                "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                    "0 CoutReelEngagerIns, coutreelengagerrequisition CoutReelEngagerReq, coutreelengagerappeldeservice CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, idfacture IdFacture, 0 IdLigneCommande " +
                                    "from tec_cout_reel_engager_autres where date <= @date " +

                                /*Coût réel engagé Inventaire*/
                                "union all/*Coût réel engagé Inventaire*/" +
                                "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                    "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, coutreelengager CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, idfacture IdFacture, idlignecommande IdLigneCommande " +
                                    "from tec_cout_reel_engager_inventaire where date <= @date " +

                                /*Coût réel engagé Heures Payées*/
                                "union all/*Coût réel engagé Heures Payées*/" +
                                "select idtransaction IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                "coutreelengager CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture, 0 IdLigneCommande " +
                                "from tec_cout_reel_engager_heures_payer where fin_travaux <= @date " +

                                /*Coût réel engagé Dépenses*/
                                "union all/*Coût réel engagé Dépenses*/" +
                                "select idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                    "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, coutreelengager CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, idfacture IdFacture, 0 IdLigneCommande " +
                                    "from tec_cout_reel_engager_depenses where date <= @date " +
                                /*Prix facturé au client*/
                                "union all/*Prix facturé au client*/" +
                                "select idtransaction IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, prixfacturer PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat,0 IdFacture, 0 IdLigneCommande " +
                                "from tec_prix_facturer_au_client where date <= @date " +

                                /*Prix facturé au client Installation*/
                                "union all/*Prix facturé au client Installation*/" +
                                "select idtransaction IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, prixfacturerprogressif + prixfacturerforfaitaire PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture, 0 IdLigneCommande " +
                                "from tec_prix_facturer_au_client_installation where date <= @date " +

                                /*Prix facturé au client Matériel*/
                                "union all/*Prix facturé au client Matériel*/" +
                                "select idtransaction IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise," +
                                "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, prixfacturerprogressif + prixfacturerforfaitaire PrixFacturerAuClientMat, 0 IdFacture, 0 IdLigneCommande " +
                                "from tec_prix_facturer_au_client_materiel where date <= @date ";

                                // After the shared actual-cost and billed-price sources, pass 1
                                // adds two more sources. They compute merchandise and installation
                                // actual cost directly from expense detail lines of transactions
                                // in the second-report table.
                                if (i == 1)
                                {
                                    // Merchandise cost is quantity sold times cost, cast to two
                                    // decimals and summed per transaction. It is limited to
                                    // transactions with type_transaction 2 dated on or before
                                    // @date, on detail lines flagged as expenses.
                                    cmd.CommandText += "union all " +
                                        "select jalrinex.idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, ifnull(sum(cast(dtl.qte_vendue * dtl.cout as decimal(10,2))),0) CoutReelEngagerMarchandise, " +
                                        "0 CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture, 0 IdLigneCommande " +
                                        "from transactions_jalrinex as jalrinex " +
                                        "join transactions as t on t.idtransactions = jalrinex.idtransactions and t.type_transaction = 2 and t.date_transaction <= @date " +
                                        "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.est_une_depense = 1 " +
                                        "join produit as p on p.id = dtl.idproduit " +
                                        "join categories as c on c.idcategories = p.categorieproduit and (c.mode_reservation <> 3 or c.aucune_incidence = 5) " +
                                        "group by jalrinex.idtransactions ";
                                    // Installation cost uses the same sum, limited to categories
                                    // with aucune_incidence 1 or 3.
                                    cmd.CommandText += "union all " +
                                        "select jalrinex.idtransactions IdTransac, 0 CoutEvolutif, 0 CoutEvolutifSansProv, 0 PrixProjet, 0 CoutEvolutifMat, 0 CoutEvolutifMatSansProv, 0 PrixProjetMat, 0 CoutEvolutifIns, 0 PrixProjetIns, 0 CoutReelEngagerMarchandise, " +
                                        "ifnull(sum(cast(dtl.qte_vendue * dtl.cout as decimal(10,2))),0) CoutReelEngagerIns, 0 CoutReelEngagerReq, 0 CoutReelEngagerSC, 0 CoutReelEngagerInv, 0 CoutReelEngagerDepense, 0 PrixFacturerAuClient, 0 PrixFacturerAuClientIns, 0 PrixFacturerAuClientMat, 0 IdFacture, 0 IdLigneCommande " +
                                        "from transactions_jalrinex as jalrinex " +
                                        "join transactions as t on t.idtransactions = jalrinex.idtransactions and t.type_transaction = 2 and t.date_transaction <= @date " +
                                        "join transactions_detail as dtl on dtl.idtransaction = t.idtransactions and dtl.est_une_depense = 1 " +
                                        "join produit as p on p.id = dtl.idproduit " +
                                        "join categories as c on c.idcategories = p.categorieproduit and (c.aucune_incidence = 1 or c.aucune_incidence = 3) " +
                                        "group by jalrinex.idtransactions";
                                }

                                // The closing parenthesis ends the derived table x, which holds
                                // every source row. The joins below attach transaction, client and
                                // project data to each row.
                                cmd.CommandText += ") x ";
                                // On pass 1, the inner join to the second-report table keeps only
                                // rows of listed transactions, even rows from the shared sources.
                                if (i == 1)
                                    cmd.CommandText += "join transactions_jalrinex as tcbc on tcbc.idtransactions = IdTransac join transactions as t on t.idtransactions = tcbc.idtransactions ";
                                else
                                    cmd.CommandText += "join transactions as t on t.idtransactions = IdTransac ";
                                // These filters are appended to the transactions join condition.
                                // Because that join is inner, rows that do not match are removed.
                                if (cmbVendeur.SelectedIndex > 0)
                                    cmd.CommandText += "and t.idusager_vendeur = @vendeur ";
                                // The branch, client and project conditions extend the
                                // transactions join in the same way as the salesperson condition.
                                if (cmbSuccursale.SelectedIndex > 0)
                                    cmd.CommandText += "and t.idsuccursale = @succ ";
                                if (client != null)
                                    cmd.CommandText += "and t.idclient = @idClient ";
                                if (projet != null)
                                    cmd.CommandText += "and t.idprojet_contracteur = @idProj ";
                                // Sale types are inlined as integers parsed from the checked
                                // items, and the values are OR-ed together inside the join
                                // condition.
                                if (lstTypeVente.Count > 0)
                                {
                                    // Example: checked sale types 2 and 5 append "and
                                    // (t.idtype_vente = 2 or t.idtype_vente = 5) ".
                                    cmd.CommandText += "and (";
                                    bool first = true;
                                    foreach (int id in lstTypeVente)
                                    {
                                        if (first)
                                        {
                                            cmd.CommandText += "t.idtype_vente = " + id.ToString();
                                            first = false;
                                        }
                                        else
                                            cmd.CommandText += " or t.idtype_vente = " + id.ToString();
                                    }
                                    cmd.CommandText += ") ";
                                }
                                // The client join is inner, so rows whose transaction has no
                                // matching client are dropped.
                                cmd.CommandText += "join client_s as c on c.idclient = t.idclient ";
                                // With the company filter checked, only clients with type_client
                                // equal to @typeClient, which is 1, are kept.
                                if (chkFiltrerParCompagnie.Checked)
                                    cmd.CommandText += "and c.type_client = @typeClient ";
                                // When "projects only" is checked, the project join becomes inner,
                                // so transactions without a project are dropped.
                                if (!chkSeulementProjet.Checked)
                                    cmd.CommandText += "left ";
                                // The project table supplies columns 4 and 5, which fall back to
                                // empty strings through ifnull when the join finds no project.
                                cmd.CommandText += "join projet_contracteur as p on p.id = t.idprojet_contracteur ";
                                // On the first pass for the two-report databases, jalrinex
                                // transactions are excluded so they appear only in the second
                                // report.
                                if (i == 0 && (Util.DatabaseLoggedOn == "demo_melvabex" || Util.DatabaseLoggedOn == "melvabex" || Util.DatabaseLoggedOn == "cbcmigration"))
                                    cmd.CommandText += "left join transactions_jalrinex as tcbc on tcbc.idtransactions = t.idtransactions where tcbc.idtransactions is null ";
                                // isnull(p.nom) sorts transactions without a project after the
                                // ones with a project.
                                if (chkGrouperParProjet.Checked)
                                    cmd.CommandText += "order by isnull(p.nom), p.nom, Client, t.reference ";
                                else
                                    cmd.CommandText += "order by Client, t.reference ";
                                // The union over many cost views can be slow, so the timeout is
                                // raised to 120 seconds.
                                cmd.CommandTimeout = 120;

                                // The connection is opened here, once the whole command text is
                                // built.
                                cmd.Connection.Open();
                                // The same command is reused later in this pass for the transport
                                // queries, so this reader must be disposed before they run.
                                MySqlConnector.MySqlDataReader dr = cmd.ExecuteReader();
                                TravauxEnCours? tec = null;
                                while (dr.Read())
                                {
                                    // The column ordinals below follow the select list built
                                    // above. Adding or moving a column in any branch of the union
                                    // shifts every index.
                                    tec = new TravauxEnCours(dr.GetString(4), dr.GetString(5));
                                    // Columns 0 to 2 are read as integers, and the project id
                                    // already went through ifnull in SQL, so a transaction without
                                    // a project reads 0.
                                    tec.IdTransaction = dr.GetInt32(0);
                                    tec.IdProjet = dr.GetInt32(1);
                                    tec.Reference = dr.GetInt32(2);
                                    tec.DateTransaction = dr.GetDateTime(3);
                                    tec.Client = dr.GetString(6).ToLowerFirstLetterCapitalize();
                                    // With transport excluded, the without-provision cost column 8
                                    // is used instead of column 7. Columns 10 and 11 follow the
                                    // same rule for material.
                                    tec.CoutTotal = chkExclureTransportCalculAvancement.Checked ? dr.GetDecimal(8) : dr.GetDecimal(7);
                                    tec.SousTotal = dr.GetDecimal(9);
                                    tec.CoutTotalMat = chkExclureTransportCalculAvancement.Checked ? dr.GetDecimal(11) : dr.GetDecimal(10);
                                    tec.SousTotalMat = dr.GetDecimal(12);
                                    tec.CoutTotalIns = dr.GetDecimal(13);
                                    tec.SousTotalIns = dr.GetDecimal(14);
                                    // Accounted cost is merchandise + installation - requisition +
                                    // inventory + expenses; the material share is merchandise -
                                    // requisition + inventory. Column 18 (service calls) is read
                                    // by neither sum. Example: 500 + 200 - 50 + 30 + 20 gives 700
                                    // in total and 480 for material.
                                    tec.CoutComptabiliser = dr.GetDecimal(15) + dr.GetDecimal(16) - dr.GetDecimal(17) + dr.GetDecimal(19) + dr.GetDecimal(20);
                                    tec.CoutComptabiliserMat = dr.GetDecimal(15) - dr.GetDecimal(17) + dr.GetDecimal(19);
                                    // Installation accounted cost is the installation actual-cost
                                    // column alone.
                                    tec.CoutComptabiliserIns = dr.GetDecimal(16);
                                    tec.PrixFacturer = dr.GetDecimal(21);
                                    tec.PrixFacturerIns = dr.GetDecimal(22);
                                    tec.PrixFacturerMat = dr.GetDecimal(23);
                                    // IdLigneCommande is kept on each raw row, because the
                                    // transport step groups the raw rows by it.
                                    tec.IdFacture = dr.GetInt32(24);
                                    tec.IdLigneCommande = dr.GetInt32(25);
                                    lstTEC.Add(tec);
                                }
                                // The reader is disposed and the parameters cleared so the command
                                // can carry the per-line transport query with only @idLigne.
                                dr.Dispose();
                                cmd.Parameters.Clear();

                                List<TravauxEnCours> lst = new List<TravauxEnCours>();
                                // The union query returns one row per cost source. Grouping by
                                // transaction and summing folds them into one row per transaction.
                                // Header fields are taken from the first row, and IdFacture and
                                // IdLigneCommande are not carried over.
                                foreach (var group in lstTEC.GroupBy(t => t.IdTransaction).ToList())
                                {
                                    // The first row of each group supplies the project number,
                                    // name, reference, date and client. Those values are the same
                                    // on every row of a transaction because they come from the
                                    // joins.
                                    TravauxEnCours temp = group.First();
                                    List<TravauxEnCours> lstTemp = group.ToList();
                                    TravauxEnCours add = new TravauxEnCours(temp.NumeroProjet, temp.NomProjet);
                                    add.IdTransaction = temp.IdTransaction;
                                    add.IdProjet = temp.IdProjet;
                                    add.Reference = temp.Reference;
                                    add.DateTransaction = temp.DateTransaction;
                                    add.Client = temp.Client;
                                    // Every cost and price column is summed across the source
                                    // rows. Example: a merchandise row with 500 accounted and an
                                    // inventory row with 30 give one row with CoutComptabiliser
                                    // 530.
                                    add.CoutTotal = lstTemp.Sum(t => t.CoutTotal);
                                    add.SousTotal = lstTemp.Sum(t => t.SousTotal);
                                    add.CoutTotalMat = lstTemp.Sum(t => t.CoutTotalMat);
                                    add.SousTotalMat = lstTemp.Sum(t => t.SousTotalMat);
                                    add.CoutTotalIns = lstTemp.Sum(t => t.CoutTotalIns);
                                    add.SousTotalIns = lstTemp.Sum(t => t.SousTotalIns);
                                    add.CoutComptabiliser = lstTemp.Sum(t => t.CoutComptabiliser);
                                    add.CoutComptabiliserMat = lstTemp.Sum(t => t.CoutComptabiliserMat);
                                    add.CoutComptabiliserIns = lstTemp.Sum(t => t.CoutComptabiliserIns);
                                    add.PrixFacturer = lstTemp.Sum(t => t.PrixFacturer);
                                    add.PrixFacturerIns = lstTemp.Sum(t => t.PrixFacturerIns);
                                    add.PrixFacturerMat = lstTemp.Sum(t => t.PrixFacturerMat);
                                    lst.Add(add);
                                }

                                // This filter runs before transport is added, so a transaction
                                // whose only accounted cost would come from transport is still
                                // dropped.
                                if (!chkInclureBVAucunAvancement.Checked)
                                    lst.RemoveAll(tec => tec.CoutComptabiliser == 0);
                                // Transport is spread only when it is not excluded from the
                                // progress calculation, which is the same flag that chose the cost
                                // columns above.
                                if (!chkExclureTransportCalculAvancement.Checked)
                                {
                                    // The grouping is over the raw rows, so an order line shared
                                    // by several transactions is queried once. Transactions
                                    // already removed from lst get nothing, because Find returns
                                    // null for them.
                                    foreach (var grIdLigne in lstTEC.GroupBy(t => t.IdLigneCommande))
                                    {
                                        // Rows with no order line (IdLigneCommande 0) carry no
                                        // reception, so they get no transport.
                                        if (grIdLigne.Key == 0)
                                            continue;
                                        // The order line id is the only parameter the transport
                                        // query needs.
                                        cmd.Parameters.Add("@idLigne", DbType.Int32).Value = grIdLigne.Key;
                                        // For the receptions of one order line, the query sums the
                                        // received value at supplier-invoice cost (total_modifie
                                        // when set, otherwise quantity times cost to two
                                        // decimals), the invoice subtotals and the invoice
                                        // transport. The aggregates have no GROUP BY, so the query
                                        // returns a single row, with ifnull turning empty sums
                                        // into 0.
                                        cmd.CommandText = "select " +
                                            "ifnull(sum(ifnull(dtl.total_modifie, cast(rloc.quantite * dtl.cout as decimal(10,2)))),0), " +
                                            "ifnull(sum(f.sous_total),0), " +
                                            "ifnull(sum(ifnull(f.transport,0)),0) " +
                                            "from reception as r " +
                                            "join reception_loc as rloc on rloc.idreception = r.idreception " +
                                            "join fournisseur_s_facture_detail as dtl on dtl.idreception_loc = rloc.idreception_loc " +
                                            "join fournisseur_s_facture as f on f.idfacture = dtl.idfacture " +
                                            "where r.idligne = @idLigne;";
                                        // This reader runs on the same command and connection as
                                        // the main query, after that reader was disposed.
                                        dr = cmd.ExecuteReader();
                                        if (dr.Read())
                                        {
                                            var totalSansTransport = dr.GetDecimal(0);
                                            var sousTotal = dr.GetDecimal(1);
                                            var transport = dr.GetDecimal(2);
                                            // The reader and the parameters are released before
                                            // the next order line is queried on the same command.
                                            // They are released only when Read succeeds, so a line
                                            // that returns no row leaves the reader open.
                                            dr.Dispose();
                                            cmd.Parameters.Clear();

                                            // A zero subtotal would make the division fail, and
                                            // zero transport has nothing to share out. In both
                                            // cases the line is skipped.
                                            if (transport == 0 || sousTotal == 0)
                                                continue;

                                            // Transport is split in proportion to the received
                                            // value without transport. Example: 800 received out
                                            // of a 1000 subtotal, with 100 of transport, gives 80
                                            // for this line.
                                            var rapport = totalSansTransport / sousTotal;
                                            var transportProrataTotalSansTransport = transport * rapport;

                                            // The prorated transport is shared evenly across the
                                            // distinct transactions that use this order line. Each
                                            // share is rounded to cents away from zero, so the
                                            // shares can differ from the total by a few cents.
                                            // Example: 80 over 3 transactions gives 26.67 each.
                                            var nombreTransac = grIdLigne.ToList().GroupBy(t => t.IdTransaction).Count();
                                            // Each share is rounded before it is added, so every
                                            // transaction on the line receives the same amount.
                                            var transportTransac = Math.Round(transportProrataTotalSansTransport / nombreTransac, 2, MidpointRounding.AwayFromZero);

                                            // Each distinct transaction on the line gets the share
                                            // once, however many raw rows it has for that line.
                                            foreach (var pair_transac in grIdLigne.ToList().GroupBy(t => t.IdTransaction))
                                            {
                                                var tecTransac = lst.Find(t => t.IdTransaction == pair_transac.Key);
                                                if (tecTransac != null)
                                                {
                                                    // Transport raises both the total and the material
                                                    // accounted cost, not the installation cost.
                                                    tecTransac.CoutComptabiliser += transportTransac;
                                                    tecTransac.CoutComptabiliserMat += transportTransac;
                                                }
                                            }
                                        }
                                    }
                                }

                                // The connection is closed before the report is built. The
                                // Connexion itself is disposed when the using block ends.
                                cmd.Connection.Close();

                                // With no branch selected, the header shows no branch name, not
                                // the one picked earlier in this method.
                                if (cmbSuccursale.SelectedIndex <= 0)
                                    rptHeader.Branch = string.Empty;
                                // The header shows a single as-of date for this report instead of
                                // the from-to range.
                                rptHeader.GenererEnDateDu = true;
                                // Sale types are shown by description, looked up by id in
                                // LstBatiments in checked order.
                                rptHeader.TypesVente = new List<string>();
                                foreach (var id in lstTypeVente)
                                {
                                    // Find returns null for an id that is not in LstBatiments, and
                                    // Description then throws.
                                    rptHeader.TypesVente.Add(Singleton.GetInstance.LstBatiments.Find(b => b.Id == id).Description);
                                }

                                // Summary or detailed is chosen by radio. Both receive whether
                                // transport was included and whether this is the second pass, and
                                // the summary also receives this form.
                                XtraReport xtra;
                                if (rdnSommaire.Checked)
                                    xtra = new XtraTravauxEnCours(rptHeader, lst, !chkExclureTransportCalculAvancement.Checked, i == 1, this);
                                else
                                    xtra = new XtraTravauxEnCoursDetailler(rptHeader, lst, !chkExclureTransportCalculAvancement.Checked, i == 1);
                                // Each cast matches the class built just above for the same radio.
                                // With neither radio checked, the detailed report is built and
                                // keeps its project grouping.
                                if (!chkGrouperParProjet.Checked && rdnSommaire.Checked)
                                    ((XtraTravauxEnCours)xtra).RemoveGroupProjet();
                                else if (!chkGrouperParProjet.Checked && rdnDetaille.Checked)
                                    ((XtraTravauxEnCoursDetailler)xtra).RemoveGroupProjet();
                                xtra.CreateDocument();
                                frmPrint frmPrint = new frmPrint(xtra);
                                // For the two-report databases, each preview opens at default
                                // bounds instead of the usual position.
                                if (Util.DatabaseLoggedOn == "demo_melvabex" || Util.DatabaseLoggedOn == "melvabex" || Util.DatabaseLoggedOn == "cbcmigration")
                                    frmPrint.StartPosition = FormStartPosition.WindowsDefaultBounds;
                                // Show is non-modal, so on a two-pass database the loop goes on to
                                // build the second report while the first preview is open.
                                frmPrint.Show();
                            }
                        }
                        // The cursor is restored only after every pass has shown its report.
                        this.Cursor = Cursors.Default;
                    }
                }
            }
        }
    }
}
