using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the sales/clients reports, produced by the screens that produce them, exported to PDF as frmPrint does.
    public class RapportsVentesTests : IDisposable
    {
        // The reports format numbers with the thread's culture. Under Mono, fr-CA's percent sign (U+066A) goes
        // into the PDF as glyph ids that the text reader below cannot read back: these tests read them in the
        // invariant culture, whatever culture an earlier test left.
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public RapportsVentesTests() => System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        // The branch of these tests is removed after each: other screens' tests expect the company's single branch.
        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            Sql("delete from succursale where numero = 9650");
        }

        static void Cliquer(Form f, string bouton) => Champ<Button>(f, bouton).PerformClick();

        // The report of the preview (frmPrint) the screen opened, as text of its PDF; the preview is closed.
        static string ApercuOuvert()
        {
            var apercu = Application.OpenForms.OfType<frmPrint>().Last();
            try { return TexteDuPdf(Champ<DevExpress.XtraReports.UI.XtraReport>(apercu, "rapport")); }
            finally { apercu.Close(); apercu.Dispose(); }
        }

        static string n2(decimal d) => d.ToString("n2");

        // A branch, a salesman and a client of this test range, for the reports that filter on them.
        static void SuccursaleVendeurClient()
        {
            Sql("delete from succursale where numero = 9650; insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal) values (9650, 'Succursale 9650', '1 rue Test', 1, 'Laval', 1, 1, 'H7A 1A1');" +
                "delete from usager where id = 9650; insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite) " +
                "values (9650, 'vendeur9650', 9650, 'Vendeur', 'Paul', 1, 'vendeur9650@exemple.test', '', 0, 0, 1, 0, 0);" +
                "delete from client_s where idclient = 9650; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, type_client, langue, actif) " +
                "values (9650, 'H6-9650', 'Planchers Ventes', '5 rue Vente', 'Laval', 'H7A 1A1', 1, 1, 1, 0, 1);");
        }

        [Fact]
        public void X4_liste_des_factures_et_journal_des_ventes_de_la_succursale()
        {
            Connecter();
            SuccursaleVendeurClient();
            Sql("delete from transactions_detail where idtransaction between 9650 and 9652; delete from transactions_facture where idtransaction between 9650 and 9652; delete from transactions where idtransactions between 9650 and 9652;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9650, 965001, 9650, 9650, 9650, 2, '2024-05-02'), (9651, 965002, 9650, 9650, 9650, 2, '2024-05-03'), (9652, 965003, 9650, 9650, 9650, 2, '2024-06-03');" +
                // Not yet sent to Acomba (null number); the third is after the cutoff date.
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, numero_acomba, date, sous_total, taxe1, taxe2) values " +
                "(9650, 9650, 'F9650', null, '2024-05-02', 100, 5, 9.98), (9651, 9651, 'F9651', null, '2024-05-03', 250.50, 12.53, 24.99), (9652, 9652, 'F9652', null, '2024-06-03', 10, 0.5, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, qte_vendue, prix, escompte, cout, provision_transport, description) values " +
                "(9650, 9650, 2, 50, 0, 20, 1, 'Tapis'), (9651, 9651, 3, 100, 0.165, 40, 0.5, 'Bois'), (9652, 9652, 1, 10, 0, 5, 0, 'Tard');");
            Sql("update parametre set cat_produit_acomba_default = 'CAT', mat_forfaitaire_compte = 'MAT', ins_forfaitaire_compte = 'INS' where numero = 1");
            Connecter();
            try
            {
                // As qbtnFinDeMois opens the month-end screen: one branch, invoices up to May 31.
                using (var f = new frmFinDeMois())
                {
                    f.Show();
                    Champ<ComboBox>(f, "cmbSuccursale").SelectedItem = "Succursale 9650";
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpFacture").Date = new DateTime(2024, 5, 31);

                    Assert.Empty(Boites(f, () => Cliquer(f, "btnListeFacture")));
                    string liste = ApercuOuvert();
                    Assert.Contains("LISTE DES FACTURES", liste);
                    Assert.Contains(string.Join("|", "F9650", "2024-05-02", "Planchers Ventes", "Paul Vendeur", n2(100), n2(5), n2(9.98m)), liste);
                    Assert.Contains(string.Join("|", "F9651", "2024-05-03", "Planchers Ventes", "Paul Vendeur", n2(250.50m), n2(12.53m), n2(24.99m)), liste);
                    Assert.DoesNotContain("F9652", liste);
                    Assert.Contains(string.Join("|", n2(350.50m), n2(17.53m), n2(34.97m)), liste);

                    Assert.Empty(Boites(f, () => Cliquer(f, "btnjournalVentes")));
                    string journal = ApercuOuvert();
                    Assert.Contains("JOURNAL DES VENTES", journal);
                    // Sold = qty × discounted price (3 × 83.50); cost = qty × (cost + freight provision); profit = sold − cost.
                    Assert.Contains(string.Join("|", n2(100), n2(42), n2(58)), journal);
                    Assert.Contains(string.Join("|", n2(250.50m), n2(121.50m), n2(129)), journal);
                    Assert.DoesNotContain("F9652", journal);
                    Assert.Contains(string.Join("|", n2(350.50m), n2(163.50m), n2(187)), journal);
                    f.Close();
                }
            }
            finally
            {
                Sql("update parametre set cat_produit_acomba_default = '', mat_forfaitaire_compte = '', ins_forfaitaire_compte = '' where numero = 1");
                // Its invoices go with its branch (Dispose): the main window's list and journal take every branch's (ImpressionTests).
                Sql("delete from transactions_facture where idtransaction between 9650 and 9652");
            }
        }

        // A click on the ribbon or toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item) => ((ToolStripItem)Champ<object>(f, item).GetType().GetField("Part", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Champ<object>(f, item))).PerformClick();

        // Runs the user's action; a window the screen opens on the way is handed to traiter (true: handled) or,
        // as a message box, answered (yes, or closed), so the test cannot hang. Returns the titles of the boxes.
        static List<string> Boites(Form f, Action action, bool oui = false, Func<Form, bool> traiter = null)
        {
            var titres = new List<string>();
            var deja = Application.OpenForms.Cast<Form>().ToList();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !(o is frmPrint) && !deja.Contains(o)).ToList())
                {
                    try { if (traiter != null && traiter(boite)) { boite.Close(); continue; } }
                    catch (Exception ex) { titres.Add(ex.ToString()); }
                    titres.Add(boite.Text);
                    var bouton = oui ? boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Oui") : null;
                    if (bouton != null) bouton.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            try { action(); }
            finally { minuterie.Dispose(); }
            return titres;
        }

        static List<string> Produire(Form f, bool oui = false) => Boites(f, () => Activer(f, "qProduire"), oui);

        [Fact]
        public void A7_transactions_du_jour_par_groupe_d_action_avec_les_factures_du_jour()
        {
            Connecter();
            SuccursaleVendeurClient();
            var jour = new DateTime(2024, 7, 10);
            Sql("delete from transactions_du_jour where idtransaction between 9653 and 9656; delete from transactions_detail where idtransaction between 9653 and 9656;" +
                "delete from transactions_facture where idtransaction between 9653 and 9656; delete from transactions where idtransactions between 9653 and 9656;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9653, 965301, 9650, 9650, 9650, 2, @jour), (9654, 965401, 9650, 9650, 9650, 2, '2024-07-01'), (9655, 965501, 9650, 9650, 9650, 3, @jour), (9656, 965601, 1, 9650, 9650, 2, @jour);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, type) values (9655, 9655, 'F9655', @jour, 0);" +
                "insert into transactions_detail (idtransaction, idfacture, qte_vendue, prix, escompte, cout, provision_transport) values (9655, 9655, 2, 80, 0.25, 30, 2);", ("@jour", jour));
            // What the sales screen writes in the daily journal as lines are added, changed or returned.
            foreach (var (id, action, cout, prix) in new[] { (9653, Transaction.DuJour.ActionPosee.nouveauDetail, 40m, 100m), (9653, Transaction.DuJour.ActionPosee.nouveauDetail, 10m, 20m),
                (9654, Transaction.DuJour.ActionPosee.retourMarchandise, -5m, -15m), (9656, Transaction.DuJour.ActionPosee.nouveauDetail, 1m, 2m) })
                new Transaction.DuJour { IdTransaction = id, Date = jour, Cout = cout, Prix = prix, TypeTransaction = Transaction.TypeDeTransaction.bonDeVente, Action = action, IdSuccursale = id == 9656 ? 1 : 9650 }.Insert();
            Connecter();

            // As qitmRapportGestion opens the management report: "Transaction du jour" of one branch.
            using (var f = new frmRapportGestion2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnTransactionDuJour").Checked = true;
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = jour;
                Champ<ComboBox>(f, "cmbSuccursale").SelectedValue = 9650;
                Assert.Empty(Produire(f));
                string texte = ApercuOuvert();
                f.Close();

                Assert.Contains("TRANSACTIONS DU JOUR", texte);
                // One line per transaction of the journal, under the group of what was done; the day's invoices under "billed".
                Assert.Contains(string.Join("|", "Nouveau bon de vente et facture directe", "2024-07-10", "965301", "Bon de vente", "Planchers Ventes", "Paul Vendeur", n2(50), n2(120), n2(70)), texte);
                Assert.Contains(string.Join("|", "Retour de marchandise", "2024-07-10", "965401", "Bon de vente", "Planchers Ventes", "Paul Vendeur", n2(-5), n2(-15), n2(-10)), texte);
                // Invoice: cost = 2 × (30 + 2), price = 2 × (80 − 25 %).
                Assert.Contains(string.Join("|", "Facture, crédit et bon de vente facturé", "2024-07-10", "F9655", "Facture", "Planchers Ventes", "Paul Vendeur", n2(64), n2(120), n2(56)), texte);
                Assert.DoesNotContain("965601", texte);
                // Each group's total, then the day's.
                Assert.Contains(string.Join("|", n2(64), n2(120), n2(56), n2(64), n2(120), n2(56), n2(109), n2(225), n2(116)), texte);
            }
        }
            [Fact]
        public void C9_rapport_des_ventes_sommaire_des_factures_inscrites_au_gl()
        {
            Connecter();
            SuccursaleVendeurClient();
            Sql("delete from inscription_client where idinscription_client between 9657 and 9659; delete from transactions_detail where idtransaction between 9657 and 9659;" +
                "delete from transactions_facture where idtransaction between 9657 and 9659; delete from transactions where idtransactions between 9657 and 9659;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9657, 965701, 9650, 9650, 9650, 3, '2024-08-05'), (9658, 965801, 9650, 9650, 9650, 3, '2024-08-06'), (9659, 965901, 9650, 9650, 9650, 3, '2024-08-06');" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, type) values (9657, 9657, 'F9657', '2024-08-05', 0), (9658, 9658, 'F9658', '2024-08-06', 0), (9659, 9659, 'F9659', '2024-08-06', 0);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, qte_vendue, prix, escompte, cout, provision_transport, description) values " +
                "(9657, 9657, 1, 2, 50, 0, 20, 1, 'Tapis'), (9658, 9658, 1, 3, 100, 0.165, 40, 0.5, 'Bois'), (9659, 9659, 1, 1, 1000, 0, 1, 0, 'Non inscrit');" +
                // Only invoices whose client entry is posted to the GL are sales.
                "insert into inscription_client (idinscription_client, numero, idclient, idfacture, date, inscrit_au_gl, type, idsuccursale) values " +
                "(9657, 965701, 9650, 9657, '2024-08-05', 1, 2, 9650), (9658, 965801, 9650, 9658, '2024-08-06', 1, 2, 9650), (9659, 965901, 9650, 9659, '2024-08-06', 0, 2, 9650);");
            Connecter();

            // As qitmRapportVente opens the sales statistics: summary of one branch over August.
            using (var f = new frmStatistiqueVente2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnSommaire").Checked = true;
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2024, 8, 1);
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 8, 31);
                Champ<ComboBox>(f, "cmbSuccursale").SelectedValue = 9650;
                // The "Invoice" group dragged into the groups of the report.
                var possibles = Champ<ListView>(f, "lstViewGroupePossible");
                var facture = possibles.Items.Cast<ListViewItem>().Single(i => (int)i.Tag == (int)frmStatistiqueVente2.EnumGroup.facture);
                possibles.Items.Remove(facture);
                Champ<ListView>(f, "lstViewGroupSelectionne").Items.Add(facture);
                Assert.Empty(Produire(f));
                string texte = ApercuOuvert();
                f.Close();

                Assert.Contains("RAPPORT DES VENTES", texte);
                // Per invoice: cost = qty × (cost + freight provision), sales = qty × discounted price, profit, markup, gross profit.
                Assert.Contains(string.Join("|", "F9657", n2(42), n2(100), n2(58), (58m / 42m).ToString("p1"), (58m / 100m).ToString("p1")), texte);
                Assert.Contains(string.Join("|", "F9658", n2(121.50m), n2(250.50m), n2(129), (129m / 121.5m).ToString("p1"), (129m / 250.5m).ToString("p1")), texte);
                Assert.DoesNotContain("F9659", texte);
                Assert.Contains(string.Join("|", n2(163.50m), n2(350.50m), n2(187), (187m / 163.5m).ToString("p1"), (187m / 350.5m).ToString("p1")), texte);
            }
        }
            [Fact]
        public void A7_attribution_des_heures_sommaire_et_detail_puis_marquees_payees()
        {
            Connecter();
            SuccursaleVendeurClient();
            Sql("delete from commande_poseur_paye where idcommande_poseur_detail between 9660 and 9662; delete from commande_poseur_detail where idcommande_poseur in (9660, 9661);" +
                "delete from commande_poseur where idcommande_poseur in (9660, 9661); delete from transactions_detail where idtransaction = 9660; delete from transactions where idtransactions = 9660;" +
                "delete from produit where id = 9660; delete from fournisseur_s where idfournisseur = 9660;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif, type_fournisseur) values (9660, 'H6-FS-9660', 'Poseurs Heures', 1, 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9660, 'H6-POSE-9660', 'Pose', 'Install', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (9660, 966001, 9650, 9650, 9650, 2, '2024-09-02');" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, ligne, qte_vendue, description) values (9660, 9660, 9660, 1, 1, 'Pose de plancher'), (9661, 9660, 9660, 2, 1, 'Pose de moulures');" +
                // Hours given to the installer in September (type heure); an installer order (type commande) is not hours.
                "insert into commande_poseur (idcommande_poseur, numero, idtransaction, idfournisseurservice, debut_travaux, fin_travaux, taux_horaire, type_commande) values " +
                "(9660, 'CP-9660', 9660, 9660, '2024-09-03', '2024-09-04', 10.333, 1), (9661, 'CP-9661', 9660, 9660, '2024-09-03', '2024-09-04', 50, 0);" +
                "insert into commande_poseur_detail (idcommande_poseur_detail, idcommande_poseur, idlignetransaction, quantite, cout, idshift, payer) values " +
                "(9660, 9660, 9660, 2.5, 10.333, null, 0), (9661, 9660, 9661, 4, 20, null, 0), (9662, 9661, 9660, 1, 50, null, 0);" +
                "insert into commande_poseur_paye (idcommande_poseur_detail, montant) values (9661, 30);");
            Connecter();

            using (var f = new frmRapportGestion2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnAttributionHeures").Checked = true;
                Champ<RadioButton>(f, "rdnDetaille").Checked = true;
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2024, 9, 1);
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 9, 30);
                Champ<TextBox>(f, "txtFournisseur").Text = "H6-FS-9660";
                // After the preview, the screen asks whether to mark the hours as paid: answered yes.
                var questions = Produire(f, true);
                string texte = ApercuOuvert();
                f.Close();

                Assert.Equal(new[] { "Attention" }, questions);
                // Both parts printed in one preview keep their titles and column headings.
                Assert.Contains("ATTRIBUTION DES HEURES - SOMMAIRE", texte);
                Assert.Contains(string.Join("|", "Fournisseur", "Quantité", "Coût", "Payé"), texte);
                Assert.Contains("ATTRIBUTION DES HEURES - DÉTAILLÉ", texte);
                Assert.Contains(string.Join("|", "Commande", "Début", "Code", "Description", "Qté", "UM", "Taux", "Coût", "Payé"), texte);
                // Summary per installer: hours, cost rounded per line (2.5 × 10.333 = 25.83, + 4 × 20), paid.
                // (the name is "nom nom_affichage" as the query builds it)
                Assert.Contains(string.Join("|", "Poseurs Heures ", n2(6.5m), n2(105.83m), n2(30)), texte);
                // Detail per line of the order: order, start, product, description, hours, rate, hours × cost, paid.
                Assert.Contains(string.Join("|", "CP-9660", "2024-09-03", "H6-POSE-9660", "Pose de plancher", n2(2.5m), n2(10.33m), n2(25.83m), n2(0)), texte);
                Assert.Contains(string.Join("|", "CP-9660", "2024-09-03", "H6-POSE-9660", "Pose de moulures", n2(4), n2(10.33m), n2(80), n2(30)), texte);
                Assert.DoesNotContain("CP-9661", texte);
            }
            Assert.Equal(2L, Convert.ToInt64(Scalaire("select count(*) from commande_poseur_detail where idcommande_poseur = 9660 and payer = 1")));
            Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from commande_poseur_detail where idcommande_poseur = 9661 and payer = 1")));
        }
            [Fact]
        public void A7_statut_des_bons_de_vente_non_factures_selon_les_quantites_emises()
        {
            Connecter();
            SuccursaleVendeurClient();
            Sql("delete from transactions_detail where idtransaction between 9663 and 9666; delete from transactions where idtransactions between 9663 and 9666; delete from produit where id = 9663;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9663, 'H6-BV-9663', 'Tapis', 'Rug', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9663, 966301, 9650, 9650, 9650, 2, '2024-10-01'), (9664, 966401, 9650, 9650, 9650, 2, '2024-10-02'), (9665, 966501, 9650, 9650, 9650, 2, '2024-10-03'), (9666, 966601, 9650, 9650, 9650, 3, '2024-10-03');" +
                // Unbilled lines (no invoice): 6 of 10 issued; 2 of 2; none of 3. The invoice (type 3) is not a sales slip.
                "insert into transactions_detail (idtransaction, idfacture, idproduit, ligne, qte_vendue, qte_expedie, cout, provision_transport, prix, escompte) values " +
                "(9663, null, 9663, 1, 10, 6, 5, 0.5, 10, 0.15), (9664, 0, 9663, 1, 2, 2, 10, 0, 20, 0), (9665, null, 9663, 1, 3, 0, 4, 0, 10, 0), (9666, null, 9663, 1, 1, 0, 1, 0, 1, 0);");
            Connecter();

            using (var f = new frmRapportGestion2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnStatutBonDeVente").Checked = true;
                Champ<RadioButton>(f, "rdnStatutsTous").Checked = true;
                Champ<ComboBox>(f, "cmbSuccursale").SelectedValue = 9650;
                Assert.Empty(Produire(f));
                string texte = ApercuOuvert();
                f.Close();

                Assert.Contains("STATUT DES BONS DE VENTE NON FACTURÉS", texte);
                // (the status wraps in its cell: compared with the cells joined by spaces)
                string plat = texte.Replace('|', ' ');
                // Delivered = issued qty × (cost + provision) / discounted price; not delivered = the rest; margin over the total price.
                Assert.Contains(string.Join(" ", "966301", "2024-10-01", "Planchers Ventes", "Paul Vendeur", "B.P partiellement émis", n2(33), n2(51), n2(22), n2(34), (30m / 85m).ToString("p1")), plat);
                Assert.Contains(string.Join(" ", "966401", "2024-10-02", "Planchers Ventes", "Paul Vendeur", "B.P. entièrement émis", n2(20), n2(40), n2(0), n2(0), 0.5m.ToString("p1")), plat);
                Assert.Contains(string.Join(" ", "966501", "2024-10-03", "Planchers Ventes", "Paul Vendeur", "Aucun B.P. émis", n2(0), n2(0), n2(12), n2(30), 0.6m.ToString("p1")), plat);
                Assert.DoesNotContain("966601", plat);
                // Totals (other sales slips of the branch left by the other tests have no amounts).
                Assert.Contains(string.Join(" ", n2(53), n2(91), n2(34), n2(64), (68m / 155m).ToString("p1")), plat);
            }
        }
            [Fact]
        public void A7_ristourne_aux_clients_ventes_des_clients_sous_entente_dans_sa_periode()
        {
            Connecter();
            SuccursaleVendeurClient();
            Sql("delete from client_s_entente_referencement where idclient in (9650, 9651); delete from client_s where idclient = 9651;" +
                "delete from inscription_client where idinscription_client between 9667 and 9669; delete from transactions_detail where idtransaction between 9667 and 9669;" +
                "delete from transactions_facture where idtransaction between 9667 and 9669; delete from transactions where idtransactions between 9667 and 9669;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, type_client, langue, actif) values (9651, 'H6-9651', 'Sans Entente', '', 'Laval', 'H7A 1A1', 1, 1, 1, 0, 1);" +
                // Rebate on the invoices of client 9650 from November 1st.
                "insert into client_s_entente_referencement (idclient, date_debut, date_fin, ristourne_facture, ristourne) values (9650, '2024-11-01', null, 1, 0.05);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9667, 966701, 9650, 9650, 9650, 3, '2024-11-05'), (9668, 966801, 9650, 9650, 9650, 3, '2024-10-20'), (9669, 966901, 9650, 9650, 9651, 3, '2024-11-06');" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, type) values (9667, 9667, 'F9667', '2024-11-05', 0), (9668, 9668, 'F9668', '2024-10-20', 0), (9669, 9669, 'F9669', '2024-11-06', 0);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, qte_vendue, prix, escompte, cout, provision_transport, description) values " +
                "(9667, 9667, 1, 3, 20, 0.15, 10, 1, 'Tapis rebate'), (9667, 9667, 2, 1, 100, 0, 60, 0, 'Bois rebate'), (9668, 9668, 1, 1, 50, 0, 10, 0, 'Avant entente'), (9669, 9669, 1, 1, 70, 0, 10, 0, 'Autre client');" +
                "insert into inscription_client (idinscription_client, numero, idclient, idfacture, date, inscrit_au_gl, type, idsuccursale) values " +
                "(9667, 966701, 9650, 9667, '2024-11-05', 1, 2, 9650), (9668, 966801, 9650, 9668, '2024-10-20', 1, 2, 9650), (9669, 966901, 9651, 9669, '2024-11-06', 1, 2, 9650);");
            Connecter();

            using (var f = new frmRapportGestion2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnRistourne").Checked = true;
                // All invoices of the period, paid or not (paid-in-full is checked by the accounting side).
                Champ<CheckBox>(f, "chkFacturesEntierementPayees").Checked = false;
                Champ<RadioButton>(f, "rdnDetaille").Checked = true;
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2024, 10, 1);
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 11, 30);
                Champ<ComboBox>(f, "cmbSuccursale").SelectedValue = 9650;
                Assert.Empty(Produire(f));
                string texte = ApercuOuvert();
                f.Close();

                Assert.Contains("RISTOURNE AUX CLIENTS", texte);
                // Under the salesman, each line of the client's invoices since the start of the agreement (no product: "Aucun/None").
                Assert.Contains(string.Join("|", "Paul Vendeur", "F9667", "2024-11-05", "Planchers Ventes", "Aucun/None", n2(33), n2(51), n2(18)), texte);
                Assert.Contains(string.Join("|", "F9667", "2024-11-05", "Planchers Ventes", "Aucun/None", n2(60), n2(100), n2(40)), texte);
                Assert.DoesNotContain("F9668", texte);
                Assert.DoesNotContain("F9669", texte);
                // The salesman's total, then the report's.
                Assert.Contains(string.Join("|", n2(93), n2(151), n2(58), n2(93), n2(151), n2(58)), texte);
            }
        }
            [Fact]
        public void V12_liste_des_transactions_imprimee_depuis_la_recherche_des_factures()
        {
            Connecter();
            SuccursaleVendeurClient();
            // Sold by the logged user.
            Sql("delete from transactions_detail where idtransaction between 9670 and 9672; delete from transactions_facture where idtransaction between 9670 and 9672; delete from transactions where idtransactions between 9670 and 9672;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, date_requise) values " +
                "(9670, 967001, 9650, @moi, 9650, 3, '2024-12-02', '2024-12-09'), (9671, 967101, 9650, @moi, 9650, 3, '2024-12-03', '2024-12-10'), (9672, 967201, 9650, @moi, 9650, 2, '2024-12-03', '2024-12-10');" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, taxe1, taxe2, type) values (9670, 9670, 'F9670', '2024-12-02', 100, 5, 9.98, 0), (9671, 9671, 'F9671', '2024-12-03', 250.50, 12.53, 24.99, 0);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, qte_vendue, prix, cout, description) values (9670, 9670, 1, 2, 50, 20, 'Tapis'), (9671, 9671, 1, 3, 83.50, 40, 'Bois'), (9672, 0, 1, 1, 10, 5, 'BV');", ("@moi", Auth.Usager.Id));
            Connecter();

            // As qRibbonItem1_ItemActivated_1 opens the transactions list: invoices of the client in December, then "print the list".
            using (var f = new frmListeTransaction2())
            {
                f.Show();
                Champ<RadioButton>(f, "rdnFacture").Checked = true;
                Champ<TextBox>(f, "txtClient").Text = "H6-9650";
                Champ<ControlesRensatix.ChoixDate>(f, "dtpDu").Date = new DateTime(2024, 12, 1);
                Champ<ControlesRensatix.ChoixDate>(f, "dtpAu").Date = new DateTime(2024, 12, 31);
                // The print settings open as a dialog: "Generate on screen" there, then it is closed.
                Assert.Empty(Boites(f, () => { Activer(f, "qitmRechercher"); Activer(f, "qitmImprimerListe"); },
                    traiter: reglages => { if (!(reglages is frmRechercheInv3Impression)) return false; Activer(reglages, "qitmImprimer"); return true; }));
                string texte = ApercuOuvert();
                f.Close();

                Assert.Contains("LISTE DES TRANSACTIONS", texte);
                // One line per invoice of the search (the sales slip is not an invoice): client, date, invoice, subtotal of its lines, paid, salesman.
                Assert.Contains(string.Join("|", "Planchers ventes", "2024-12-02", "F9670", n2(100), n2(0), "Test testeur"), texte);
                Assert.Contains(string.Join("|", "Planchers ventes", "2024-12-03", "F9671", n2(250.50m), n2(0), "Test testeur"), texte);
                Assert.DoesNotContain("967201", texte);
                Assert.Contains(string.Join("|", n2(350.50m), n2(0)), texte);
            }
        }

        [Fact]
        public void A7_achats_vs_ventes_sans_filtre_compte_la_facture_fournisseur_sans_ligne_recue()
        {
            Connecter();
            // A supplier invoice posted to the GL in February 2002, with no received detail line: its control amount is the purchase.
            const string vider = "delete from fournisseur_s_facture_gl where idfacture = 9690; delete from fournisseur_s_facture where idfacture = 9690;" +
                "delete from payable where idpayable = 9690; delete from fournisseur_s where idfournisseur = 9690;";
            Sql(vider + "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (9690, 'H6-FS-9690', 'Achats Sans Ligne', 1);" +
                "insert into payable (idpayable, numero, description, idcompte_a_payer, actif) values (9690, 9690, 'Payable 9690', 9690, 1);" +
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpayable, date, sous_total, inscrit_gl, type) values (9690, 'FS-9690', 9690, 9690, '2002-02-12', 250, 1, 0);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, montant, debit_credit) values (9690, 9690, 250, 1);");
            try
            {
                using (var f = new frmRapportGestion2())
                {
                    f.Show();
                    Champ<RadioButton>(f, "rdnAchatsVsVentes").Checked = true;
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2002, 2, 1);
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2002, 2, 28);
                    Champ<ComboBox>(f, "cmbSuccursale").SelectedIndex = 0;
                    Assert.Empty(Produire(f));
                    string texte = ApercuOuvert();
                    f.Close();

                    Assert.Contains("RAPPORT DES ACHATS VS VENTES", texte);
                    // Total: on hand, quantity bought, purchases (the invoice's control amount), then the sales side.
                    Assert.Contains(string.Join("|", "Total", n2(0), n2(0), 250m.ToString("c2")), texte);
                }
            }
            finally { Sql(vider); }
        }
    }
}
