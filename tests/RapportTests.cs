/*
 * Builds reports the way their screens build them, renders them with CreateDocument, and reads
 * each PDF back with TexteDuPdf as cell texts joined by "|". The assertions look for runs of those
 * cells. Database tests first call Connecter, then seed rows with fixed ids through Sql. Each seed
 * deletes those ids before inserting, so a rerun starts from the same rows. Expected amounts go
 * through ToString("n2"), so they follow the current culture's number format just as the report's
 * cells do.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraRapportClient.Rapport;
using RENSATIX.Entites;
using RENSATIX.Rapports;
using RENSATIX.Rapports.Gestion;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: reports (DevExpress) built as their screens build them, exported to PDF as frmPrint's "Enregistrer en PDF" does.
    public class RapportTests
    {
        [Fact]
        public void XtraProvision_exporte_ses_lignes_et_le_total_en_pdf()
        {
            // Two purchases whose columns sum to 100.50 + 200.25 = 300.75 in cost and 12.25 +
            // 30.00 = 42.25 in provision, the figures checked on the Total row.
            var achats = new List<Achat>
            {
                new Achat { ProduitID = 1, NumeroProduit = "TAP-1", ProduitFr = "Tapis rouge", Cout = 100.50m, Provision = 12.25m },
                new Achat { ProduitID = 2, NumeroProduit = "TAP-2", ProduitFr = "Tapis bleu", Cout = 200.25m, Provision = 30.00m },
            };
            // As frmRapportGestion2 does for the transport provision without grouping.
            var xtra = new XtraProvision(new ReportHeader { Title = "Provision transport", Company = "Compagnie test" }, achats, 1, false, "", "", "", "", XtraProvision.Rapport.provision);
            // The layout calls run in the screen's order before CreateDocument, which builds the
            // pages that TexteDuPdf then exports.
            xtra.DisableAllGroups();
            xtra.SetLayoutProvision();
            xtra.EnableGroupHeader(0);
            xtra.DisableAucunFooter();
            xtra.CreateDocument();
            // One text per cell, in reading order: each line must have the columns of the header (Coût, Provision, Comptabilisé).
            string texte = TexteDuPdf(xtra);
            Assert.Contains("Provision transport", texte);
            Assert.Contains("Coût|Provision|Comptabilisé", texte);
            // A row is the product, its cost and its provision as consecutive cells, joined with
            // the same "|" that TexteDuPdf puts between cells.
            Assert.Contains(string.Join("|", "Tapis rouge", 100.50m.ToString("n2"), 12.25m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "Tapis bleu", 200.25m.ToString("n2"), 30m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "Total", 300.75m.ToString("n2"), 42.25m.ToString("n2")), texte);
        }

        [Fact]
        public void L_etat_de_compte_liste_les_factures_ouvertes_du_client_et_son_solde()
        {
            Connecter();
            // Child rows are deleted before their parents (payment details, then payments; invoice
            // details, then invoices; then the client). The receivable uses insert ignore, so a
            // row 9318 left by another test is kept rather than failing the insert. The invoices
            // are 100.00, 250.50 and 80.00, and payment 9317 covers all 80.00 of invoice 9319.
            Sql("delete from transactions_paiement_detail where idpaiement = 9317; delete from transactions_paiement where idpaiement = 9317;" +
                "delete from inscription_client_detail where idinscription_client between 9317 and 9319; delete from inscription_client where idinscription_client between 9317 and 9319;" +
                "delete from client_s where idclient = 9317;" +
                "insert ignore into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif) values (9318, 9318, 'Recevable test', 2, 1, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9317, 'T3-ETAT-9317', 'Planchers Etat', '12 rue du Compte', 'Laval', 'H7A 1A1', 1, 1, 9318, 1, 0, 1);" +
                // No exchange rate in the default currency: stored as null, as InscriptionClient.Insert does.
                "insert into inscription_client (idinscription_client, numero, idfacture_a, idrecevable, idterme_paiement, date, type, idsuccursale, exchange_rate) values " +
                "(9317, 931701, 9317, 9318, 2, '2024-03-01', 2, 1, null), (9318, 931702, 9317, 9318, 2, '2024-03-15', 2, 1, null), (9319, 931703, 9317, 9318, 2, '2024-02-01', 2, 1, null);" +
                "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values " +
                "(9317, 2, 1, 100.00, 0), (9318, 2, 1, 250.50, 0), (9319, 2, 1, 80.00, 0);" +
                // The third invoice is paid in full: it is no longer open.
                "insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, annule, date, montant) values (9317, 9317, 9317, 9318, null, '2024-02-10', 80.00);" +
                "insert into transactions_paiement_detail (idpaiement, idinscription_client, montant) values (9317, 9319, 80.00);");

            // As frmEnvoyerCourrielAutomatique does when the balance of a client is clicked.
            var date = new System.DateTime(2024, 3, 31);
            // The client range starts and ends on the same client number, so only the seeded
            // client is read, sorted by number.
            var lst = new GetDatabase().GetRapportClient.GetEtatDeCompte(date, "T3-ETAT-9317", "T3-ETAT-9317", Client.RapportClient.TriePar.numero, 1, false, 0);
            MethodesComptabilite.HandleZeroResult(lst, "T3-ETAT-9317", "T3-ETAT-9317");
            var infoc = new Parametre.InfoCompagnie();
            var entete = new ReportHeader { Company = infoc.Nom, FromDate = date, Title = Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.etatDeCompte).ToUpper() };
            var etat = new XtraEtatDeCompte(entete, lst, 30);
            etat.RemoveGroupProjet();
            etat.CreateDocument();
            string texte = TexteDuPdf(etat);

            // The client heading is a single cell holding number, name and address, so no "|"
            // separates them.
            Assert.Contains("T3-ETAT-9317 - Planchers Etat 12 rue du Compte", texte);
            // Each open invoice: reference, type, term, amount, paid, balance; then the client's and the report's totals.
            Assert.Contains(string.Join("|", "931701", "Facture", "Net 30 jours", 100m.ToString("n2"), 0m.ToString("n2"), 100m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "931702", "Facture", "Net 30 jours", 250.50m.ToString("n2"), 0m.ToString("n2"), 250.50m.ToString("n2")), texte);
            // Invoice 931703 is fully paid, so its number must appear nowhere in the text, not
            // even as a zero-balance line.
            Assert.DoesNotContain("931703", texte);
            // The totals row: 100.00 + 250.50 = 350.50 billed, 0.00 paid on the open invoices,
            // 350.50 owed.
            Assert.Contains(string.Join("|", 350.50m.ToString("n2"), 0m.ToString("n2"), 350.50m.ToString("n2")), texte);
        }

        [Fact]
        public void Le_releve_d_une_periode_garde_la_facture_faite_l_apres_midi_du_dernier_jour()
        {
            Connecter();
            // Invoice 9320 is dated 2024-03-31 14:30:00, after the midnight that starts the last
            // day of the requested period.
            Sql("delete from inscription_client_detail where idinscription_client = 9320; delete from inscription_client where idinscription_client = 9320;" +
                "delete from client_s where idclient = 9320;" +
                "insert ignore into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif) values (9318, 9318, 'Recevable test', 2, 1, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9320, 'T3-RELEVE-9320', 'Planchers Releve', '14 rue du Releve', 'Laval', 'H7A 1A1', 1, 1, 9318, 1, 0, 1);" +
                // An invoice made at 14:30: its entry keeps the time of facture.Date (DateTime.Now).
                "insert into inscription_client (idinscription_client, numero, idclient, idfacture_a, idrecevable, idterme_paiement, date, type, idsuccursale) values " +
                "(9320, 932001, 9320, 9320, 9318, 2, '2024-03-31 14:30:00', 2, 1);" +
                "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values (9320, 2, 1, 75.00, 0);");

            // As frmRapportClient does for a statement of March, grouped by transaction or not.
            var du = new System.DateTime(2024, 3, 1);
            // This date has no time part, so it is 2024-03-31 00:00, fourteen and a half hours
            // before the seeded invoice.
            var au = new System.DateTime(2024, 3, 31);
            var releves = new GetDatabase().GetRapportClient;
            // Both statement queries, per transaction and not, must still return the afternoon
            // invoice by its number with its 75.00 amount.
            Assert.Contains(releves.GetReleveClientParTransaction(du, au, "T3-RELEVE-9320", "T3-RELEVE-9320", 0, 0), r => r.Reference == "932001" && r.Montant == 75m);
            Assert.Contains(releves.GetReleveClient(du, au, "T3-RELEVE-9320", "T3-RELEVE-9320", 0, 0), r => r.Reference == "932001" && r.Montant == 75m);
        }

        [Fact]
        public void Le_rapport_des_appels_de_service_imprime_ses_filtres_une_fois_par_page()
        {
            // As frmRapportAppelService does, with a customer filter and enough calls for several pages.
            var appels = Enumerable.Range(1, 90).Select(i => new RENSATIX.Rapports.AppelService.AppelService
            {
                Numero = i, DateOuverture = new System.DateTime(2024, 3, 1), Client = "Planchers Appel", FournisseurService = "", Fournisseur = "", Commentaire = "", Statut = 0
            }).ToList();
            // Ninety calls for one customer, enough for the report to run past one page, which the
            // assertion below requires.
            var xtra = new RENSATIX.Rapports.AppelService.XtraAppelService(new ReportHeader { Title = "RAPPORT DES APPELS DE SERVICE", Company = "Compagnie test", Customer = "Planchers Appel" }, appels);
            xtra.CreateDocument();
            // Splitting on '|' gives one entry per cell, so an exact match on "Filtrer par" counts
            // only the filter caption cells.
            string[] textes = TexteDuPdf(xtra).Split('|');

            Assert.True(xtra.Pages.Count > 1);
            // One caption per page: fewer means the filters print only on some pages, more means
            // they repeat on a page.
            Assert.Equal(xtra.Pages.Count, textes.Count(x => x == "Filtrer par"));
        }
    }
}
