using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Comptabilite;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the accounting reports, produced by the screens that produce them and read back from their PDF.
    public class RapportsComptabiliteTests
    {
        // The report that the screen's "print" item opened in the preview (frmPrint), which is then closed.
        static XtraReport Apercu()
        {
            var frm = Application.OpenForms.OfType<frmPrint>().Last();
            var rapport = Champ<XtraReport>(frm, "rapport");
            frm.Close();
            return rapport;
        }

        // Closes, as the user would, the message boxes a screen opens while the test drives it (a modal one would block it),
        // or answers them with the given button (Mono's message box gives its buttons no DialogResult: they go by their text).
        static Timer FermerLesMessages(List<string> messages, DialogResult reponse = DialogResult.None)
        {
            var minuterie = new Timer { Interval = 200 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var m in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                {
                    messages.Add(string.Join(" ", m.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(c => c.FieldType == typeof(string)).Select(c => c.GetValue(m))));
                    var bouton = m.Controls.OfType<Button>().FirstOrDefault(b => reponse != DialogResult.None && b.Text == reponse.ToString());
                    if (bouton != null) bouton.PerformClick(); else m.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        // The cells of a row, in order, as a pattern; a percentage cell (Pct) may also be unreadable (see the holdback report test).
        static string Ligne(params string[] cellules) =>
            string.Join("\\|", cellules.Select(c => c[0] == '\u0001' ? "(" + System.Text.RegularExpressions.Regex.Escape(c.Substring(1)) + "|[^|]*)" : System.Text.RegularExpressions.Regex.Escape(c)));

        static string Pct(decimal d) => "\u0001" + d.ToString("p2");

        static string n2(decimal d) => d.ToString("n2");

        static object compteBnr;

        // Two fiscal years far from the others (2095 and 2096), one period each, accounts of the test, one entry in 2095 and two
        // in 2096. 2095 stays open: the balance sheet moves its net income (80.00) to the retained earnings account of the settings.
        internal static void ExercicesDeTest()
        {
            compteBnr = Scalaire("select idcompte_bnr from parametre_comptabilite limit 1");
            if (Convert.ToInt32(compteBnr) == 9604) compteBnr = 0; // left by an interrupted run
            Sql("delete from ecriture_comptable_detail where idecriture between 9600 and 9609; delete from ecriture_comptable where idecriture_comptable between 9600 and 9609;" +
                "delete from exercice_periode where idexercice_periode between 9600 and 9601; delete from exercice where idexercice between 9600 and 9601;" +
                "delete from comptes_gl where idcomptes_gl between 9600 and 9604;" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise) values " +
                "(9600, '1960', 'Banque essai', 0, 1, 1), (9601, '2960', 'Fournisseur essai', 1, 1, 1), (9602, '4960', 'Ventes essai', 3, 1, 1), (9603, '5960', 'Achats essai', 4, 1, 1), (9604, '3960', 'BNR essai', 2, 1, 1);" +
                "update parametre_comptabilite set idcompte_bnr = 9604;" +
                "insert into exercice (idexercice, numero, description, debut, fin, numajust, numouv, fermer) values " +
                "(9600, 9600, 'Exercice 2095', '2095-01-01', '2095-12-31 23:59:59', 0, 0, 0), (9601, 9601, 'Exercice 2096', '2096-01-01', '2096-12-31 23:59:59', 0, 0, 0);" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values " +
                "(9600, 9600, 1, '2095-01-01', '2095-12-31 23:59:59', 'Annee 2095', 0), (9601, 9601, 1, '2096-01-01', '2096-12-31 23:59:59', 'Annee 2096', 0);" +
                "insert into ecriture_comptable (idecriture_comptable, numero, idperiode, iddevise, date, description, type, idsuccursale) values " +
                "(9600, 9600, 9600, 1, '2095-03-10', 'Vente 2095', 0, 1), (9601, 9601, 9601, 1, '2096-03-10', 'Vente 2096', 0, 1), (9602, 9602, 9601, 1, '2096-04-10', 'Achat 2096', 0, 1);" +
                "insert into ecriture_comptable_detail (idecriture, idcompte, montant, debit_credit, ordre) values " +
                "(9600, 9600, 80, 0, 1), (9600, 9602, 80, 1, 2), (9601, 9600, 1500.25, 0, 1), (9601, 9602, 1500.25, 1, 2), (9602, 9603, 400.10, 0, 1), (9602, 9601, 400.10, 1, 2);");
        }

        internal static void EffacerExercicesDeTest() =>
            Sql("update parametre_comptabilite set idcompte_bnr = @bnr;" +
                "delete from ecriture_comptable_detail where idecriture between 9600 and 9609; delete from ecriture_comptable where idecriture_comptable between 9600 and 9609;" +
                "delete from exercice_periode where idexercice_periode between 9600 and 9601; delete from exercice where idexercice between 9600 and 9601;" +
                "delete from comptes_gl where idcomptes_gl between 9600 and 9604;", ("@bnr", compteBnr));

        [Fact]
        public void A3_balance_de_verification_d_une_periode_simple_puis_comparative()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                // As the menu does: the trial balance opened on a period.
                using (var f = new frmBalanceVerification(9601))
                {
                    f.Show();
                    Appeler(f, "qitmConsulter_MenuItemActivated", null, null);
                    string texte = TexteDuPdf(Apercu());
                    Assert.Contains("BALANCE DE VÉRIFICATION", texte);
                    Assert.Contains(string.Join("|", "1960", "Banque essai", n2(1500.25m)), texte);
                    Assert.Contains(string.Join("|", "2960", "Fournisseur essai", n2(400.10m)), texte);
                    Assert.Contains(string.Join("|", "4960", "Ventes essai", n2(1500.25m)), texte);
                    Assert.Contains(string.Join("|", "5960", "Achats essai", n2(400.10m)), texte);
                    Assert.Contains(string.Join("|", n2(1900.35m), n2(1900.35m)), texte);

                    // The same period of 2095 as the comparative: the task merges it into the grid, then the report has both columns.
                    var comparatif = Champ<ComboBox>(f, "cmbPeriodeComparatif");
                    comparatif.SelectedIndex = comparatif.Items.Cast<Exercice.Periode>().ToList().FindIndex(p => p.IdPeriode == 9600);
                    var fin = DateTime.Now.AddSeconds(30);
                    while (!Champ<List<CompteGL.AffBalance>>(f, "lstBalance").Any(b => b.TypeDeLigne == CompteGL.AffBalance.TypeLigne.autre) && DateTime.Now < fin)
                        Application.DoEvents();
                    Appeler(f, "qitmConsulter_MenuItemActivated", null, null);
                    texte = TexteDuPdf(Apercu());
                    Assert.Contains("Annee 2096 2096 vs Annee 2095 2095|Compte|Description|Débit (2096)|Crédit (2096)|Débit (2095)|Crédit (2095)", texte);
                    Assert.Contains(string.Join("|", "1960", "Banque essai", n2(1500.25m), n2(80m)), texte);
                    Assert.Contains(string.Join("|", "4960", "Ventes essai", n2(1500.25m), n2(80m)), texte);
                    Assert.Contains(string.Join("|", n2(1900.35m), n2(1900.35m), n2(80m), n2(80m)), texte);
                    f.Close();
                }
            }
            finally { EffacerExercicesDeTest(); }
        }

        // A fiscal year and an end period alone, as the financial reports screen passes them: the revenue and expense of
        // the year up to that period, not of the end period only (2096 split in two here: the sale in March, the purchase after).
        [Fact]
        public void A3_la_balance_a_une_periode_de_fin_compte_les_revenus_de_l_exercice_jusqu_a_elle()
        {
            Connecter();
            ExercicesDeTest();
            Sql("delete from exercice_periode where idexercice_periode = 9602; update exercice_periode set fin = '2096-03-31 23:59:59' where idexercice_periode = 9601;" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values (9602, 9601, 2, '2096-04-01', '2096-12-31 23:59:59', 'Fin 2096', 0);" +
                "update ecriture_comptable set idperiode = 9602 where idecriture_comptable = 9602;");
            try
            {
                var db = new RENSATIX.Entites.GetDatabase();
                var balance = MethodesComptabilite.GenererBalanceVerification(db.GetExercice.GetExercice(9601), null, null, db.GetExercice.GetLstPeriode().Find(p => p.IdPeriode == 9602),
                    db.GetExercice.GetExercice(9600), 0, null, null, null, null, false, new RENSATIX.Entites.Parametre.Comptabilite());
                Assert.Contains(balance, b => b.IdCompte == 9602 && b.Credit == 1500.25m);
                Assert.Contains(balance, b => b.IdCompte == 9603 && b.Debit == 400.10m);
            }
            finally { Sql("delete from exercice_periode where idexercice_periode = 9602;"); EffacerExercicesDeTest(); }
        }

        // Opened from the menu on the current fiscal year (three years here), the period then chosen shows its balance; a year
        // chosen next clears the period.
        [Fact]
        public void A3_la_balance_de_la_periode_choisie_apres_l_exercice_en_cours()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                using (var f = new frmBalanceVerification(0))
                {
                    f.Show();
                    Application.DoEvents();
                    var periodes = Champ<ComboBox>(f, "cmbPeriode");
                    periodes.SelectedIndex = periodes.Items.Cast<Exercice.Periode>().ToList().FindIndex(p => p.IdPeriode == 9601);
                    Assert.Equal(9601, periodes.SelectedValue);
                    Assert.Equal(-1, Champ<ComboBox>(f, "cmbExercice").SelectedIndex);
                    Assert.Equal(new[] { "1960:1500.25", "2960:-400.10", "4960:-1500.25", "5960:400.10" }, Champ<List<CompteGL.AffBalance>>(f, "lstBalance")
                        .Where(b => b.IdCompte >= 9600 && b.IdCompte <= 9604).Select(b => b.GetCompte(Champ<List<CompteGL>>(f, "lstComptes")).Numero + ":" + (b.Debit - b.Credit).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
                    // Then a year: the period is cleared.
                    var exercices = Champ<ComboBox>(f, "cmbExercice");
                    exercices.SelectedIndex = exercices.Items.Cast<Exercice>().ToList().FindIndex(x => x.IdExercice == 9600);
                    Assert.Equal(9600 + "|-1", exercices.SelectedValue + "|" + periodes.SelectedIndex);
                    f.Close();
                }
            }
            finally { EffacerExercicesDeTest(); }
        }

        [Fact]
        public void A5_rapports_de_fin_d_exercice_balance_grand_livre_bilan_et_resultats_en_un_document()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                using (var f = new frmFermerPeriode())
                {
                    f.Show();
                    Champ<ComboBox>(f, "cmbExercice").SelectedValue = 9601;
                    foreach (var c in new[] { "chkInclureBalanceVerif", "chkInclureComptesDetailles", "chkInclureBilan", "chkInclureEtatResultats" })
                        Champ<CheckBox>(f, c).Checked = true;
                    Appeler(f, "qitmGenerer_MenuItemActivated", null, null);
                    string texte = TexteDuPdf(Apercu());
                    f.Close();

                    // Trial balance: the bank carries 2095's entry forward; revenue and expenses are 2096's only.
                    Assert.Contains(string.Join("|", "1960", "Banque essai", n2(1580.25m), "2960", "Fournisseur essai", n2(400.10m), "4960", "Ventes essai", n2(1500.25m), "5960", "Achats essai", n2(400.10m)), texte);
                    // Detailed accounts: the account's heading, the balance brought forward from 2095, then each entry of 2096, then the account's totals.
                    Assert.Contains(string.Join("|", "1960 Banque essai", "2095-12-31", "0", "Solde précédent", n2(80m), n2(0m), n2(80m), "2096-03-10", "9601", "Vente 2096", n2(1500.25m), n2(0m), n2(1500.25m), n2(1580.25m), n2(0m)), texte);
                    Assert.Contains(string.Join("|", "5960 Achats essai", "2096-04-10", "9602", "Achat 2096", n2(400.10m), n2(0m), n2(400.10m)), texte);
                    // Balance sheet: 2095's income on the retained earnings account, 2096's income on its own line, the equity total.
                    Assert.Contains(string.Join("|", "Actif", "1960", "Banque essai", n2(1580.25m), n2(1580.25m), "Passif", "2960", "Fournisseur essai", n2(400.10m), n2(400.10m)), texte);
                    // The report's total: liabilities and equity, as much as the assets.
                    Assert.Contains(string.Join("|", "Capitaux", "3960", "Bénéfice / Perte net", n2(80m), "999999999", "Bénéfice / Perte net", n2(1100.15m), n2(1180.15m), "Total Passif et Capitaux", n2(1580.25m)), texte);
                    // Income statement of 2096: each group and its total, then the net income.
                    Assert.Contains(string.Join("|", "Ventes", "4960", "Ventes essai", n2(1500.25m), n2(1500.25m), "Frais d'exploitation", "5960", "Achats essai", n2(400.10m), n2(400.10m), "Bénéfice / Perte net", n2(1100.15m)), texte);
                }
            }
            finally { EffacerExercicesDeTest(); }
        }

        // A supplier of the test, on its own payables account, with two invoices of 2097 both paid by one cheque drawn on
        // the test's bank account, in a closed period (so that printing the cheque does not save the payment again).
        static void FournisseurDeTest()
        {
            EffacerFournisseurDeTest();
            Sql("insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire) values (9605, '1965', 'Banque cheques essai', 0, 1, 1, 1), " +
                "(9608, '2968', 'Fournisseurs essai', 1, 1, 1, 0), (9609, '5968', 'Achats bois essai', 4, 1, 1, 0);" +
                "insert into payable (idpayable, numero, description, idcompte_a_payer, iddevise, actif, idgroupe_taxe_defaut) values (9600, 9600, 'Payable essai', 9608, 1, 1, 1);" +
                "insert into payable_mode_paiement (idpayable, idmode_paiement, idcompte_gl, actif) values (9600, 2, 9605, 1);" +
                "insert into exercice (idexercice, numero, description, debut, fin, fermer) values (9602, 9602, 'Exercice 2097', '2097-01-01', '2097-12-31 23:59:59', 0);" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values (9602, 9602, 1, '2097-01-01', '2097-12-31 23:59:59', 'Annee 2097', 1);" +
                "delete from fournisseur_s_paiement_detail where idfournisseur_paiement between 9600 and 9609; delete from fournisseur_s_paiement where idfournisseur_paiement between 9600 and 9609;" +
                "delete from fournisseur_s_facture_gl where idfacture between 9600 and 9609; delete from fournisseur_s_facture where idfacture between 9600 and 9609; delete from fournisseur_s where idfournisseur = 9600;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, langue, actif, idpayable, idmode_paiement, iddevise) " +
                "values (9600, 'T5-F-9600', 'Bois Essai', '96 rue du Cedre', 'Laval', 1, 1, 'H7A 9A6', 0, 1, 9600, 2, 1);" +
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpayable, date, sous_total, taxe1, taxe2, type, iddevise, idsuccursale) values " +
                "(9600, 'F9600', 9600, 9600, '2097-02-01', 100.00, 5.00, 9.98, 0, 1, 1), (9601, 'F9601', 9600, 9600, '2097-02-15', 200.00, 10.00, 19.95, 0, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit) values (9600, 9608, 1, 114.98, 1), (9601, 9608, 1, 229.95, 1), (9600, 9609, 2, 114.98, 0), (9601, 9609, 2, 229.95, 0);" +
                "insert into fournisseur_s_paiement (idfournisseur_paiement, numero, idfournisseur, idpayable, idperiode, idmode_paiement, date, montant, escompte, description, idusager, type, numero_cheque, idsuccursale, iddevise, exchange_rate) " +
                "values (9600, 9600, 9600, 9600, 9602, 2, '2097-03-01', 344.93, 0, 'Paiement essai', 1, 0, 9650, 1, 1, 1);" +
                "insert into fournisseur_s_paiement_detail (idfournisseur_paiement, idfournisseur_facture, montant, escompte) values (9600, 9600, 114.98, 0), (9600, 9601, 229.95, 0);");
        }

        static void EffacerFournisseurDeTest() =>
            Sql("delete from payable_mode_paiement where idpayable = 9600; delete from payable where idpayable = 9600; delete from comptes_gl where idcomptes_gl in (9605, 9608, 9609);" +
                "delete from exercice_periode where idexercice_periode = 9602; delete from exercice where idexercice = 9602;" +
                "delete from fournisseur_s_paiement_detail where idfournisseur_paiement between 9600 and 9609; delete from fournisseur_s_paiement where idfournisseur_paiement between 9600 and 9609;" +
                "delete from fournisseur_s_facture_gl where idfacture between 9600 and 9609; delete from fournisseur_s_facture where idfacture between 9600 and 9609; delete from fournisseur_s where idfournisseur = 9600;");

        [Fact]
        public void F6_rapports_fournisseurs_liste_des_factures_et_des_paiements()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                using (var f = new frmRapportFournisseur())
                {
                    f.Show();
                    Champ<DateTimePicker>(f, "dtpDu").Value = new DateTime(2097, 1, 1);
                    Champ<DateTimePicker>(f, "dtpAu").Value = new DateTime(2097, 12, 31);
                    Champ<TextBox>(f, "txtFournDe").Text = "T5-F-9600";
                    Champ<TextBox>(f, "txtFournA").Text = "T5-F-9600";
                    Champ<RadioButton>(f, "rdbFactures").Checked = true;
                    Appeler(f, "btnGenerer_Click", null, EventArgs.Empty);
                    string factures = TexteDuPdf(Apercu());
                    Champ<RadioButton>(f, "rdbPaiements").Checked = true;
                    Appeler(f, "btnGenerer_Click", null, EventArgs.Empty);
                    string paiements = TexteDuPdf(Apercu());
                    f.Close();

                    // Each invoice of the supplier with its amounts, then the supplier's and the report's totals.
                    Assert.Contains("LISTE DES FACTURES - FOURNISSEUR", factures);
                    Assert.Contains(string.Join("|", "Bois essai", "F9600", "2097-02-01", "Facture", n2(100m), n2(5m), n2(9.98m), n2(114.98m), "CAD"), factures);
                    Assert.Contains(string.Join("|", "F9601", "2097-02-15", "Facture", n2(200m), n2(10m), n2(19.95m), n2(229.95m), "CAD"), factures);
                    Assert.Contains(string.Join("|", n2(300m), n2(15m), n2(29.93m), n2(344.93m), n2(300m), n2(15m), n2(29.93m), n2(344.93m)), factures);
                    // The payment: its invoices, mode, cheque number, discount and amount, then the total.
                    Assert.Contains("LISTE DES PAIEMENTS - FOURNISSEUR", paiements);
                    // (the invoices of the payment are listed in the order the database gives them)
                    Assert.Matches(string.Join("\\|", "9600", "2097-03-01", "Bois essai", "(F9600, F9601|F9601, F9600)", "Chèque", "9650", n2(0m), n2(344.93m), n2(0m), n2(344.93m)).Replace(".", "\\."), paiements);
                }
            }
            finally { EffacerFournisseurDeTest(); }
        }

        [Fact]
        public void F3_le_cheque_d_un_paiement_fournisseur_montre_le_beneficiaire_le_montant_et_les_factures_payees()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                // As the payment screen opened on a saved payment does: "print the cheque" opens the preview as a dialog.
                XtraReport cheque = null;
                Form f = null;
                var minuterie = new Timer { Interval = 200 };
                minuterie.Tick += (s, e) =>
                {
                    foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o != f).ToList())
                    {
                        if (autre is frmPrint p)
                            cheque = Champ<XtraReport>(p, "rapport");
                        autre.Close();
                    }
                };
                minuterie.Start();
                using (f = new frmPaiementFournisseur(9600))
                {
                    f.Show();
                    Appeler(f, "qitmImprimerCheque_MenuItemActivated", null, null);
                    // Closing asks whether to save: the timer answers it too.
                    f.Close();
                    minuterie.Stop();
                    Assert.NotNull(cheque);
                    string texte = TexteDuPdf(cheque);
                    // Date, cheque number, payee and amount, the payee's address, then the stub: each invoice paid and the totals.
                    Assert.Contains(string.Join("|", "2097-03-01", "9650", "Payez à", "Bois Essai", 344.93m.ToString("c2"), "96 rue du Cedre", "Laval QC H7A 9A6 Canada", "Paiement essai", "9600"), texte);
                    // (both invoices are on the same payment: the query leaves their order open)
                    Assert.Contains(string.Join("|", "F9600", "2097-02-01", n2(114.98m), n2(0m), n2(114.98m)), texte);
                    Assert.Contains(string.Join("|", "F9601", "2097-02-15", n2(229.95m), n2(0m), n2(229.95m)), texte);
                    Assert.EndsWith(string.Join("|", n2(344.93m), n2(0m), n2(344.93m)), texte);
                    // The payment is marked printed.
                    Assert.Equal(1, Convert.ToInt32(Scalaire("select depot_direct_envoye from fournisseur_s_paiement where idfournisseur_paiement = 9600")));
                }
            }
            finally { EffacerFournisseurDeTest(); }
        }

        // Invoice F9600 entered in US dollars at 0.75 (100 $ US = 133.33 $), paid from a US-dollar bank account at 0.80
        // (100 $ US = 125.00 $): the payable is relieved at 133.33 and the exchange gain is 133.33 - 125.00 = 8.33, credited.
        [Fact]
        public void F3_le_paiement_fournisseur_en_dollars_US_d_une_banque_en_dollars_US_passe_le_gain_de_change_converti()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                Sql("delete from devise where iddevise = 9600; insert into devise (iddevise, iso_code, symbol, description_fr, description_an, idcompte_gains_perte, activer) values (9600, 'USD', '$', 'Dollar US', 'US dollar', 9607, 1);" +
                    "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire) values (9606, '1966', 'Banque US essai', 0, 1, 9600, 1), (9607, '5967', 'Gains et pertes de change essai', 4, 1, 1, 0);" +
                    "update fournisseur_s_facture set iddevise = 9600, exchange_rate = 0.75 where idfacture = 9600;" +
                    "insert into fournisseur_s_paiement (idfournisseur_paiement, numero, idfournisseur, idpayable, idperiode, idmode_paiement, date, montant, escompte, description, idusager, type, numero_cheque, idsuccursale, iddevise, exchange_rate) " +
                    "values (9601, 9601, 9600, 9600, 9602, 2, '2097-03-01', 100, 0, 'Paiement US essai', 1, 0, 9651, 1, 9600, 0.80);" +
                    "insert into fournisseur_s_paiement_detail (idfournisseur_paiement, idfournisseur_facture, montant, escompte) values (9601, 9600, 100, 0);");
                using (var c = new Connexion(true))
                {
                    var cmd = c.MySqlCommande;
                    cmd.Connection.Open();
                    var bd = new RENSATIX.Entites.GetDatabase2();
                    var pmt = bd.GetPaiementFournisseur.GetPaiementParId(cmd, 9601);
                    MethodesComptabilite.GenererInscriptionPaiementFournisseur(cmd, pmt, bd.GetFournisseur.GetFournisseurParId(cmd, 9600, false),
                        new RENSATIX.Entites.Parametre.Comptabilite(cmd, null, null), bd.GetPayable.GetPayableParId(cmd, 9600), bd.GetCompteGL.GetCompteParId(cmd, 9606), true, 0.80m);
                }
                // (debit_credit 0 debit, 1 credit) payable debited 133.33, bank credited 100 $ US, the gain credited.
                Assert.Equal("1|9608|0|133.33,2|9606|1|100.00,3|9607|1|8.33", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', ordre, idcompte, debit_credit, format(abs(montant), 2)) order by ordre) from fournisseur_s_paiement_gl where idpaiement = 9601")));
            }
            finally
            {
                Sql("delete from fournisseur_s_paiement_gl where idpaiement = 9601; delete from comptes_gl where idcomptes_gl in (9606, 9607); delete from devise where iddevise = 9600;");
                EffacerFournisseurDeTest();
            }
        }

        // Invoice F9600 (114.98 $) entered in US dollars at 0.80 is paid 50.00 $ from the Canadian payment 9600 and 40.00 $ US
        // (= 50.00 $) from the US-dollar payment 9601: the payment notice of 9600 shows 14.98 $ left on it.
        [Fact]
        public void F3_l_avis_de_paiement_montre_le_solde_de_la_facture_chaque_paiement_converti_selon_sa_devise()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                Sql("delete from devise where iddevise = 9600; insert into devise (iddevise, iso_code, symbol, description_fr, description_an, activer) values (9600, 'USD', '$', 'Dollar US', 'US dollar', 1);" +
                    "update fournisseur_s_facture set iddevise = 9600, exchange_rate = 0.80 where idfacture = 9600;" +
                    "update fournisseur_s_paiement set paiement_autorise = 1 where idfournisseur_paiement = 9600;" +
                    "update fournisseur_s_paiement_detail set montant = 50 where idfournisseur_paiement = 9600 and idfournisseur_facture = 9600;" +
                    "insert into fournisseur_s_paiement (idfournisseur_paiement, numero, idfournisseur, idpayable, idperiode, idmode_paiement, date, montant, escompte, description, idusager, type, numero_cheque, idsuccursale, iddevise, exchange_rate, paiement_autorise) " +
                    "values (9601, 9601, 9600, 9600, 9602, 2, '2097-03-05', 40, 0, 'Paiement US essai', 1, 0, 9651, 1, 9600, 0.80, 1);" +
                    "insert into fournisseur_s_paiement_detail (idfournisseur_paiement, idfournisseur_facture, montant, escompte) values (9601, 9600, 40, 0);");
                var details = new RENSATIX.Entites.GetDatabase().GetPaiementFournisseur.GetLstDetailPaiementPourAvisPaiement(9600);
                Assert.Equal(14.98m, details.Single(d => d.Facture == "F9600").Solde);
            }
            finally
            {
                Sql("delete from devise where iddevise = 9600;");
                EffacerFournisseurDeTest();
            }
        }

        [Fact]
        public void A6_etat_des_resultats_et_bilan_comparatifs_de_l_ecran_des_rapports_financiers()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                // As the menu's financial reports do: a report, a fiscal year, a comparative year, then "produce".
                var messages = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmRapportComptabilite(frmRapportComptabilite.AppelePar.rapportsFinancier))
                {
                    f.Show();
                    var textes = new Dictionary<Comptabilite.Rapports, string>();
                    foreach (var rapport in new[] { Comptabilite.Rapports.etatDesResultats, Comptabilite.Rapports.bilan })
                    {
                        var liste = Champ<ListBox>(f, "lstBoxRapport");
                        liste.SelectedIndex = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().ToList().FindIndex(r => (string)r["ID"] == ((int)rapport).ToString());
                        Champ<ComboBox>(f, "cmbExercice").SelectedValue = 9601;
                        // The income statement compares with 2095. (Not the balance sheet: 2095's previous year is the
                        // test company's year 1, which has no periods, and the net income of a year without periods is not computed.)
                        var comparatif = Champ<ComboBox>(f, "cmbExerciceComparatif");
                        comparatif.SelectedIndex = rapport == Comptabilite.Rapports.etatDesResultats ? comparatif.Items.Cast<Exercice>().ToList().FindIndex(x => x.IdExercice == 9600) : 0;
                        Appeler(f, "qitmProduire_MenuItemActivated", null, null);
                        textes[rapport] = TexteDuPdf(Apercu());
                    }
                    f.Close();

                    // Income statement: each account for 2096 and for 2095 side by side.
                    string edr = textes[Comptabilite.Rapports.etatDesResultats];
                    Assert.Contains("ÉTAT DES RÉSULTATS", edr);
                    Assert.Contains(string.Join("|", "Exercice 2096", "vs Exercice 2095", "Compte", "Description", "2096", "2095"), edr);
                    Assert.Contains(string.Join("|", "Ventes", "4960", "Ventes essai", n2(1500.25m), n2(80m), n2(1500.25m), n2(80m)), edr);
                    // The expenses, then the net income of each year.
                    Assert.Contains(string.Join("|", "Frais d'exploitation", "5960", "Achats essai", n2(400.10m), n2(0m), n2(400.10m), n2(0m), "Bénéfice / Perte net", n2(1100.15m), n2(80m)), edr);
                    // Balance sheet of 2096: 2095's income on retained earnings, 2096's on its own line.
                    string bilan = textes[Comptabilite.Rapports.bilan];
                    Assert.Contains("BILAN", bilan);
                    Assert.Contains(string.Join("|", "Actif", "1960", "Banque essai", n2(1580.25m), n2(1580.25m), "Passif", "2960", "Fournisseur essai", n2(400.10m), n2(400.10m)), bilan);
                    Assert.Contains(string.Join("|", "Capitaux", "3960", "Bénéfice / Perte net", n2(80m), "999999999", "Bénéfice / Perte net", n2(1100.15m), n2(1180.15m), "Total Passif et Capitaux", n2(1580.25m)), bilan);
                }
            }
            finally { EffacerExercicesDeTest(); }
        }

        // A period picked alone, as the screen's period search button leaves it: the period in the label's Tag, no fiscal
        // year. (Under Mono a bound list cleared once selects its first item again, whose handler clears the periods: the year
        // is cleared twice first, see frmBalanceVerification.)
        static void ChoisirPeriode(frmRapportComptabilite f, string etiquette, int idPeriode)
        {
            var exercices = Champ<ComboBox>(f, "cmbExercice");
            exercices.SelectedIndex = -1;
            exercices.SelectedIndex = -1;
            Champ<Label>(f, etiquette).Tag = new RENSATIX.Entites.GetDatabase().GetExercice.GetLstPeriode().Find(p => p.IdPeriode == idPeriode);
        }

        // A start period picked on the balance sheet (which has no end period), then the trial balance or the general
        // ledger asks for the end period; an end period picked alone, then the balance sheet asks for a year or a period.
        [Fact]
        public void A6_une_periode_seule_de_l_ecran_des_rapports_financiers_demande_l_autre_borne()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                var messages = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmRapportComptabilite(frmRapportComptabilite.AppelePar.rapportsFinancier))
                {
                    f.Show();
                    var liste = Champ<ListBox>(f, "lstBoxRapport");
                    Action<Comptabilite.Rapports> choisir = r =>
                        liste.SelectedIndex = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().ToList().FindIndex(l => (string)l["ID"] == ((int)r).ToString());
                    // Produces the report; true when it opened its preview (then closed).
                    Func<bool> produire = () =>
                    {
                        int apercus = Application.OpenForms.OfType<frmPrint>().Count();
                        Appeler(f, "qitmProduire_MenuItemActivated", null, null);
                        if (Application.OpenForms.OfType<frmPrint>().Count() == apercus) return false;
                        Apercu();
                        return true;
                    };

                    choisir(Comptabilite.Rapports.bilan);
                    ChoisirPeriode(f, "lblPeriodeDe", 9601);
                    foreach (var rapport in new[] { Comptabilite.Rapports.balanceDeVerification, Comptabilite.Rapports.grandLivre })
                    {
                        choisir(rapport);
                        messages.Clear();
                        Assert.False(produire());
                        Assert.Contains("Vous devez sélectionner une période de début et une période de fin", string.Join(" ", messages));
                    }
                    // With its end period, the trial balance is produced.
                    choisir(Comptabilite.Rapports.balanceDeVerification);
                    ChoisirPeriode(f, "lblPeriodeA", 9601);
                    Assert.True(produire());

                    // A year, then an end period alone on the trial balance: the balance sheet has neither a year nor its period.
                    Champ<ComboBox>(f, "cmbExercice").SelectedValue = 9601;
                    choisir(Comptabilite.Rapports.balanceDeVerification);
                    ChoisirPeriode(f, "lblPeriodeA", 9601);
                    choisir(Comptabilite.Rapports.bilan);
                    messages.Clear();
                    Assert.False(produire());
                    Assert.Contains("Vous devez sélectionner un exercice ou une période de début", string.Join(" ", messages));
                    f.Close();
                }
            }
            finally { EffacerExercicesDeTest(); }
        }

        [Fact]
        public void A1_la_charte_des_comptes_imprimee_liste_chaque_compte_sous_sa_categorie()
        {
            Connecter();
            Sql("delete from comptes_gl where idcomptes_gl between 9606 and 9607;" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise) values (9606, '1966', 'Petite caisse essai', 0, 1, 1), (9607, '5966', 'Loyer essai', 4, 1, 1);");
            try
            {
                var messages = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmComptesGL())
                {
                    f.Show();
                    Appeler(f, "qitmImprimer_MenuItemActivated", null, null);
                    string texte = TexteDuPdf(Apercu());
                    f.Close();

                    // Number, description, category, currency, active; in account number order.
                    Assert.Contains(string.Join("|", "Numéro", "Description", "Catégorie", "Devise", "Actif"), texte);
                    Assert.Contains(string.Join("|", "1966", "Petite caisse essai", "Actif", "CAD", "Actif"), texte);
                    Assert.Contains(string.Join("|", "5966", "Loyer essai", "Dépenses", "CAD", "Actif"), texte);
                    Assert.True(texte.IndexOf("|1966|") < texte.IndexOf("|5966|"));
                }
            }
            finally { Sql("delete from comptes_gl where idcomptes_gl between 9606 and 9607;"); }
        }

        [Fact]
        public void A2_le_cheque_d_une_ecriture_comptable_montre_le_beneficiaire_et_le_credit_en_banque()
        {
            Connecter();
            ExercicesDeTest();
            try
            {
                // A cheque entry of 2096 (open period): expense debit 250.40, bank credit 250.40, and its payee.
                Sql("update comptes_gl set compte_bancaire = 1 where idcomptes_gl = 9600;" +
                    "insert into ecriture_comptable (idecriture_comptable, numero, idperiode, iddevise, date, description, type, idsuccursale) values (9603, 9603, 9601, 1, '2096-05-12', 'Cheque loyer', 2, 1);" +
                    "insert into ecriture_comptable_detail (idecriture, idcompte, montant, debit_credit, ordre) values (9603, 9603, 250.40, 0, 1), (9603, 9600, 250.40, 1, 2);" +
                    "delete from ecriture_comptable_cheque where idecriture_comptable = 9603;" +
                    "insert into ecriture_comptable_cheque (idecriture_comptable, numero_cheque, nom, adresse, ville, idpays, idprovince, code_postal, commentaire) " +
                    "values (9603, 9651, 'Immeubles Essai', '12 boul. du Loyer', 'Laval', 1, 1, 'H7A 9A7', 'Loyer de mai');");
                XtraReport cheque = null;
                var messages = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmEcritureComptable("9603"))
                {
                    // "Print the cheque" saves the entry, then opens the preview as a dialog; the timer takes its report and closes it.
                    var minuterie = new Timer { Interval = 200 };
                    minuterie.Tick += (s, e) =>
                    {
                        foreach (var p in Application.OpenForms.OfType<frmPrint>().ToList())
                        {
                            cheque = Champ<XtraReport>(p, "rapport");
                            p.Close();
                        }
                    };
                    f.Show();
                    minuterie.Start();
                    Appeler(f, "qitmImprimerCheque_MenuItemActivated", null, null);
                    f.Close();
                    minuterie.Stop();
                }
                Assert.Empty(messages);
                Assert.NotNull(cheque);
                string texte = TexteDuPdf(cheque);
                // Date, cheque number, payee, the bank credit as the amount, the payee's address, the comment and the entry number.
                Assert.Contains(string.Join("|", "2096-05-12", "9651", "Payez à", "Immeubles Essai", 250.40m.ToString("c2"), "12 boul. du Loyer", "Laval QC H7A 9A7 Canada", "Loyer de mai", "9603"), texte);
                // Saving before printing kept the entry a cheque, with its one cheque and its two lines.
                Assert.Equal(2, Convert.ToInt32(Scalaire("select type from ecriture_comptable where idecriture_comptable = 9603")));
                Assert.Equal(1L, Convert.ToInt64(Scalaire("select count(*) from ecriture_comptable_cheque where idecriture_comptable = 9603 and numero_cheque = 9651")));
                Assert.Equal(2L, Convert.ToInt64(Scalaire("select count(*) from ecriture_comptable_detail where idecriture = 9603")));
            }
            finally
            {
                Sql("delete from ecriture_comptable_cheque where idecriture_comptable = 9603;");
                EffacerExercicesDeTest();
            }
        }

        [Fact]
        public void F7_les_inscriptions_et_le_grand_livre_a_transferer_s_impriment()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                var messages = new List<string>();
                var textes = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmTransfertFournisseur())
                {
                    f.Show();
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpInscription").Date = new DateTime(2097, 12, 31);
                    var onglets = Champ<object>(f, "customTabCtrl1");
                    foreach (var (onglet, bouton) in new[] { ("tabInscriptions", "btnImprimerInscriptions_Click"), ("tabGrandLivre", "btnImprimerGrandLivre_Click") })
                    {
                        onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ<object>(f, onglet));
                        if (onglet == "tabInscriptions")
                        {
                            // Only the test's supplier, as typing its number in the filter does (the other entries waiting in the database stay out of the totals).
                            Champ<TextBox>(f, "txtFournisseurInscription").Text = "T5-F-9600";
                            Appeler(f, "CheckSyntaxAndReport");
                        }
                        Appeler(f, bouton, null, EventArgs.Empty);
                        textes.Add(TexteDuPdf(Apercu()));
                    }
                    f.Close();
                }
                // Entries waiting for the transfer: each invoice line with its account and amount.
                Assert.Contains("INSCRIPTIONS - FOURNISSEUR", textes[0]);
                Assert.Contains(string.Join("|", "F9600", "2097-02-01", "Bois Essai", "Facture", "2968", "Fournisseurs essai", n2(114.98m), "CAD"), textes[0]);
                Assert.Contains(string.Join("|", "F9600", "2097-02-01", "Bois Essai", "Facture", "5968", "Achats bois essai", n2(114.98m), "CAD"), textes[0]);
                Assert.Contains(string.Join("|", "F9601", "2097-02-15", "Bois Essai", "Facture", "2968", "Fournisseurs essai", n2(229.95m), "CAD"), textes[0]);
                // The purchases are debits, the payables credits: each side is totalled apart.
                Assert.EndsWith(string.Join("|", "Total débit", n2(344.93m), "Total crédit", n2(344.93m)), textes[0]);
                // The general ledger the transfer would post: one line per account with the sum of the invoices.
                Assert.Contains("GRAND LIVRE - FOURNISSEUR", textes[1]);
                Assert.Contains(string.Join("|", "2968", "Fournisseurs essai", n2(344.93m), "CAD"), textes[1]);
                Assert.Contains(string.Join("|", "5968", "Achats bois essai", n2(344.93m), "CAD"), textes[1]);
            }
            finally { EffacerFournisseurDeTest(); }
        }

        [Fact]
        public void F8_les_inscriptions_filtrees_par_le_numero_du_fournisseur_gardent_son_paiement_autorise()
        {
            Connecter();
            FournisseurDeTest();
            try
            {
                // The test's payment, authorized: it waits for the transfer.
                Sql("update fournisseur_s_paiement set paiement_autorise = 1 where idfournisseur_paiement = 9600;");
                // As frmTransfertFournisseur loads the payments with the supplier number typed in its filter.
                var lst = new RENSATIX.Entites.GetDatabase().GetTransfertFournisseur.GetLstInscriptionsPaiement(new DateTime(2097, 12, 31), 0, -1, "", "", "T5-F-9600");
                Assert.Contains(lst, i => i.Numero == "9600" && i.Fournisseur == "Bois Essai");
            }
            finally { EffacerFournisseurDeTest(); }
        }

        [Fact]
        public void C9_retenues_contractuelles_d_un_client_puis_la_liste_de_ses_retenues_au_clic_sur_son_solde()
        {
            Connecter();
            const string nettoyer = "delete from transactions_retenue_contractuelle where idtransactions_retenue_contractuelle between 9610 and 9611;" +
                "delete from transactions_facture where idtransactions_facture between 9610 and 9611; delete from transactions where idtransactions between 9610 and 9611;" +
                "delete from client_s where idclient = 9610;";
            // A client with two invoices of 2096 holding back 10 % (150.00 and 42.50); none billed yet.
            Sql(nettoyer +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9610, 'T5-RC-9610', 'Toitures Retenue', '10 rue du Chantier', 'Laval', 'H7A 9B0', 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values " +
                "(9610, 'T5-9610', 1, 1, 9610, 2, '2096-04-01', 1), (9611, 'T5-9611', 1, 1, 9610, 2, '2096-05-01', 1);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, type, retenue_contractuelle) values " +
                "(9610, 9610, 961001, '2096-04-01', 1500, 0, 0.10), (9611, 9611, 961101, '2096-05-01', 425, 0, 0.10);" +
                "insert into transactions_retenue_contractuelle (idtransactions_retenue_contractuelle, idfacture_original, idlignetransaction, retenue_pourcentage, retenue_montant, retenue_facturer, idfacture_retenue_facturer) values " +
                "(9610, 9610, 0, 0.10, 150.00, 0, 0), (9611, 9611, 0, 0.10, 42.50, 0, 0);");
            try
            {
                var messages = new List<string>();
                using (FermerLesMessages(messages))
                using (var f = new frmRapportClient())
                {
                    f.Show();
                    var liste = Champ<ListBox>(f, "lstBoxRapport");
                    liste.SelectedIndex = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().ToList()
                        .FindIndex(r => r["ID"].ToString() == ((int)Client.RapportClient.Rapports.retenueContractuelle).ToString());
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2096, 12, 31);
                    Champ<TextBox>(f, "txtClientDe").Text = "T5-RC-9610";
                    Champ<TextBox>(f, "txtClientA").Text = "T5-RC-9610";
                    Appeler(f, "qitmGenerer_MenuItemActivated", null, null);
                    var age = Apercu();
                    string texteAge = TexteDuPdf(age);
                    // As a click on the client's balance in the preview does.
                    var ligne = ((IEnumerable<Client.RapportClient>)Champ<object>(age, "objectDataSource1").GetType().GetProperty("DataSource").GetValue(Champ<object>(age, "objectDataSource1"))).First();
                    Appeler(age, "txtSolde_PreviewClick", null, new DevExpress.XtraReports.UI.PreviewMouseEventArgs(new DevExpress.XtraPrinting.Brick { Value = ligne }));
                    string texteRetenues = TexteDuPdf(Apercu());
                    // The client list, its salesperson box holding a name that matches no user: the list still opens.
                    liste.SelectedIndex = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().ToList()
                        .FindIndex(r => r["ID"].ToString() == ((int)Client.RapportClient.Rapports.listeDesClients).ToString());
                    Champ<TextBox>(f, "txtClientDeListe").Text = "T5-RC-9610";
                    Champ<TextBox>(f, "txtClientAListe").Text = "T5-RC-9610";
                    Champ<TextBox>(f, "txtVendeurListe").Text = "T5-V-9610";
                    Appeler(f, "qitmGenerer_MenuItemActivated", null, null);
                    string texteListe = TexteDuPdf(Apercu());
                    f.Close();

                    // The holdback report: the client's balance of holdbacks not yet billed, all past 90 days on 2096-12-31.
                    Assert.Contains("RETENUE CONTRACTUELLE", texteAge);
                    Assert.Contains("T5-RC-9610|Toitures Retenue", texteAge);
                    // The list opened by the click: each invoice's holdback, its rate and what is still held back, then the totals.
                    // (Under Mono the fr-CA percent sign is U+066A, which the PDF's font lacks: that cell is then not read back, so
                    // only its place in the row is checked.)
                    Assert.Contains("LISTE DES RETENUES CONTRACTUELLES", texteRetenues);
                    Assert.Matches(Ligne("T5-RC-9610 - Toitures Retenue", "2096-04-01", "961001", "Aucun projet", n2(150m), Pct(0.10m), n2(150m)), texteRetenues);
                    Assert.Matches(Ligne("2096-05-01", "961101", "Aucun projet", n2(42.50m), Pct(0.10m), n2(42.50m), n2(192.50m), n2(192.50m)), texteRetenues);
                    // The list of clients, for all salespeople.
                    Assert.Contains("LISTE DES CLIENTS", texteListe);
                    Assert.Contains("T5-RC-9610|Toitures retenue", texteListe);
                }
                Assert.Empty(messages);
            }
            finally { Sql(nettoyer); }
        }

        [Fact]
        public void C9_la_retenue_d_une_facture_sans_vendeur_reste_dans_le_rapport_des_retenues()
        {
            Connecter();
            const string nettoyer = "delete from transactions_retenue_contractuelle where idtransactions_retenue_contractuelle = 9612;" +
                "delete from transactions_facture where idtransactions_facture = 9612; delete from transactions where idtransactions = 9612;" +
                "delete from client_s where idclient = 9612;";
            // An invoice of 2096 with no salesperson (0), holding back 150.00 not billed yet.
            Sql(nettoyer +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9612, 'T5-RC-9612', 'Toitures Sans Vendeur', '12 rue du Chantier', 'Laval', 'H7A 9B0', 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values " +
                "(9612, 'T5-9612', 1, 0, 9612, 2, '2096-04-01', 1);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, type, retenue_contractuelle) values (9612, 9612, 961201, '2096-04-01', 1500, 0, 0.10);" +
                "insert into transactions_retenue_contractuelle (idtransactions_retenue_contractuelle, idfacture_original, idlignetransaction, retenue_pourcentage, retenue_montant, retenue_facturer, idfacture_retenue_facturer) values " +
                "(9612, 9612, 0, 0.10, 150.00, 0, 0);");
            try
            {
                var lst = new RENSATIX.Entites.GetDatabase().GetRapportClient.GetRetenueContractuelle(new DateTime(2096, 12, 31), "T5-RC-9612", "T5-RC-9612", Client.RapportClient.TriePar.numero, 0, false, 0);
                Assert.Equal(new[] { "T5-RC-9612|150.00|N/A" }, lst.Select(r => r.NumeroClient + "|" + r.Montant.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + "|" + r.Vendeur));
            }
            finally { Sql(nettoyer); }
        }

        // A new balance sheet layout not saved yet, then the number of an existing template typed to load it, and Yes to saving
        // first: the layout is saved as a new template, and the existing one, loaded, keeps its name and its groups.
        [Fact]
        public void A6_le_nouveau_modele_enregistre_avant_d_en_charger_un_autre_ne_remplace_pas_celui_ci()
        {
            Connecter();
            const string nettoyer = "delete from modele_rapport_compte where idgroupe in (select idgroupe from modele_rapport_groupe where idmodele in " +
                                    "(select idmodele_rapport from modele_rapport where idmodele_rapport = 9611 or nom = 'Disposition essai'));" +
                                    "delete from modele_rapport_groupe where idmodele in (select idmodele_rapport from modele_rapport where idmodele_rapport = 9611 or nom = 'Disposition essai');" +
                                    "delete from modele_rapport where idmodele_rapport = 9611 or nom = 'Disposition essai';";
            Sql(nettoyer +
                "insert into modele_rapport (idmodele_rapport, nom, type_rapport, module) values (9611, 'Bilan essai', 0, 0);" +
                "insert into modele_rapport_groupe (idgroupe, idmodele, ordre, nom, categorie_compte, type_groupe) values (9611, 9611, 1, 'Encaisse essai', 0, @titre);",
                ("@titre", (int)Comptabilite.Modele.Regroupement.Type.titre));
            try
            {
                var messages = new List<string>();
                using (FermerLesMessages(messages, DialogResult.Yes))
                using (var f = new frmModeleRapportFinancier(Comptabilite.Modele.Type.bilan))
                {
                    f.Show();
                    Champ<TextBox>(f, "txtNomModele").Text = "Disposition essai";
                    var numero = Champ<TextBox>(f, "txtNumeroModele");
                    numero.Text = "9611";
                    numero.Modified = true;
                    Appeler(f, "txtNumeroModele_Validating", null, new System.ComponentModel.CancelEventArgs());
                    Assert.Equal("Bilan essai", Champ<TextBox>(f, "txtNomModele").Text);
                    f.Close();
                }
                Assert.Equal("Bilan essai|Encaisse essai", Scalaire("select concat(m.nom, '|', group_concat(g.nom)) from modele_rapport m join modele_rapport_groupe g on g.idmodele = m.idmodele_rapport where m.idmodele_rapport = 9611"));
                Assert.Equal(1L, Convert.ToInt64(Scalaire("select count(*) from modele_rapport where nom = 'Disposition essai' and type_rapport = 0")));
            }
            finally { Sql(nettoyer); }
        }

        [Fact]
        public void A6_le_bilan_d_un_modele_sans_groupe_de_total_ne_rend_que_des_lignes()
        {
            Connecter();
            ExercicesDeTest();
            const string nettoyer = "delete from modele_rapport_compte where idgroupe = 9610; delete from modele_rapport_groupe where idgroupe = 9610; delete from modele_rapport where idmodele_rapport = 9610;";
            // A balance sheet template with one title group (the bank account) and no total group.
            Sql(nettoyer +
                "insert into modele_rapport (idmodele_rapport, nom, type_rapport, module) values (9610, 'Bilan sans totaux', 0, 0);" +
                "insert into modele_rapport_groupe (idgroupe, idmodele, ordre, nom, categorie_compte, type_groupe) values (9610, 9610, 1, 'Encaisse', 0, @titre);" +
                "insert into modele_rapport_compte (idcompte, idgroupe, ordre) values (9600, 9610, 1);", ("@titre", (int)Comptabilite.Modele.Regroupement.Type.titre));
            try
            {
                var exercice = new RENSATIX.Entites.GetDatabase().GetExercice.GetExercice(9601);
                var bilans = new RENSATIX.Entites.GetDatabase().GetRapportComptabilite.GetLstBilanAvecModele(exercice, null, null, 9610);
                Assert.DoesNotContain(null, bilans);
                Assert.Contains(bilans, b => b.NumeroCompte == "1960" && b.NomGroupe == "Encaisse");
            }
            finally { Sql(nettoyer); EffacerExercicesDeTest(); }
        }
    }
}
