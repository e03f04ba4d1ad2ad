/*
 * Builds a billing-statistics report for licensed clients entirely in its constructor. It reads
 * the rate chart, switches the connection to the surfinc database and loads client rows, either as
 * they stand or for annual billing of a given year. From these it derives counts, shares, and
 * monthly and annual fees for each table. The group and terminal tables grow by inserted rows, and
 * each table is then moved below the one above it, so a position must be set after the rows it
 * depends on. The PourFacturationAnnuelle and year fields set here are read later by the
 * PreviewClick handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports;
using RENSATIX.Entites;
using static RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix;

namespace RENSATIX.Rapports.ControleRensatix
{
    public partial class XtraStatistique2 : XtraReport
    {
        /// <summary>
        /// Owned by the report and released in its Dispose override; nothing in the constructor
        /// adds to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Every figure is computed once here, on one connection, and written into the cells as
        /// fixed values. Only header's Title is used. pourFacturationAnnuelle selects which client
        /// query runs, and through the stored field it decides whether the PreviewClick lists are
        /// filtered by go-live date.
        /// </summary>
        public XtraStatistique2(ReportHeader header, bool pourFacturationAnnuelle, int year)
        {
            InitializeComponent();
            // After page setup changes in the preview, the new paper and orientation are copied
            // onto the report and the document is rebuilt, so the layout follows the new settings.
            PrintingSystem.PageSettingsChanged += (sender, e) =>
            {
                PaperKind = PrintingSystem.PageSettings.PaperKind;
                Landscape = PrintingSystem.PageSettings.Landscape;
                // The handler copies the paper and orientation and then rebuilds. The counts, fees
                // and chart lists computed in the constructor are not recomputed by this handler.
                CreateDocument();
            };

            xrLabel23.Text = Methodes.ReportFooterFinePrints(null);

            // Stored for the PreviewClick handlers. When true, each handler drops customers whose
            // GoLive is missing or falls after January 1 of year, unless ForcerFacturationAnnuelle
            // is set.
            PourFacturationAnnuelle = pourFacturationAnnuelle;
            // The field is qualified with this because the parameter of the same name shadows it;
            // without this, the assignment would set the parameter to itself and the field would
            // not receive the value.
            this.year = year;

            // The header's title is copied into the pTitle parameter; no other part of header is
            // read.
            pTitle.Value = header.Title;
            // The shared PreviewMouseMove handler is attached to each cell in this list. The list
            // includes every cell that has a PreviewClick handler in this class, plus count cells
            // such as cellDetaillant and cellLicTotal. A new clickable cell needs its own line
            // here. Rows added to the group and terminal tables get the handler inside their loops
            // instead.
            cellDetaillant.PreviewMouseMove += PreviewMouseMove;
            cellDistributeur.PreviewMouseMove += PreviewMouseMove;
            cellSousTraitant.PreviewMouseMove += PreviewMouseMove;
            cellClientTotal.PreviewMouseMove += PreviewMouseMove;
            cellLicProprietaire.PreviewMouseMove += PreviewMouseMove;
            cellLicComplete.PreviewMouseMove += PreviewMouseMove;
            cellLicLite.PreviewMouseMove += PreviewMouseMove;
            cellLicNomade.PreviewMouseMove += PreviewMouseMove;
            cellLicSousTraitant.PreviewMouseMove += PreviewMouseMove;
            cellLicTotal.PreviewMouseMove += PreviewMouseMove;
            cellCRM.PreviewMouseMove += PreviewMouseMove;
            cellInventaireCamion.PreviewMouseMove += PreviewMouseMove;
            cellPOS.PreviewMouseMove += PreviewMouseMove;
            cellEasypost.PreviewMouseMove += PreviewMouseMove;
            cellAccesCatalogue.PreviewMouseMove += PreviewMouseMove;
            cellDistribueCatalogue.PreviewMouseMove += PreviewMouseMove;
            cellShopify.PreviewMouseMove += PreviewMouseMove;
            cellShopifyMultiChannel.PreviewMouseMove += PreviewMouseMove;
            cellShopifyCentraliser.PreviewMouseMove += PreviewMouseMove;
            cellShopifySuccAdditionel.PreviewMouseMove += PreviewMouseMove;
            cellShopifyBureauChef.PreviewMouseMove += PreviewMouseMove;
            cellShopifyMarchand.PreviewMouseMove += PreviewMouseMove;
            cellStorageCloud.PreviewMouseMove += PreviewMouseMove;
            cellPartageCatalogueInterCie.PreviewMouseMove += PreviewMouseMove;
            cellPmtMensuel.PreviewMouseMove += PreviewMouseMove;
            cellSynchroBanniere.PreviewMouseMove += PreviewMouseMove;
            cellClientPOS.PreviewMouseMove += PreviewMouseMove;

            // One Connexion serves every query in the constructor. The using block disposes it at
            // the end, even when a query or a division below throws.
            using (Connexion connexion = new Connexion(true))
            {
                // The connection is opened before the first query runs on its command, and it
                // stays open through the database switch and every later read.
                connexion.MySqlCommande.Connection.Open();

                // The rate chart must be read before ChangeDatabase. Moving it after line 74 would
                // query "surfinc" instead of the connection's starting database.
                RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.VirtualMode charte = new RENSATIX.Comptabilite.Client.ControleRensatix.CharteDesPrix.VirtualMode(Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetChartePourAffichage(connexion.MySqlCommande));

                // From here on, every query on this command runs against surfinc, including the
                // client rows and the go-live history near the end; only the rate chart comes from
                // the starting database.
                connexion.MySqlCommande.Connection.ChangeDatabase("surfinc");

                // The variable is assigned on both branches below, so it is always set before
                // FindAll reads it. It also keeps the rows that clients filters out; the banner
                // counts and the two-client deduction further down read it directly.
                List<RENSATIX.Comptabilite.Client.ControleRensatix> controleRensatix;
                // year only changes the data when pourFacturationAnnuelle is set; otherwise the
                // current list is used.
                if (!pourFacturationAnnuelle)
                    controleRensatix = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatix(connexion.MySqlCommande);
                else
                    controleRensatix = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetControleRensatixPourFacturationAnnuelle(connexion.MySqlCommande, year);

                // Client 239 is excluded from every count built on clients. A client qualifies by
                // holding any licence type, sub-contractor included. From here on, clients is
                // assumed non-empty; with zero rows, the divisions by totalClients throw.
                List<RENSATIX.Comptabilite.Client.ControleRensatix> clients = controleRensatix.FindAll(c => c.IdClient != 239 &&
                                                                                    (c.LicenceProprietaire > 0 ||
                                                                                    c.LicenceNomade > 0 ||
                                                                                    c.LicenceLite > 0 ||
                                                                                    c.LicenceComplete > 0 ||
                                                                                    c.LicenceSousTraitant > 0));

                // The four counts below are subsets of clients. They add up to totalClients only
                // when every non-litepos client has one of the listed commerce types, because a
                // non-litepos client with any other commerce type falls in none of them.
                int totalClients = clients.Count;
                // litepos clients count only in totalClients5. The three commerce-type counts
                // exclude them, and detaillantEtDistributeur is counted as distributor.
                int totalClients2 = clients.Count(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos &&
                                                      c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.detaillant);
                int totalClients3 = clients.Count(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos &&
                                                       (c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.detaillantEtDistributeur ||
                                                       c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.distributeur));
                int totalClients4 = clients.Count(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos &&
                                                       c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.soustraitant);
                int totalClients5 = clients.Count(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos);

                // Every cell in this constructor gets Value and Text separately: Value keeps the
                // raw number and Text holds the formatted display. When a figure changes, both
                // lines must change, because Text is not derived from Value.
                cellDetaillant.Value = totalClients2;
                cellDetaillant.Text = totalClients2.ToString();
                // Value holds a truncated integer percent while Text shows two decimals. For
                // example, 7 of 30 gives Value 23 and Text 23.33 %.
                cellDetaillantProportion.Value = totalClients2 * 100 / totalClients;
                cellDetaillantProportion.Text = (Convert.ToDecimal(totalClients2) / Convert.ToDecimal(totalClients)).ToString("P2");
                cellDistributeur.Value = totalClients3;
                cellDistributeur.Text = totalClients3.ToString();
                cellDistributeurProportion.Value = totalClients3 * 100 / totalClients;
                cellDistributeurProportion.Text = (Convert.ToDecimal(totalClients3) / Convert.ToDecimal(totalClients)).ToString("P2");
                cellSousTraitant.Value = totalClients4;
                cellSousTraitant.Text = totalClients4.ToString();
                cellSousTraitantProportion.Value = totalClients4 * 100 / totalClients;
                cellSousTraitantProportion.Text = (Convert.ToDecimal(totalClients4) / Convert.ToDecimal(totalClients)).ToString("P2");
                // cellClientPOS counts litepos clients, while cellPOS further down counts POS
                // stations; the two rows measure different things.
                cellClientPOS.Value = totalClients5;
                cellClientPOS.Text = totalClients5.ToString();
                cellClientPOSProportion.Value = totalClients5 * 100 / totalClients;
                cellClientPOSProportion.Text = (Convert.ToDecimal(totalClients5) / Convert.ToDecimal(totalClients)).ToString("P2");
                cellClientTotal.Value = totalClients;
                cellClientTotal.Text = totalClients.ToString();
                // Counted among licensed clients only, so a monthly-paying row that holds no
                // licence does not appear in this count or its share.
                int cCE = clients.Count(c => c.PaiementMensuel);
                cellPmtMensuel.Value = cCE;
                cellPmtMensuel.Text = cCE.ToString();
                cellPmtMensuelProportion.Value = cCE * 100 / totalClients;
                cellPmtMensuelProportion.Text = (Convert.ToDecimal(cCE) / Convert.ToDecimal(totalClients)).ToString("P2");

                // Groups are ordered by their display label, not by enum value.
                var regroupements = clients.GroupBy(c => c.RegroupementClient).OrderBy(c => RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(c.Key));

                // curIndex counts the rows filled so far. It decides between reusing the designer
                // row and inserting a new one, and it is reset before the terminal table.
                int curIndex = 0;

                // GroupBy splits clients into disjoint groups, so the group counts add up to
                // totalClients. The deferred GroupBy and OrderBy run once, when the foreach
                // starts.
                foreach (var regroupement in regroupements)
                {
                    XRTableRow oRow;

                    // The first group fills the designer's row at index 1, and each later group is
                    // inserted after the current last row. With no groups, that row keeps its
                    // designer content.
                    if (curIndex == 0)
                        oRow = tblClientParRegroupement.Rows[1];
                    else
                        oRow = tblClientParRegroupement.InsertRowBelow(tblClientParRegroupement.Rows[tblClientParRegroupement.Rows.Count - 1]);

                    // The same label string is the sort key, so rows appear in label order under
                    // the current culture's default string comparison. Two enum values with the
                    // same label would end up in adjacent rows.
                    oRow.Cells[0].Text = RENSATIX.Comptabilite.Client.ControleRensatix.RegroupementToString(regroupement.Key);
                    oRow.Cells[1].Value = regroupement.ToList().Count;
                    oRow.Cells[1].Text = regroupement.ToList().Count.ToString();
                    // The Tag keeps the enum value so the click handler can tell which group was
                    // clicked.
                    oRow.Cells[1].Tag = (int)regroupement.Key;
                    oRow.Cells[1].PreviewMouseMove += PreviewMouseMove;
                    oRow.Cells[1].PreviewClick += PreviewClickRegroupement;
                    oRow.Cells[2].Value = regroupement.ToList().Count / totalClients;
                    oRow.Cells[2].Text = (Convert.ToDecimal(regroupement.ToList().Count) / Convert.ToDecimal(totalClients)).ToString("P2");
                    curIndex += 1;
                }

                // Unlike the group table, this grouping has no OrderBy, so terminal rows follow
                // the order in which each terminal type first appears in clients.
                var clientsTerm = clients.GroupBy(c => c.TerminalPaiement);


                // Reset so that the terminal table fills its own designer row first.
                curIndex = 0;

                foreach (var cligroup in clientsTerm)
                {
                    XRTableRow oRow;
                    // Clients without a terminal are skipped without advancing curIndex, so the
                    // first real terminal still takes the template row. They remain in
                    // totalClients, so the shares here need not add up to 100 %.
                    if (cligroup.Key == null)
                        continue;
                    else if (curIndex == 0)
                        oRow = tblTerminalPmt.Rows[1];
                    else
                        oRow = tblTerminalPmt.InsertRowBelow(tblTerminalPmt.Rows[tblTerminalPmt.Rows.Count - 1]);

                    // Key.Value cannot throw here, because the group with a null key was skipped
                    // above.
                    oRow.Cells[0].Text = Entites.TerminalPaiement.GetTypeTerminalToString(cligroup.Key.Value);
                    oRow.Cells[1].Value = cligroup.ToList().Count;
                    oRow.Cells[1].Text = cligroup.ToList().Count.ToString();
                    // The terminal type is stored as an int in Tag for
                    // PreviewClickTerminalPaiement, in the same way as the group rows.
                    oRow.Cells[1].Tag = (int)cligroup.Key.Value;
                    oRow.Cells[1].PreviewMouseMove += PreviewMouseMove;
                    oRow.Cells[1].PreviewClick += PreviewClickTerminalPaiement;
                    oRow.Cells[2].Value = cligroup.ToList().Count / totalClients;
                    oRow.Cells[2].Text = (Convert.ToDecimal(cligroup.ToList().Count) / Convert.ToDecimal(totalClients)).ToString("P2");
                    curIndex += 1;
                }

                // Sub-contractor licences are left out of the average. For example, 45 licences
                // over 12 clients gives 3.75.
                decimal moyLicences = Math.Round(Convert.ToDecimal(clients.Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceNomade + c.LicenceProprietaire) / Convert.ToDecimal(totalClients)), 2, MidpointRounding.AwayFromZero);
                // The divisor is totalClients, so clients holding only sub-contractor licences
                // lower the average without adding to the sum. For example, 10 clients with 30
                // countable licences plus 2 clients with only sub-contractor licences give 30 / 12
                // = 2.50.
                lblMoyenneLicenceParClient.Value = moyLicences;
                lblMoyenneLicenceParClient.Text = moyLicences.ToString("N2");

                // This runs after the group rows are inserted, so SizeF.Height includes them. Each
                // later table is placed relative to the one above in the same way.
                tblLicences.LocationF = new PointF(tblLicences.LocationF.X, tblClientParRegroupement.LocationF.Y + tblClientParRegroupement.SizeF.Height + 25f);
                // Only this total skips litepos clients. The complete, lite, nomade and
                // sub-contractor totals below sum over every client in clients.
                int totalNumProprio = clients.FindAll(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos).Sum(c => c.LicenceProprietaire);
                int totalNumComplete = clients.Sum(c => c.LicenceComplete);
                int totalNumLite = clients.Sum(c => c.LicenceLite);
                // Nomade tiers are chosen per client from that client's own count, and all of its
                // licences take that tier's rate. A client with 24 is in tier I, 25 to 50 in tier
                // II, and 51 or more in tier III. Tiers are not cumulative.
                int totalNumNomade = clients.FindAll(c => c.LicenceNomade <= 24).Sum(c => c.LicenceNomade);
                int totalNumNomadeII = clients.FindAll(c => c.LicenceNomade > 24 && c.LicenceNomade <= 50).Sum(c => c.LicenceNomade);
                int totalNumNomadeIII = clients.FindAll(c => c.LicenceNomade > 50).Sum(c => c.LicenceNomade);
                int totalNumST = clients.Sum(c => c.LicenceSousTraitant);

                // nbLicTot leaves out sub-contractor licences, so the sub-contractor share at line
                // 257 is measured against the other kinds. It also counts litepos nomade, complete
                // and lite licences but not litepos proprietary ones.
                int nbLicTot = totalNumProprio + totalNumComplete + totalNumLite + totalNumNomade + totalNumNomadeII + totalNumNomadeIII;

                // The 20 threshold is also per client. A client with exactly 20 proprietary
                // licences has all 20 priced at the 20-plus rate. Non-solvaria rows skip litepos
                // clients; the solvaria rows below do not check the client type.
                decimal invoiceProprio20Plus = Math.Round(clients.FindAll(c => c.RegroupementClient != RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos && c.LicenceProprietaire >= 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_20_plus_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                // Each bucket is rounded to cents on its own before the buckets are added, so the
                // total is a sum of rounded amounts. For instance, 3 licences at a price of 10.005
                // give 30.015, which rounds away from zero to 30.02.
                decimal invoiceProprio19Min = Math.Round(clients.FindAll(c => c.RegroupementClient != RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos && c.LicenceProprietaire < 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_19_moins_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                // The solvaria rows split on EstBureauChefRegroupement: merchants here and on the
                // next line, bureau chefs on the two after. Each pair uses its own 20-plus and
                // under-20 prices from the chart.
                decimal invoiceProprio20PlusFlo = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.LicenceProprietaire >= 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_20_plus_solvaria_marchand.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceProprio19MinFlo = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.LicenceProprietaire < 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_19_moins_solvaria_marchand.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceProprio20PlusFloBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.EstBureauChefRegroupement && c.LicenceProprietaire >= 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_20_plus_solvaria_bureau_chef.Prix, 2, MidpointRounding.AwayFromZero);
                // Together the six buckets take every non-litepos client once, and solvaria
                // litepos clients as well. Non-solvaria litepos clients fall in none of them.
                decimal invoiceProprio19MinFloBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.EstBureauChefRegroupement && c.LicenceProprietaire < 20).Sum(c => c.LicenceProprietaire) * charte.frais_proprio_19_moins_solvaria_bureau_chef.Prix, 2, MidpointRounding.AwayFromZero);

                cellLicProprietaire.Value = totalNumProprio;
                cellLicProprietaire.Text = totalNumProprio.ToString();
                cellLicProprietaireProportion.Value = totalNumProprio / nbLicTot;
                cellLicProprietaireProportion.Text = ((decimal)totalNumProprio / (decimal)nbLicTot).ToString("P2");
                // The order of addition does not matter. The six buckets are disjoint by
                // regroupement, bureau-chef flag and the 20 threshold.
                decimal fraisLicProprio = invoiceProprio20PlusFlo + invoiceProprio19MinFloBC + invoiceProprio19Min + invoiceProprio19MinFlo + invoiceProprio20PlusFloBC + invoiceProprio20Plus;
                cellLicProprietaireFrais.Value = fraisLicProprio;
                cellLicProprietaireFrais.Text = fraisLicProprio.ToString("C");
                // Every annual cell in this report is the monthly figure times 12.
                cellLicProprietaireFraisAnn.Value = fraisLicProprio * 12;
                cellLicProprietaireFraisAnn.Text = (fraisLicProprio * 12).ToString("C");

                // Only regulier clients (split by solvaria and bureau chef), distributeur and
                // distributeurOG are priced. Complete licences of any other client type are
                // counted above but add no fee.
                decimal invoiceComplet = Math.Round(clients.FindAll(c => c.RegroupementClient != RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceComplete) * charte.frais_complete_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                // This bucket holds solvaria clients that are not bureau chef, priced at the
                // merchant rate; the next line holds solvaria bureau chefs. Both, like the
                // non-solvaria line above, require TypeDeClient regulier.
                decimal invoiceCompletBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceComplete) * charte.frais_complete_solvaria_marchand.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceCompletFloBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.EstBureauChefRegroupement && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceComplete) * charte.frais_complete_solvaria_bureau_chef.Prix, 2, MidpointRounding.AwayFromZero);
                // The two distributor buckets ignore the regroupement, so a distributeur or
                // distributeurOG client in solvaria is priced at its distributor rate.
                decimal invoiceDistributeur = Math.Round(clients.FindAll(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeur).Sum(c => c.LicenceComplete) * charte.frais_complete_distributeur.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceDistributeurOG = Math.Round(clients.FindAll(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeurOG).Sum(c => c.LicenceComplete) * charte.frais_complete_distributeurOG.Prix, 2, MidpointRounding.AwayFromZero);

                cellLicComplete.Value = totalNumComplete;
                cellLicComplete.Text = totalNumComplete.ToString();
                cellLicCompleteProportion.Value = totalNumComplete / nbLicTot;
                cellLicCompleteProportion.Text = ((decimal)totalNumComplete / (decimal)nbLicTot).ToString("P2");
                // This has the same shape as the proprietary total: five separately rounded
                // buckets, disjoint by client type and, for regulier clients, by regroupement and
                // bureau-chef flag.
                decimal fraisLicComplete = invoiceDistributeurOG + invoiceDistributeur + invoiceCompletFloBC + invoiceCompletBC + invoiceComplet;
                cellLicCompleteFrais.Value = fraisLicComplete;
                cellLicCompleteFrais.Text = fraisLicComplete.ToString("C");
                cellLicCompleteFraisAnn.Value = fraisLicComplete * 12;
                cellLicCompleteFraisAnn.Text = (fraisLicComplete * 12).ToString("C");

                // The lite buckets follow the same client-type and regroupement split as the
                // complete buckets, each with its own lite rate from the chart.
                decimal invoiceLite = Math.Round(clients.FindAll(c => c.RegroupementClient != RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceLite) * charte.frais_lite_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceLiteBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceLite) * charte.frais_lite_solvaria_marchand.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceLiteFloBC = Math.Round(clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && c.EstBureauChefRegroupement && c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier).Sum(c => c.LicenceLite) * charte.frais_lite_solvaria_bureau_chef.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceLiteDist = Math.Round(clients.FindAll(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeur).Sum(c => c.LicenceLite) * charte.frais_lite_distributeur.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceLiteDistOG = Math.Round(clients.FindAll(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeurOG).Sum(c => c.LicenceLite) * charte.frais_lite_distributeurOG.Prix, 2, MidpointRounding.AwayFromZero);
                
                cellLicLite.Value = totalNumLite;
                cellLicLite.Text = totalNumLite.ToString();
                cellLicLiteProportion.Value = totalNumLite / nbLicTot;
                cellLicLiteProportion.Text = ((decimal)totalNumLite / (decimal)nbLicTot).ToString("P2");
                decimal fraisLicLite = invoiceLiteDistOG + invoiceLiteDist + invoiceLiteFloBC + invoiceLiteBC + invoiceLite;
                cellLicLiteFrais.Value = fraisLicLite;
                cellLicLiteFrais.Text = fraisLicLite.ToString("C");
                cellLicLiteFraisAnn.Value = fraisLicLite * 12;
                cellLicLiteFraisAnn.Text = (fraisLicLite * 12).ToString("C");

                // Each tier total is priced at that tier's rate and rounded once. For example, one
                // client with 10 nomade licences and another with 30 give 10 licences at the
                // regular rate and 30 at the 50-and-under rate.
                decimal invoiceNomade = Math.Round(totalNumNomade * charte.frais_nomade_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceNomadeII = Math.Round(totalNumNomadeII * charte.frais_nomade_50EtMoins.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceNomadeIII = Math.Round(totalNumNomadeIII * charte.frais_nomade_51EtPlus.Prix, 2, MidpointRounding.AwayFromZero);
                // The three ranges cover every count without overlap, so nbNomade equals the sum
                // of LicenceNomade over all clients.
                int nbNomade = totalNumNomade + totalNumNomadeII + totalNumNomadeIII;
                // The nomade fee is the sum of the three tier amounts, each already rounded to
                // cents.
                decimal fraisNomade = invoiceNomade + invoiceNomadeII + invoiceNomadeIII;

                cellLicNomade.Value = nbNomade;
                cellLicNomade.Text = nbNomade.ToString();
                cellLicNomadeProportion.Value = nbNomade / nbLicTot;
                cellLicNomadeProportion.Text = ((decimal)nbNomade / (decimal)nbLicTot).ToString("P2");
                cellLicNomadeFrais.Value = fraisNomade;
                cellLicNomadeFrais.Text = fraisNomade.ToString("C");
                cellLicNomadeFraisAnn.Value = fraisNomade * 12;
                cellLicNomadeFraisAnn.Text = (fraisNomade * 12).ToString("C");

                // Every sub-contractor licence takes one flat rate, with no split by client type,
                // regroupement or count.
                decimal invoiceST = Math.Round(totalNumST * charte.frais_soustraitant.Prix, 2, MidpointRounding.AwayFromZero);

                cellLicSousTraitant.Value = totalNumST;
                cellLicSousTraitant.Text = totalNumST.ToString();
                cellLicSousTraitantProportion.Value = totalNumST / nbLicTot;
                cellLicSousTraitantProportion.Text = ((decimal)totalNumST / (decimal)nbLicTot).ToString("P2");
                cellLicSousTraitantFrais.Value = invoiceST;
                cellLicSousTraitantFrais.Text = invoiceST.ToString("C");
                cellLicSousTraitantFraisAnn.Value = invoiceST * 12;
                cellLicSousTraitantFraisAnn.Text = (invoiceST * 12).ToString("C");

                // The licence total omits nothing priced above, and sub-contractor fees are added
                // even though their count is not in nbLicTot.
                decimal fraisLicTot = fraisLicProprio + fraisLicLite + fraisLicComplete + fraisNomade + invoiceST;

                cellLicTotal.Value = nbLicTot;
                cellLicTotal.Text = nbLicTot.ToString();
                cellLicTotalFrais.Value = fraisLicTot;
                cellLicTotalFrais.Text = fraisLicTot.ToString("C");
                cellLicTotalFraisAnn.Value = fraisLicTot * 12;
                cellLicTotalFraisAnn.Text = (fraisLicTot * 12).ToString("C");

                // The label and the average sit 20 units under the licence table. tblModule at
                // line 401 is placed 40 units under that label.
                xrLabel1.LocationF = new PointF(xrLabel1.LocationF.X, tblLicences.LocationF.Y + tblLicences.SizeF.Height + 20f);
                lblMoyenneLicenceParClient.LocationF = new PointF(lblMoyenneLicenceParClient.LocationF.X, tblLicences.LocationF.Y + tblLicences.SizeF.Height + 20f);

                // This sums complete, lite and proprietary licences, not nomade ones, for CRM
                // clients. The denominator is the same sum over all non-litepos clients.
                int numNomadeMarchand = clients.FindAll(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos && c.ModuleCRM).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);
                int numNomadeMarchandTotal = clients.FindAll(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.litepos).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);

                // The CRM rate is zero, so its fee cells always show 0.
                decimal invoiceCRM = Math.Round(numNomadeMarchand * 0m, 2, MidpointRounding.AwayFromZero);

                // cellCRM shows the licences of CRM clients, not the number of CRM clients.
                cellCRM.Value = numNomadeMarchand;
                cellCRM.Text = numNomadeMarchand.ToString();
                cellCRMProportion.Value = numNomadeMarchand / numNomadeMarchandTotal;
                cellCRMProportion.Text = (numNomadeMarchand / numNomadeMarchandTotal).ToString("P2");
                cellCRMFrais.Value = invoiceCRM;
                cellCRMFrais.Text = invoiceCRM.ToString("C");
                cellCRMFraisAnn.Value = invoiceCRM * 12;
                cellCRMFraisAnn.Text = (invoiceCRM * 12).ToString("C");

                // As with CRM, this counts the complete, lite and proprietary licences of clients
                // with the module, and each of those licences is charged the truck-inventory rate
                // below. Nomade licences are not counted.
                int numInvCamion = clients.FindAll(c => c.ModuleInventaireCamion).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);
                // This denominator includes litepos clients, unlike the CRM one at line 276.
                int numNomadeMarchand2 = clients.Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);

                // One chart rate per counted licence, rounded once to cents.
                decimal invoiceInvCamion = Math.Round(numInvCamion * charte.frais_inventaire_camion.Prix, 2, MidpointRounding.AwayFromZero);

                cellInventaireCamion.Value = numInvCamion;
                cellInventaireCamion.Text = numInvCamion.ToString();
                cellInventaireCamionProportion.Value = numInvCamion / numNomadeMarchand2;
                cellInventaireCamionProportion.Text = (numInvCamion / numNomadeMarchand2).ToString("P2");
                cellInventaireCamionFrais.Value = invoiceInvCamion;
                cellInventaireCamionFrais.Text = invoiceInvCamion.ToString("C");
                cellInventaireCamionFraisAnn.Value = invoiceInvCamion * 12;
                cellInventaireCamionFraisAnn.Text = (invoiceInvCamion * 12).ToString("C");

                // Stations are summed over all licensed clients, litepos included, and each
                // station is charged the POS station rate.
                int numPOS = clients.Sum(c => c.PostePOS);
                // The share is clients with at least one POS station, while the count shown is
                // stations.
                int nbClientPOS = clients.Count(c => c.PostePOS > 0);
                decimal invoicePOS = Math.Round(numPOS * charte.frais_poste_pos.Prix, 2, MidpointRounding.AwayFromZero);

                cellPOS.Value = numPOS;
                cellPOS.Text = numPOS.ToString();
                cellPOSProportion.Value = nbClientPOS / totalClients;
                cellPOSProportion.Text = (nbClientPOS / totalClients).ToString("P2");
                cellPOSFrais.Value = invoicePOS;
                cellPOSFrais.Text = invoicePOS.ToString("C");
                cellPOSFraisAnn.Value = invoicePOS * 12;
                cellPOSFraisAnn.Text = (invoicePOS * 12).ToString("C");

                // Easypost follows the POS layout: the count and the fee are per station, and the
                // share uses clients with at least one station.
                int numEasypost = clients.Sum(c => c.PosteEasypost);
                int nbEasypost = clients.Count(c => c.PosteEasypost > 0);
                decimal invoiceEasypost = Math.Round(numEasypost * charte.frais_poste_easypost.Prix, 2, MidpointRounding.AwayFromZero);

                cellEasypost.Value = numEasypost;
                cellEasypost.Text = numEasypost.ToString();
                cellEasypostProportion.Value = nbEasypost / totalClients;
                cellEasypostProportion.Text = (nbEasypost / totalClients).ToString("P2");
                cellEasypostFrais.Value = invoiceEasypost;
                cellEasypostFrais.Text = invoiceEasypost.ToString("C");
                cellEasypostFraisAnn.Value = invoiceEasypost * 12;
                cellEasypostFraisAnn.Text = (invoiceEasypost * 12).ToString("C");

                // Only distributeur clients take the distributor catalogue rate; every other type,
                // distributeurOG included, takes the regular rate.
                int numAccesCat = clients.FindAll(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeur && c.AccesCatalogueFournisseur).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);
                // Both catalogue-access counts are licence counts of clients with
                // AccesCatalogueFournisseur, split by whether the client type is distributeur.
                int numAccesCatDist = clients.FindAll(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.distributeur && c.AccesCatalogueFournisseur).Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);
                int numTotAccesCat = numAccesCat + numAccesCatDist;
                // Computed with the same expression as numNomadeMarchand2, so both denominators
                // hold the same value.
                int numLicTot = clients.Sum(c => c.LicenceComplete + c.LicenceLite + c.LicenceProprietaire);

                decimal invoiceAccesCatReg = Math.Round(numAccesCat * charte.frais_acces_catalogue_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                decimal invoiceAccesCatDist = Math.Round(numAccesCatDist * charte.frais_acces_catalogue_distributeur.Prix, 2, MidpointRounding.AwayFromZero);
                decimal totalinvoiceAccesCat = invoiceAccesCatReg + invoiceAccesCatDist;

                cellAccesCatalogue.Value = numTotAccesCat;
                cellAccesCatalogue.Text = numTotAccesCat.ToString();
                cellAccesCatalogueProportion.Value = numTotAccesCat / numLicTot;
                cellAccesCatalogueProportion.Text = ((decimal)numTotAccesCat / (decimal)numLicTot).ToString("P2");
                cellAccesCatalogueFrais.Value = totalinvoiceAccesCat;
                cellAccesCatalogueFrais.Text = totalinvoiceAccesCat.ToString("C");
                cellAccesCatalogueFraisAnn.Value = totalinvoiceAccesCat * 12;
                cellAccesCatalogueFraisAnn.Text = (totalinvoiceAccesCat * 12).ToString("C");

                // The numerator is non-regulier clients supplying a catalogue. The denominator
                // counts distributor or both-type commerce, so the two sets are chosen by
                // different fields.
                int numCatFourni = clients.Count(c => c.TypeDeClient != RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier && c.FourniCatalogueFournisseur);
                int numDistribue = clients.Count(c => c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.detaillantEtDistributeur || c.TypeCommerceClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeCommerce.distributeur);
                // Charged once per supplying client at the catalogue-supply rate, not once per
                // licence.
                decimal invoiceDistribueCat = Math.Round(numCatFourni * charte.frais_fourni_catalogue.Prix, 2, MidpointRounding.AwayFromZero);

                cellDistribueCatalogue.Value = numCatFourni;
                cellDistribueCatalogue.Text = numCatFourni.ToString();
                cellDistribueCatalogueProportion.Value = numCatFourni / numDistribue;
                cellDistribueCatalogueProportion.Text = (numCatFourni / numDistribue).ToString("P2");
                cellDistribueCatalogueFrais.Value = invoiceDistribueCat;
                cellDistribueCatalogueFrais.Text = invoiceDistribueCat.ToString("C");
                cellDistribueCatalogueFraisAnn.Value = invoiceDistribueCat * 12;
                cellDistribueCatalogueFraisAnn.Text = (invoiceDistribueCat * 12).ToString("C");

                // Only regulier clients are considered. Consultation-only sharing is priced at its
                // own rate, and both kinds are shown as one count.
                int numPartageCat = clients.Count(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier && c.FourniCatalogueFournisseur && !c.CatalogueEnConsultationSeulement);
                int numPartageCatConsult = clients.Count(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier && c.FourniCatalogueFournisseur && c.CatalogueEnConsultationSeulement);
                // The base is every regulier client, whether or not it supplies a catalogue. The
                // CatalogueEnConsultationSeulement flag makes the two sharing counts exclusive, so
                // no client is counted twice in the sum shown.
                int numPartageCatTotal = clients.Count(c => c.TypeDeClient == RENSATIX.Comptabilite.Client.ControleRensatix.TypeClient.regulier);

                decimal fraisPartageCatReg = Math.Round(numPartageCat * charte.frais_partage_catalogue_intercie.Prix, 2, MidpointRounding.AwayFromZero);
                decimal fraisPartageCatConsult = Math.Round(numPartageCatConsult * charte.frais_partage_catalogue_consultation.Prix, 2, MidpointRounding.AwayFromZero);
                decimal fraisTotAccesCat = fraisPartageCatReg + fraisPartageCatConsult;

                cellPartageCatalogueInterCie.Value = numPartageCat + numPartageCatConsult;
                cellPartageCatalogueInterCie.Text = (numPartageCat + numPartageCatConsult).ToString();
                cellPartageCatalogueInterCieProportion.Value = (numPartageCat + numPartageCatConsult) / numPartageCatTotal;
                cellPartageCatalogueInterCieProportion.Text = ((decimal)(numPartageCat + numPartageCatConsult) / numPartageCatTotal).ToString("P2");
                cellPartageCatalogueInterCieFrais.Value = fraisTotAccesCat;
                cellPartageCatalogueInterCieFrais.Text = fraisTotAccesCat.ToString("C");
                cellPartageCatalogueInterCieFraisAnn.Value = fraisTotAccesCat * 12;
                cellPartageCatalogueInterCieFraisAnn.Text = (fraisTotAccesCat * 12).ToString("C");

                int storageCloudTranche = 0;
                // Only storage above 30 is billed, in whole tranches of 20; a partial tranche is
                // dropped. For example, a maximum of 75 gives 45 / 20 = 2 tranches, and 30 or less
                // gives none.
                var clientCloudPlus = clients.FindAll(f => (f.CloudStorageMaxSize - 30) > 0);
                foreach (var client in clientCloudPlus)
                {
                    // The filter above guarantees that this difference is positive, so no guard is
                    // needed here, unlike in the deduction loop further down.
                    int storageCloud = client.CloudStorageMaxSize - 30;
                    int nbTranches = (storageCloud / 20);
                    // Tranches are truncated per client before being added. For example, two
                    // clients at 45 each give 0 + 0, not the one tranche their combined 30 would
                    // make.
                    storageCloudTranche += nbTranches;
                }
                // No Math.Round here, unlike the other buckets. The product keeps the precision of
                // the chart price.
                decimal invoiceCloudStorage = storageCloudTranche * charte.frais_tranche_storage_cloud_supplementaire.Prix;

                // This row shows tranches, not clients or storage size, and no proportion cell is
                // set for it.
                cellStorageCloud.Value = storageCloudTranche;
                cellStorageCloud.Text = storageCloudTranche.ToString();
                cellStorageCloudFrais.Value = invoiceCloudStorage;
                cellStorageCloudFrais.Text = invoiceCloudStorage.ToString("C");
                cellStorageCloudFraisAnn.Value = invoiceCloudStorage * 12;
                cellStorageCloudFraisAnn.Text = (invoiceCloudStorage * 12).ToString("C");

                // fraisTotAccesCat is the inter-company catalogue sharing total from line 366. The
                // supplier-catalogue access total is totalinvoiceAccesCat. Both are included once
                // each.
                decimal invoiceTotalModule = invoiceCRM + invoiceInvCamion + invoicePOS + invoiceEasypost + totalinvoiceAccesCat + invoiceDistribueCat + fraisTotAccesCat + invoiceCloudStorage;

                // The module total covers CRM, truck inventory, POS, Easypost, catalogue access,
                // catalogue supply, intercompany sharing and cloud storage; none of the Shopify
                // fees are in it.
                cellModuleTotal.Value = invoiceTotalModule;
                cellModuleTotal.Text = invoiceTotalModule.ToString("C");
                cellModuleTotalAnn.Value = invoiceTotalModule * 12;
                cellModuleTotalAnn.Text = (invoiceTotalModule * 12).ToString("C");

                tblModule.LocationF = new PointF(tblModule.LocationF.X, xrLabel1.LocationF.Y + 40f);

                // Only the base is narrowed by the other sync modes; the count takes every client
                // with the standard flag.
                int nbShopifyStandard = clients.Count(c => c.SynchroShopifyStandard);
                // The standard-sync base excludes clients using regroupement, multi-channel or
                // either centralised mode.
                int nbTotalShopifyClient = clients.Count(c => !c.SynchroShopifyRegroupement && !c.SynchroShopifyMultiChannel && !c.SynchroShopifyCentraliserBureauChef && !c.SynchroShopifyCentraliserSuccAdditionnelle);
                decimal invoiceShopifyStandard = Math.Round(nbShopifyStandard * charte.frais_shopify_standard.Prix, 2, MidpointRounding.AwayFromZero);

                cellShopify.Value = nbShopifyStandard;
                cellShopify.Text = nbShopifyStandard.ToString();
                cellShopifyProportion.Value = nbShopifyStandard / nbTotalShopifyClient;
                cellShopifyProportion.Text = (nbShopifyStandard / nbTotalShopifyClient).ToString("P2");
                cellShopifyFrais.Value = invoiceShopifyStandard;
                cellShopifyFrais.Text = invoiceShopifyStandard.ToString("C");
                cellShopifyFraisAnn.Value = invoiceShopifyStandard * 12;
                cellShopifyFraisAnn.Text = (invoiceShopifyStandard * 12).ToString("C");

                int nbShopifyMC = clients.Count(c => c.SynchroShopifyMultiChannel);
                // The multi-channel base keeps multi-channel clients and excludes the other three
                // modes.
                int nbTotalMC = clients.Count(c => !c.SynchroShopifyRegroupement && !c.SynchroShopifyCentraliserBureauChef && !c.SynchroShopifyCentraliserSuccAdditionnelle);
                decimal invoiceShopifyMC = Math.Round(nbShopifyMC * charte.frais_shopify_multi_channel.Prix, 2, MidpointRounding.AwayFromZero);

                cellShopifyMultiChannel.Value = nbShopifyMC;
                cellShopifyMultiChannel.Text = nbShopifyMC.ToString();
                cellShopifyMultiChannelProportion.Value = nbShopifyMC / nbTotalMC;
                cellShopifyMultiChannelProportion.Text = (nbShopifyMC / nbTotalMC).ToString("P2");
                cellShopifyMultiChannelFrais.Value = invoiceShopifyMC;
                cellShopifyMultiChannelFrais.Text = invoiceShopifyMC.ToString("C");
                cellShopifyMultiChannelFraisAnn.Value = invoiceShopifyMC * 12;
                cellShopifyMultiChannelFraisAnn.Text = (invoiceShopifyMC * 12).ToString("C");

                int nbShopifyCentraliserBF = clients.Count(c => c.SynchroShopifyCentraliserBureauChef);
                // The centralised base excludes only regroupement clients, so it is wider than the
                // standard and multi-channel bases.
                int nbTotalCentraliserBF = clients.Count(c => !c.SynchroShopifyRegroupement);
                decimal invoiceShopifyCentraliserBF = Math.Round(nbShopifyCentraliserBF * charte.frais_shopify_centraliser_bf.Prix, 2, MidpointRounding.AwayFromZero);

                cellShopifyCentraliser.Value = nbShopifyCentraliserBF;
                cellShopifyCentraliser.Text = nbShopifyCentraliserBF.ToString();
                cellShopifyCentraliserProportion.Value = nbShopifyCentraliserBF / nbTotalCentraliserBF;
                cellShopifyCentraliserProportion.Text = (nbShopifyCentraliserBF / nbTotalCentraliserBF).ToString("P2");
                cellShopifyCentraliserFrais.Value = invoiceShopifyCentraliserBF;
                cellShopifyCentraliserFrais.Text = invoiceShopifyCentraliserBF.ToString("C");
                cellShopifyCentraliserFraisAnn.Value = invoiceShopifyCentraliserBF * 12;
                cellShopifyCentraliserFraisAnn.Text = (invoiceShopifyCentraliserBF * 12).ToString("C");

                // Each non-regroupement client adds its additional branches, plus one if it uses
                // centralised additional-branch sync. Regroupement clients are priced in the
                // regroupement table instead.
                int nbShopifySuccAdditionel = clients.FindAll(c => !c.SynchroShopifyRegroupement).Sum(c => c.ShopifySuccursaleAdditionelle + (c.SynchroShopifyCentraliserSuccAdditionnelle ? 1 : 0));
                // Each counted branch is charged the additional-branch rate. For example, a client
                // with 2 additional branches and centralised additional-branch sync adds 3.
                decimal invoiceShopifySuccAdditionel = Math.Round(nbShopifySuccAdditionel * charte.frais_shopify_succ_additionel.Prix, 2, MidpointRounding.AwayFromZero);

                cellShopifySuccAdditionel.Value = nbShopifySuccAdditionel;
                cellShopifySuccAdditionel.Text = nbShopifySuccAdditionel.ToString();
                cellShopifySuccAdditionelFrais.Value = invoiceShopifySuccAdditionel;
                cellShopifySuccAdditionelFrais.Text = invoiceShopifySuccAdditionel.ToString("C");
                cellShopifySuccAdditionelFraisAnn.Value = invoiceShopifySuccAdditionel * 12;
                cellShopifySuccAdditionelFraisAnn.Text = (invoiceShopifySuccAdditionel * 12).ToString("C");

                // This Shopify total leaves out the bureau-chef, merchant and banner fees, which
                // make up the regroupement total further down.
                decimal invoiceShopifyModule = invoiceShopifyStandard + invoiceShopifyMC + invoiceShopifyCentraliserBF + invoiceShopifySuccAdditionel;

                cellShopifyFraisTotal.Value = invoiceShopifyModule;
                cellShopifyFraisTotal.Text = invoiceShopifyModule.ToString("C");
                cellShopifyFraisTotalAnn.Value = invoiceShopifyModule * 12;
                cellShopifyFraisTotalAnn.Text = (invoiceShopifyModule * 12).ToString("C");

                // Set after tblModule is placed, because tblModule's Y and height are read here.
                tblShopify.LocationF = new PointF(tblShopify.LocationF.X, tblModule.LocationF.Y + tblModule.SizeF.Height + 25f);

                int numBureauChef = 1;
                decimal invoiceBureauChef = 0;
                // The base counts solvaria merchants only. After the addition below, nbClientReg
                // also counts the extra branches of participating merchants.
                int nbClientRegTot = clients.Count(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement);
                // nbClientReg feeds both thresholds below, 10 for the bureau-chef fee and 26 for
                // the merchant fee, so the branch additions can move either charge to its higher
                // rate.
                int nbClientReg = clients.Count(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.SynchroShopifyRegroupement);
                // Additional branches of participating merchants are added to the merchant count.
                // For example, 8 merchants with 3 extra branches in total give 11, which crosses
                // the threshold of 10 used below.
                nbClientReg += clients.FindAll(c => c.RegroupementClient == RENSATIX.Comptabilite.Client.ControleRensatix.Regroupement.solvaria && !c.EstBureauChefRegroupement && c.SynchroShopifyRegroupement).Sum(c => c.ShopifySuccursaleAdditionelle);

                // The bureau-chef fee is a single flat charge; numBureauChef is always 1. At 10 or
                // more counted merchants the whole charge switches to the 10-plus rate.
                if (nbClientReg < 10)
                    invoiceBureauChef += charte.frais_shopify_bureau_chef.Prix;
                else
                    invoiceBureauChef += charte.frais_shopify_bureau_chef_10_plus.Prix;

                cellShopifyBureauChef.Value = numBureauChef;
                cellShopifyBureauChef.Text = numBureauChef.ToString();
                cellShopifyBureauChefFrais.Value = invoiceBureauChef;
                cellShopifyBureauChefFrais.Text = invoiceBureauChef.ToString("C");
                cellShopifyBureauChefFraisAnn.Value = invoiceBureauChef * 12;
                cellShopifyBureauChefFraisAnn.Text = (invoiceBureauChef * 12).ToString("C");

                // Starts at zero and receives exactly one of the two amounts below.
                decimal invoiceShopifyMarchand = 0;

                // This is not marginal pricing. Below 26 every merchant is billed at the base
                // rate; at 26 or more every merchant is billed at the 26-plus rate. For example,
                // 26 merchants means 26 × the 26-plus rate.
                if (nbClientReg < 26)
                    invoiceShopifyMarchand += Math.Round(nbClientReg * charte.frais_shopify_marchand.Prix, 2, MidpointRounding.AwayFromZero);
                else
                    invoiceShopifyMarchand += Math.Round(nbClientReg * charte.frais_shopify_marchand_26_plus.Prix, 2, MidpointRounding.AwayFromZero);

                cellShopifyMarchand.Value = nbClientReg;
                cellShopifyMarchand.Text = nbClientReg.ToString();
                cellShopifyMarchandProportion.Value = nbClientReg / nbClientRegTot;
                cellShopifyMarchandProportion.Text = (nbClientReg / nbClientRegTot).ToString("P2");
                cellShopifyMarchandFrais.Value = invoiceShopifyMarchand;
                cellShopifyMarchandFrais.Text = invoiceShopifyMarchand.ToString("C");
                cellShopifyMarchandFraisAnn.Value = invoiceShopifyMarchand * 12;
                cellShopifyMarchandFraisAnn.Text = (invoiceShopifyMarchand * 12).ToString("C");

                // Both counts read the full controleRensatix list, not the filtered clients. Rows
                // without licences and client 239 are counted here. Client 175 is left out of the
                // numerator only.
                int nbClientSynchroBanniere = controleRensatix.Count(c => c.EstBureauChefRegroupement);
                int nbClientSynchroBanniereBC = controleRensatix.Count(c => c.EstBureauChefRegroupement && c.FacturerAuBFSynchroProduits && c.IdClient != 175);
                // This is the bureau-chef count times its rate, minus a fixed credit of three
                // regular complete licences, rounded once to cents. With few bureau chefs the
                // credit can exceed the charge and give a negative fee.
                decimal invoiceSynchroBanniere = Math.Round(nbClientSynchroBanniereBC * charte.frais_synchro_banniere_bureau_chef.Prix - 3 * charte.frais_complete_regulier.Prix, 2, MidpointRounding.AwayFromZero);

                cellSynchroBanniere.Value = nbClientSynchroBanniereBC;
                cellSynchroBanniere.Text = nbClientSynchroBanniereBC.ToString();
                cellSynchroBanniereProportion.Value = nbClientSynchroBanniereBC / nbClientSynchroBanniere;
                cellSynchroBanniereProportion.Text = (nbClientSynchroBanniereBC / nbClientSynchroBanniere).ToString("P2");
                cellSynchroBanniereFrais.Value = invoiceSynchroBanniere;
                cellSynchroBanniereFrais.Text = invoiceSynchroBanniere.ToString("C");
                cellSynchroBanniereFraisAnn.Value = invoiceSynchroBanniere * 12;
                cellSynchroBanniereFraisAnn.Text = (invoiceSynchroBanniere * 12).ToString("C");

                // The regroupement table total. It can be lower than the bureau-chef and merchant
                // fees alone when the banner fee is negative.
                decimal invoiceShopifyModuleRegtotal = invoiceBureauChef + invoiceShopifyMarchand + invoiceSynchroBanniere;

                cellShopifyRegroupementFraisTotal.Value = invoiceShopifyModuleRegtotal;
                cellShopifyRegroupementFraisTotal.Text = invoiceShopifyModuleRegtotal.ToString("C");
                cellShopifyRegroupementFraisAnn.Value = invoiceShopifyModuleRegtotal * 12;
                cellShopifyRegroupementFraisAnn.Text = (invoiceShopifyModuleRegtotal * 12).ToString("C");

                // Placed after tblShopify, whose position was set just above.
                tblShopifyRegroupement.LocationF = new PointF(tblShopifyRegroupement.LocationF.X, tblShopify.LocationF.Y + tblShopify.SizeF.Height + 25f);

                // The gross monthly total over the four tables: licences, modules, standard
                // Shopify and regroupement. Its parts are already rounded bucket by bucket, except
                // the cloud storage amount.
                decimal invoiceTotalMensuel = fraisLicTot + invoiceTotalModule + invoiceShopifyModule + invoiceShopifyModuleRegtotal;

                // The deduction is recomputed from chart rates for clients 172 and 20, not taken
                // from the buckets above. They come from controleRensatix, so they count whether or
                // not they hold licences. All their proprietary licences are priced at the 20-plus
                // regular rate and all nomade licences at the first-tier rate, whatever their
                // counts.
                List<RENSATIX.Comptabilite.Client.ControleRensatix> qlients = controleRensatix.FindAll(c => c.IdClient == 172 || c.IdClient == 20);

                // Accumulates the recomputed charges for the two client ids. Each line adds one
                // amount rounded to cents; the storage loop below adds unrounded amounts.
                decimal invoicedLannefenCouture = 0;
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.LicenceProprietaire) * charte.frais_proprio_20_plus_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.LicenceComplete) * charte.frais_complete_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.LicenceLite) * charte.frais_lite_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.LicenceNomade) * charte.frais_nomade_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                // Truck inventory and catalogue access are charged per licence of the clients that
                // have them, as in the main buckets, but only at the regular rates.
                invoicedLannefenCouture += Math.Round(qlients.FindAll(c => c.ModuleInventaireCamion).Sum(c => c.LicenceProprietaire + c.LicenceComplete + c.LicenceLite) * charte.frais_inventaire_camion.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.PostePOS) * charte.frais_poste_pos.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.PosteEasypost) * charte.frais_poste_easypost.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.FindAll(c => c.AccesCatalogueFournisseur).Sum(c => c.LicenceProprietaire + c.LicenceComplete + c.LicenceLite) * charte.frais_acces_catalogue_regulier.Prix, 2, MidpointRounding.AwayFromZero);
                // The deduction covers licences, truck inventory, POS, Easypost, catalogue access,
                // standard and multi-channel sync, additional branches and storage. Centralised
                // sync, CRM, catalogue supply, intercompany sharing and the regroupement fees are
                // not part of it.
                invoicedLannefenCouture += Math.Round(qlients.Count(c => c.SynchroShopifyStandard) * charte.frais_shopify_standard.Prix, 2, MidpointRounding.AwayFromZero);
                invoicedLannefenCouture += Math.Round(qlients.Count(c => c.SynchroShopifyMultiChannel) * charte.frais_shopify_multi_channel.Prix, 2, MidpointRounding.AwayFromZero);
                // This uses ShopifySuccursaleAdditionelle alone, without the extra branch that the
                // main bucket adds for centralised additional-branch sync.
                invoicedLannefenCouture += Math.Round(qlients.Sum(c => c.ShopifySuccursaleAdditionelle) * charte.frais_shopify_succ_additionel.Prix, 2, MidpointRounding.AwayFromZero);
                // Each client above 30 adds (CloudStorageMaxSize - 30) / 20 tranches with truncation. For
                // example, 70 gives 40 / 20 = 2 tranches.
                foreach (var qlient in qlients)
                {
                    int storageD = qlient.CloudStorageMaxSize - 30;
                    // The guard matters because C# integer division truncates toward zero. A size
                    // of 5 gives -25 / 20 = -1, which would subtract a tranche, while sizes from
                    // 11 to 30 give 0 either way.
                    int nbTranch = storageD > 0 ? (storageD / 20) : 0;
                    invoicedLannefenCouture += nbTranch * charte.frais_tranche_storage_cloud_supplementaire.Prix;
                }

                // The net monthly total is the gross of the four tables minus the two clients'
                // recomputed charges. The annual figure is that net times 12, with no discount.
                decimal fraisTotalMensuelNet = invoiceTotalMensuel - invoicedLannefenCouture;

                decimal fraisTotalAnnuel = fraisTotalMensuelNet * 12;

                // The gross, the deduction, the net and the annual amount each go to their own
                // cell, so the printed net equals the gross minus the deduction shown beside it.
                cellFraisTotalMensuel.Value = invoiceTotalMensuel;
                cellFraisTotalMensuel.Text = invoiceTotalMensuel.ToString("C");
                cellFraisLannefenCouture.Value = invoicedLannefenCouture;
                cellFraisLannefenCouture.Text = invoicedLannefenCouture.ToString("C");
                cellFraisTotalMensuelNet.Value = fraisTotalMensuelNet;
                cellFraisTotalMensuelNet.Text = fraisTotalMensuelNet.ToString("C");
                cellFraisTotalAnnuel.Value = fraisTotalAnnuel;
                cellFraisTotalAnnuel.Text = fraisTotalAnnuel.ToString("C");

                // The last layout step. It reads the position and height of tblShopifyRegroupement
                // set above.
                tblTotaux.LocationF = new PointF(tblTotaux.LocationF.X, tblShopifyRegroupement.LocationF.Y + tblShopifyRegroupement.SizeF.Height + 25f);

                // Read from surfinc after the database switch, as a separate list. The licence
                // rule and the client 239 exclusion applied to clients do not touch it.
                var clientsGolive = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsHistoriqueGoLive(connexion.MySqlCommande);

                // One series per chart: the first over all go-live rows, the second without
                // clients holding sub-contractor licences.
                var chartCumul = new List<RENSATIX.Comptabilite.Client.ControleRensatix.Chart>();
                var chartCumulST = new List<RENSATIX.Comptabilite.Client.ControleRensatix.Chart>();
                // GoLive.Value throws if any row lacks a go-live date, so every row returned must
                // have one set.
                var clientsGroupbyYear = clientsGolive.GroupBy(c => c.GoLive.Value.Year);
                // Each year with at least one go-live gives one Chart entry holding that year's
                // count; its Average is filled in after sorting.
                foreach (var clientGroupByYear in clientsGroupbyYear)
                {
                    RENSATIX.Comptabilite.Client.ControleRensatix.Chart yearCount = new RENSATIX.Comptabilite.Client.ControleRensatix.Chart();
                    yearCount.Year = clientGroupByYear.Key;
                    yearCount.CustomerCount = clientGroupByYear.ToList().Count;
                    chartCumul.Add(yearCount);
                }
                // GroupBy keeps first-seen order, so the years are sorted before the running
                // average is computed. Years with no go-live are absent and do not count as zero
                // in the average.
                chartCumul = chartCumul.OrderBy(c => c.Year).ToList();
                // Average is the integer mean of all counts up to and including this year. For
                // example, counts 3, 6, 4 give 3, 9 / 2 = 4, and 13 / 3 = 4.
                for (int i = 0; i < chartCumul.Count; i++)
                {
                    // For the first year, the general formula would give the same value: the count
                    // divided by one.
                    if (i == 0)
                        chartCumul[i].Average = chartCumul[i].CustomerCount;
                    else
                    {
                        int total = 0;
                        // Walking back from i to 0 sums every count so far. Each year recomputes
                        // its whole prefix, so the work grows with the square of the number of
                        // years.
                        for (int y = i; y >= 0; y--)
                        {
                            total += chartCumul[y].CustomerCount;
                        }
                        // Integer division, so the average is truncated toward zero.
                        chartCumul[i].Average = total / (i + 1);
                    }
                }

                // The second series leaves out clients holding any sub-contractor licence. It uses
                // the same running-average rule.
                var clientsGroupbyYearST = clientsGolive.FindAll(c => c.LicenceSousTraitant <= 0).GroupBy(c => c.GoLive.Value.Year);
                // Rows with LicenceSousTraitant above zero are removed first. Grouping, sorting
                // and averaging then run as for the first series.
                foreach (var clientGroupByYearST in clientsGroupbyYearST)
                {
                    RENSATIX.Comptabilite.Client.ControleRensatix.Chart yearCountST = new RENSATIX.Comptabilite.Client.ControleRensatix.Chart();
                    yearCountST.Year = clientGroupByYearST.Key;
                    yearCountST.CustomerCount = clientGroupByYearST.ToList().Count;
                    chartCumulST.Add(yearCountST);
                }
                chartCumulST = chartCumulST.OrderBy(c => c.Year).ToList();
                for (int i = 0; i < chartCumulST.Count; i++)
                {
                    if (i == 0)
                        chartCumulST[i].Average = chartCumulST[i].CustomerCount;
                    else
                    {
                        int total = 0;
                        for (int y = i; y >= 0; y--)
                        {
                            total += chartCumulST[y].CustomerCount;
                        }
                        chartCumulST[i].Average = total / (i + 1);
                    }
                }

                // Bound after sorting and averaging. The OrderBy and ToList above produced new
                // lists, and those sorted lists are the ones the sources receive.
                bindingSource1.DataSource = chartCumul;
                // The second series is bound the same way, to its own binding source.
                bindingSource2.DataSource = chartCumulST;

                // The using block still disposes the Connexion if anything above throws before
                // this Close.
                connexion.MySqlCommande.Connection.Close();
            }
        }
    }
}
