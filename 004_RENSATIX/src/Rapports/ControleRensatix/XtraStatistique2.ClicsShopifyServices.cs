/*
 * Each handler here responds to a click on one cell of the report preview and opens a client list
 * for that cell in a new print window. Every handler opens its own Connexion, fetches one or two
 * client lists through Singleton.GetInstance.GetDatabase2.GetControleRensatix, and removes clients
 * from them when the class field PourFacturationAnnuelle is set, using the class field year. A
 * single list becomes one XtraListeClients2 report. A "with/without" pair becomes two such
 * reports, joined by XtraMergeReports. Each report must have CreateDocument called before it is
 * merged or handed to frmPrint.
 */
#pragma warning disable 1591

namespace RENSATIX.Rapports.ControleRensatix {
    using System;
    using DevExpress.XtraReports.UI;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using RENSATIX.Entites;
    
    public partial class XtraStatistique2 : DevExpress.XtraReports.UI.XtraReport {
        /// <summary>
        /// Opens the multichannel Shopify client list. The same open, fetch, filter, build and show
        /// sequence is repeated by every single-list handler below.
        /// </summary>
        private void cellShopifyMultiChannel_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                // Opened explicitly before the fetch call, which receives only the command and
                // runs on this open connection.
                myConnexion.MySqlCommande.Connection.Open();
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopifyMultiChannel(myConnexion.MySqlCommande);
                // In annual-billing mode, a client is kept if its GoLive date is on or before
                // January 1 of year, or if ForcerFacturationAnnuelle is set. With year = 2024, a
                // GoLive of 2024-03-15 is removed unless forced. A GoLive of 2024-01-01 14:00 is
                // kept, because .Date drops the time before the comparison. A client with no
                // GoLive is removed unless forced. RemoveAll changes the fetched list in place.
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                // A new header is created for each click, so the title set here belongs only to
                // this report.
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Clients avec Shopify Multi canaux de ventes".ToUpper();
                // Passes false as the third argument. In the paired handlers, only the second list
                // of a pair gets true.
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                // Builds the document pages now, so the print form receives a report that is
                // already generated.
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                // Show is non-modal and returns at once. The method goes on to close the
                // connection while the window stays open, and each click opens another window.
                frmPrint.Show();
                // Runs only if every step above succeeded. An exception skips this line, and
                // leaves the block through the using statement.
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Same single-list sequence as the multichannel handler, for clients with an additional
        /// Shopify branch.
        /// </summary>
        private void cellShopifySuccAdditionel_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopifySuccursaleAdditionelle(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Clients avec Shopify succursale additionnelle".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Lists head offices of a group that use Shopify, with the same annual-billing filter.
        /// </summary>
        private void cellShopifyBureauChef_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopifyBureauChef(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Bureau chef d'un regroupement utilisant Shopify".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Paired report: merchants synchronised online through the head office, followed by
        /// merchants that are not.
        /// </summary>
        private void cellShopifyMarchand_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // Both lists are fetched on the same open connection before any filtering.
                List<Comptabilite.Client.ControleRensatix> listeOn = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopifyMarchand(myConnexion.MySqlCommande);
                List<Comptabilite.Client.ControleRensatix> listeOff = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansShopifyMarchand(myConnexion.MySqlCommande);
                // The braces apply the filter to both lists, so the two halves of the merged
                // report cover the same set of annually billed clients.
                if (PourFacturationAnnuelle) {
                    listeOn.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                    listeOff.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                }
                ReportHeader reportHeader1 = new ReportHeader();
                ReportHeader reportHeader2 = new ReportHeader();
                reportHeader1.Title = "Marchands synchronisés en ligne via le bureau chef".ToUpper();
                reportHeader2.Title = "Marchands qui ne sont pas synchronisés en ligne via le bureau chef".ToUpper();
                XtraListeClients2 xtraListe1 = new XtraListeClients2(reportHeader1, listeOn, false);
                // The "without" half is the one built with true as the third argument.
                XtraListeClients2 xtraListe2 = new XtraListeClients2(reportHeader2, listeOff, true);
                // Both sub-reports are generated before the merge, so XtraMergeReports gets
                // finished documents.
                xtraListe1.CreateDocument();
                xtraListe2.CreateDocument();
                // The order of the arguments sets the page order: the synchronised merchants come
                // first, then the others.
                XtraMergeReports xtraMerge = new XtraMergeReports(xtraListe1, xtraListe2);
                // The merged report must also be generated before frmPrint receives it.
                xtraMerge.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraMerge);
                frmPrint.Show();
                // Closes the connection only after all three documents exist and the window is
                // shown.
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Paired report for extra storage: clients that have it, then clients that do not, built
        /// like the merchant pair.
        /// </summary>
        private void cellStorageCloud_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // The "with" and "without" lists come from two separate queries. This code does
                // not check that together they cover every client exactly once.
                List<Comptabilite.Client.ControleRensatix> listeOn = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecStorageSupplementaire(myConnexion.MySqlCommande);
                List<Comptabilite.Client.ControleRensatix> listeOff = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansStorageSupplementaire(myConnexion.MySqlCommande);
                // Same annual-billing rule as the single lists, applied to each half
                // independently.
                if (PourFacturationAnnuelle) {
                    listeOn.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                    listeOff.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                }
                ReportHeader reportHeader1 = new ReportHeader();
                ReportHeader reportHeader2 = new ReportHeader();
                reportHeader1.Title = "Clients avec storage supplémentaire".ToUpper();
                reportHeader2.Title = "Clients sans storage supplémentaire".ToUpper();
                XtraListeClients2 xtraListe1 = new XtraListeClients2(reportHeader1, listeOn, false);
                XtraListeClients2 xtraListe2 = new XtraListeClients2(reportHeader2, listeOff, true);
                xtraListe1.CreateDocument();
                xtraListe2.CreateDocument();
                // The storage-with list comes first in the merged output.
                XtraMergeReports xtraMerge = new XtraMergeReports(xtraListe1, xtraListe2);
                xtraMerge.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraMerge);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list of clients with Shopify centralised at the head office.
        /// </summary>
        private void cellShopifyCentraliser_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // Fetched with the same command object that every other handler creates for
                // itself.
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecShopifyCentraliserBureauChef(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Clients avec Shopify centralisé (bureau chef)".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Paired report on sharing the private intercompany catalogue: sharers first, then
        /// non-sharers.
        /// </summary>
        private void cellPartageCatalogueInterCie_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                List<Comptabilite.Client.ControleRensatix> listeOn = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsAvecPartageCatalogue(myConnexion.MySqlCommande);
                List<Comptabilite.Client.ControleRensatix> listeOff = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSansPartageCatalogue(myConnexion.MySqlCommande);
                // Both halves are filtered against the same year value read when the handler runs.
                if (PourFacturationAnnuelle) {
                    listeOn.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                    listeOff.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                }
                ReportHeader reportHeader1 = new ReportHeader();
                ReportHeader reportHeader2 = new ReportHeader();
                reportHeader1.Title = "Clients qui partagent leur catalogue intercie (privée)".ToUpper();
                reportHeader2.Title = "Clients qui ne partagent pas leur catalogue intercie (privée)".ToUpper();
                XtraListeClients2 xtraListe1 = new XtraListeClients2(reportHeader1, listeOn, false);
                // true again marks the second, "without" half.
                XtraListeClients2 xtraListe2 = new XtraListeClients2(reportHeader2, listeOff, true);
                xtraListe1.CreateDocument();
                xtraListe2.CreateDocument();
                // Merged in the same with-then-without order as the other paired handlers.
                XtraMergeReports xtraMerge = new XtraMergeReports(xtraListe1, xtraListe2);
                xtraMerge.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraMerge);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list of clients on monthly payment.
        /// </summary>
        private void cellPmtMensuel_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsPmtMensuel(myConnexion.MySqlCommande);
                // In annual-billing mode, clients that went live after January 1 of year drop out
                // here unless they are forced.
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Clients qui paie mensuellement".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list of clients holding subcontractor licences.
        /// </summary>
        private void cellLicSousTraitant_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // Filtered only by the annual-billing rule. No other selection happens in this
                // handler after the fetch.
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsLicSousTraitant(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Liste des clients avec licences sous-traitant".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list built from GetListeClientsSousTraitant and shown under its own title.
        /// </summary>
        private void cellSousTraitant_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // As in the other handlers, an empty result still produces and shows a report,
                // just with no client rows.
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSousTraitant(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Liste des clients détaillant".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list of groups offering product synchronisation from the banner.
        /// </summary>
        private void cellSynchroBanniere_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // The filter uses each entry's GoLive and ForcerFacturationAnnuelle values, as for
                // individual clients.
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsSynchroBanniere(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Liste des regroupement offrant la Synchro des produits de la bannière".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Single list of POS clients, using the same sequence as the handlers above.
        /// </summary>
        private void cellClientPOS_PreviewClick(object sender, PreviewMouseEventArgs e) {
            using (Connexion myConnexion = new Connexion(true)) {
                myConnexion.MySqlCommande.Connection.Open();
                // The fetch needs the connection opened just above, because only the command is
                // passed in.
                List<Comptabilite.Client.ControleRensatix> liste = Singleton.GetInstance.GetDatabase2.GetControleRensatix.GetListeClientsPOS(myConnexion.MySqlCommande);
                if (PourFacturationAnnuelle)
                    liste.RemoveAll(c => ((!c.GoLive.HasValue || c.GoLive.Value.Date > new DateTime(year, 1, 1).Date) && !c.ForcerFacturationAnnuelle));
                ReportHeader reportHeader1 = new ReportHeader();
                reportHeader1.Title = "Liste des clients POS".ToUpper();
                XtraListeClients2 xtraListe = new XtraListeClients2(reportHeader1, liste, false);
                xtraListe.CreateDocument();
                frmPrint frmPrint = new frmPrint(xtraListe);
                frmPrint.Show();
                myConnexion.MySqlCommande.Connection.Close();
            }
        }

        /// <summary>
        /// Frees the designer's component container when one exists, then lets the base XtraReport
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // The null check skips disposal when the component container was never created. When
            // disposing is false, only the base call runs.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}

#pragma warning restore 1591
