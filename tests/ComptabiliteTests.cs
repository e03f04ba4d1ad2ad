using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Qios.DevSuite.Components;
using RENSATIX;
using RENSATIX.Comptabilite;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, accounting jobs (first commit's screens): what their toolbar items and buttons write.
    public class ComptabiliteTests : IDisposable
    {
        // The screens format amounts in the culture the program starts with (a Canadian user's) and read them back.
        // (Not fr-CA: under Mono its percent sign is U+066A, which the program's reading of amounts doesn't strip.)
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public ComptabiliteTests() => System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("en-CA");
        public void Dispose() => System.Threading.Thread.CurrentThread.CurrentCulture = culture;

        const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // A toolbar item clicked (not its drop-down expanded).
        static void Cliquer(object f, string item) => Appeler(f, item + "_MenuItemActivated", null, new QMenuEventArgs(null, false));

        // Answers, as the user goes on, the windows a screen opens modally: each message box Yes (else closed), its text kept;
        // any other new window goes to autre (closed when it returns false).
        static Timer Repondeur(List<string> messages, Func<Form, bool> autre = null, params Form[] sauf)
        {
            var minuterie = new Timer { Interval = 100 };
            bool occupe = false;
            minuterie.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !sauf.Contains(o)).ToList())
                    if (d.GetType().Name == "MessageBoxForm")
                    {
                        messages.Add(Convert.ToString(d.GetType().GetField("msgbox_text", Tous)?.GetValue(d)));
                        var oui = d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Oui");
                        if (oui != null) oui.PerformClick(); else d.Close();
                    }
                    else if (autre != null && !occupe)
                    {
                        // A window being answered may open others: those are answered by the next ticks, not handed to autre again.
                        occupe = true;
                        try { if (!autre(d)) d.Close(); } finally { occupe = false; }
                    }
            };
            minuterie.Start();
            return minuterie;
        }

        static void Selectionner(ComboBox c, int valeur) =>
            c.SelectedIndex = ((DataTable)c.DataSource).Rows.Cast<DataRow>().ToList().FindIndex(r => Convert.ToInt32(r["ID"]) == valeur);

        static void Saisir(TextBox t, string texte, object f, string validation)
        {
            t.Text = texte;
            t.Modified = true;
            if (validation != null) Appeler(f, validation, null, null);
        }

        // The text of the report that the screen's print item opened in the preview (frmPrint), which is then closed.
        static string TexteDeLApercu()
        {
            var frm = Application.OpenForms.OfType<frmPrint>().Last();
            var rapport = Champ<XtraReport>(frm, "rapport");
            frm.Close();
            var pdf = new MemoryStream();
            rapport.ExportToPdf(pdf);
            pdf.Position = 0;
            var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            return string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
        }

        // The lines of an entry: account:amount:debit(0)/credit(1), in line order.
        static string Lignes(object idEcriture) =>
            Convert.ToString(Scalaire("select group_concat(concat(idcompte, ':', format(montant, 2, 'en_US'), ':', debit_credit) order by ordre separator ' ') from ecriture_comptable_detail where idecriture = @id", ("@id", idEcriture)));

        static void Ligne(frmEcritureComptable f, string compte, string debit, string credit)
        {
            Saisir(Champ<TextBox>(f, "txtCompte"), compte, f, "txtCompte_Validating");
            if (debit != null) Saisir(Champ<TextBox>(f, "txtDebit"), debit, f, "txtDebit_Validating");
            if (credit != null) Saisir(Champ<TextBox>(f, "txtCredit"), credit, f, "txtCredit_Validating");
            Appeler(f, "btnAjouterLigne_Click", null, EventArgs.Empty);
        }

        static object compteBnr;

        // The test's accounts, a fiscal year 2001 (opening period 0, then a period a month: the company's number of periods)
        // and four entries on its bank account:
        // sale 105 (tax 5), purchase 42 (tax 2), deposit 50, and a deposit of July (after the first half).
        // Amounts are stored signed as the program stores them: positive on the account's normal side.
        static void ExerciceDeTest()
        {
            compteBnr = Scalaire("select idcompte_bnr from parametre_comptabilite limit 1");
            if (Convert.ToInt32(compteBnr) == 10351) compteBnr = 0; // left by an interrupted run
            Effacer();
            Sql("insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire, no_cheque) values " +
                "(10350, '10350', 'Banque H20', 0, 1, 1, 1, 500), (10351, '10351', 'BNR H20', 2, 1, 1, 0, 0), (10352, '10352', 'Ventes H20', 3, 1, 1, 0, 0), " +
                "(10353, '10353', 'TPS percue H20', 1, 1, 1, 0, 0), (10354, '10354', 'TPS payee H20', 0, 1, 1, 0, 0), (10355, '10355', 'Depenses H20', 4, 1, 1, 0, 0), " +
                "(10356, '10356', 'TPS a remettre H20', 1, 1, 1, 0, 0);" +
                "update parametre_comptabilite set idcompte_bnr = 10351;" +
                "insert into exercice (idexercice, numero, description, debut, fin, numajust, numouv, fermer) values (10350, 10350, 'Exercice 2001', '2001-01-01', '2001-12-31 23:59:59', 0, 0, 0);" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) select 10350 + seq, 10350, seq, " +
                "if(seq = 0, '2001-01-01', greatest('2001-01-02', '2001-01-01' + interval seq - 1 month)), if(seq = 0, '2001-01-01', last_day('2001-01-01' + interval seq - 1 month) + interval 86399 second), " +
                "concat('Periode ', seq, ' 2001'), 0 from seq_0_to_12;" +
                "insert into ecriture_comptable (idecriture_comptable, numero, idperiode, iddevise, date, description, module, type, annule, renverser, idsuccursale) values " +
                "(10350, 10350, 10353, 1, '2001-03-10', 'Vente H20', 0, 0, 0, 0, 1), (10351, 10351, 10354, 1, '2001-04-10', 'Achat H20', 0, 0, 0, 0, 1), " +
                "(10352, 10352, 10355, 1, '2001-05-20', 'Depot H20', 0, 0, 0, 0, 1), (10353, 10353, 10357, 1, '2001-07-15', 'Depot juillet H20', 0, 0, 0, 0, 1);" +
                "insert into ecriture_comptable_detail (idecriture, idcompte, montant, debit_credit, ordre) values " +
                "(10350, 10350, 105, 0, 1), (10350, 10352, 100, 1, 2), (10350, 10353, 5, 1, 3), " +
                "(10351, 10355, 40, 0, 1), (10351, 10354, 2, 0, 2), (10351, 10350, -42, 1, 3), " +
                "(10352, 10350, 50, 0, 1), (10352, 10352, 50, 1, 2), (10353, 10350, 20, 0, 1), (10353, 10352, 20, 1, 2);");
        }

        // The period of today, for what the screens date today (new entries, reversals): when none covers today, one of the
        // current month, in the fiscal year that covers today if there is one.
        static object PeriodeCourante()
        {
            Sql("insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) select 10359, " +
                "ifnull((select idexercice from exercice where curdate() between date(debut) and date(fin) limit 1), 10350), 1, " +
                "date_format(curdate(), '%Y-%m-01'), last_day(curdate()) + interval 86399 second, 'Mois courant H20', 0 " +
                "from dual where not exists (select 1 from exercice_periode where curdate() between date(debut) and date(fin));");
            return Scalaire("select idexercice_periode from exercice_periode where curdate() between date(debut) and date(fin) limit 1");
        }

        // Everything the tests wrote: their fiscal years (numbers 10350-10399) with their periods and entries, the rows of their accounts.
        static void Effacer() =>
            Sql("update parametre_comptabilite set idcompte_bnr = @bnr where idcompte_bnr = 10351;" +
                "create temporary table h20_ecr as select idecriture_comptable id from ecriture_comptable where idecriture_comptable between 10350 and 10399 " +
                " or idperiode in (select idexercice_periode from exercice_periode where idexercice_periode between 10350 and 10399 or idexercice in (select idexercice from exercice where numero between 10350 and 10399))" +
                " or idecriture_comptable in (select idecriture from ecriture_comptable_detail where idcompte between 10350 and 10359);" +
                "delete from conciliation_bancaire_detail where idconciliation in (select idconciliation_bancaire from conciliation_bancaire where idcompte_bancaire between 10350 and 10359);" +
                "delete from conciliation_bancaire where idcompte_bancaire between 10350 and 10359;" +
                "delete from ecriture_modele where idecriture_comptable in (select id from h20_ecr);" +
                "delete from ecriture_comptable_detail where idecriture in (select id from h20_ecr);" +
                "delete from ecriture_comptable where idecriture_comptable in (select id from h20_ecr); drop temporary table h20_ecr;" +
                "delete from exercice_periode where idexercice_periode between 10350 and 10399 or idexercice in (select idexercice from exercice where numero between 10350 and 10399);" +
                "delete from exercice where numero between 10350 and 10399;" +
                "delete from parametre_declaration_taxe_historique where autps = '2001-06-30'; delete from parametre_declaration_taxe_compte where idcompte_gl between 10350 and 10359;" +
                "delete from taxe_s_groupe_detail where idtaxe in (select idtaxe from taxe_s where numero in ('10350', '10351'));" +
                "delete from taxe_s_groupe where numero = '10350'; delete from taxe_s where numero in ('10350', '10351');" +
                "delete from terme_paiement where numero in ('10350', '10351');" +
                "delete from comptes_gl where idcomptes_gl between 10350 and 10359 or numero = '10357';", ("@bnr", compteBnr ?? 0));

        [Fact]
        public void A1_compte_taxe_groupe_de_taxes_et_terme_de_paiement_enregistres_par_leurs_ecrans()
        {
            Connecter();
            compteBnr = null;
            Effacer();
            var messages = new List<string>();
            try
            {
                using (Repondeur(messages))
                {
                    // Chart of accounts: a new number, then its description and category; a bank account needs its next cheque number.
                    using (var f = new frmComptesGL())
                    {
                        f.Show();
                        Saisir(Champ<TextBox>(f, "txtNumero"), "10357", f, "txtNumero_Validating");
                        Champ<TextBox>(f, "txtDescription").Text = "Caisse populaire H20";
                        Selectionner(Champ<ComboBox>(f, "cmbCategorie"), (int)CompteGL.Categorie.actif);
                        Champ<CheckBox>(f, "chkCompteBancaire").Checked = true;
                        Champ<NumericUpDown>(f, "txtNoCheque").Value = 0;
                        Cliquer(f, "qitmEnregistrer");
                        Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from comptes_gl where numero = '10357'")));
                        Champ<NumericUpDown>(f, "txtNoCheque").Value = 120;
                        Cliquer(f, "qitmEnregistrer");
                        f.Close();
                    }
                    using (var c = new MySqlConnector.MySqlConnection(Commun.Connexion))
                    {
                        c.Open();
                        using (var r = new MySqlConnector.MySqlCommand("select description, categorie, actif, compte_bancaire, no_cheque, iddevise from comptes_gl where numero = '10357'", c).ExecuteReader())
                        {
                            Assert.True(r.Read());
                            Assert.Equal(("Caisse populaire H20", 0, true, true, 120, 1), (r.GetString(0), r.GetInt32(1), r.GetBoolean(2), r.GetBoolean(3), r.GetInt32(4), r.GetInt32(5)));
                        }
                    }

                    // Taxes: a tax on that account, its rate typed in percent; then a tax group for Canada holding it.
                    using (var f = new frmTaxes())
                    {
                        f.Show();
                        Saisir(Champ<TextBox>(f, "txtNumeroTaxe"), "10350", f, "txtNumeroTaxe_Validating");
                        Champ<TextBox>(f, "txtDescriptionTaxe").Text = "Taxe essai H20";
                        Champ<TextBox>(f, "txtAbbreviation").Text = "TH20";
                        Saisir(Champ<TextBox>(f, "txtTaux"), "7,5", f, "txtTaux_Validating");
                        Saisir(Champ<TextBox>(f, "txtCompteTaxePercue"), "10357", f, "txtCompteTaxePercue_Validating");
                        Saisir(Champ<TextBox>(f, "txtCompteTaxePaye"), "10357", f, "txtCompteTaxePaye_Validating");
                        Cliquer(f, "qitmEnregistrer");

                        var onglets = Champ<object>(f, "customTabCtrl1");
                        onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ<object>(f, "tabGroupeTaxe"));
                        Saisir(Champ<TextBox>(f, "txtNumeroGroupe"), "10350", f, "txtNumeroGroupe_Validating");
                        Champ<TextBox>(f, "txtDescriptionGroupe").Text = "Groupe essai H20";
                        Champ<TextBox>(f, "txtAbreviationGroupe").Text = "GH20";
                        Champ<ComboBox>(f, "cmbPays").SelectedValue = 1; // Canada, first of the list
                        Saisir(Champ<TextBox>(f, "txtTaxe1"), "10350", f, "txtTaxe1_Validating");
                        Cliquer(f, "qitmEnregistrer");
                        f.Close();
                    }
                    Assert.Equal(0.075m, Convert.ToDecimal(Scalaire("select taux from taxe_s where numero = '10350' and idcompte_percue = (select idcomptes_gl from comptes_gl where numero = '10357') and idcompte_paye = idcompte_percue")));
                    Assert.Equal("GH20|1|1", Convert.ToString(Scalaire("select concat(g.abreviation, '|', g.idpays, '|', count(*)) from taxe_s_groupe g join taxe_s_groupe_detail d on d.idtaxe_groupe = g.idtaxe_groupe " +
                                                                       "join taxe_s t on t.idtaxe = d.idtaxe and t.numero = '10350' where g.numero = '10350' group by g.idtaxe_groupe")));

                    // Payment terms: net 15 days from the invoice, 2 % discount within 10 days, late after 5 days.
                    using (var f = new frmTermesPaiement())
                    {
                        f.Show();
                        Saisir(Champ<TextBox>(f, "txtNumero"), "10350", f, "txtNumero_Validating");
                        Champ<TextBox>(f, "txtAbbreviation").Text = "N15H20";
                        Champ<TextBox>(f, "txtDescription").Text = "Net 15 jours H20";
                        Champ<RadioButton>(f, "rdnSelonFacture").Checked = true;
                        Champ<NumericUpDown>(f, "txtPaiementDuSelonFacture").Value = 15;
                        Champ<TextBox>(f, "txtEscompteSelonFacture").Text = "2";
                        Champ<NumericUpDown>(f, "txtEscomptePermisSelonFacture").Value = 10;
                        Champ<NumericUpDown>(f, "txtPmtEnRetard").Value = 5;
                        Cliquer(f, "qitmEnregistrer");
                        f.Close();
                    }
                    Assert.Equal("N15H20|" + (int)TermePaiement.TypeDeTerme.payableSelonDateFacture + "|15|0.0200|10|5",
                        Convert.ToString(Scalaire("select concat(abreviation, '|', type_terme, '|', paiement_du, '|', escompte, '|', escompte_permis, '|', verification_pmt_en_retard) from terme_paiement where numero = '10350'")));

                    // A new term started under 10351, then the number box set to 10350 and the save accepted: it is saved under
                    // 10351, and term 10350 keeps its own values.
                    using (var f = new frmTermesPaiement())
                    {
                        f.Show();
                        Saisir(Champ<TextBox>(f, "txtNumero"), "10351", f, "txtNumero_Validating");
                        Champ<TextBox>(f, "txtAbbreviation").Text = "N30H20";
                        Champ<TextBox>(f, "txtDescription").Text = "Net 30 jours H20";
                        Saisir(Champ<TextBox>(f, "txtNumero"), "10350", f, "txtNumero_Validating");
                        f.Close();
                    }
                    Assert.Equal("10350|N15H20,10351|N30H20", Convert.ToString(Scalaire("select group_concat(concat(numero, '|', abreviation) order by numero) from terme_paiement where numero in ('10350', '10351')")));
                    Assert.Collection(messages, m => Assert.StartsWith("Certaines modifications", m));
                    messages.Clear();
                }
                Assert.Empty(messages);
            }
            finally { Effacer(); }
        }

        [Fact]
        public void A2_ecriture_balancee_enregistree_puis_son_modele_et_son_renversement()
        {
            Connecter();
            ExerciceDeTest();
            var periode = PeriodeCourante();
            var messages = new List<string>();
            try
            {
                using (Repondeur(messages))
                {
                    object id;
                    using (var f = new frmEcritureComptable())
                    {
                        // Rent of 75.25 paid 70 from the bank and 5.25 still owed: saved only once the entry balances.
                        f.Show();
                        Champ<RichTextBox>(f, "txtDescription").Text = "Loyer H20";
                        Ligne(f, "10355", "75,25", null);
                        Ligne(f, "10350", null, "70");
                        Cliquer(f, "qitmEnregistrer");
                        Assert.StartsWith("Votre écriture ne balance pas", messages.Single());
                        Assert.Null(Scalaire("select idecriture_comptable from ecriture_comptable where description = 'Loyer H20'"));
                        Ligne(f, "10356", null, "5,25");
                        Cliquer(f, "qitmEnregistrer");
                        f.Close();
                    }
                    id = Scalaire("select idecriture_comptable from ecriture_comptable where description = 'Loyer H20'");
                    Assert.NotNull(id);
                    // In the period of its date (today), a plain entry; each line signed for its account's category.
                    Assert.Equal(periode + "|0|0", Convert.ToString(Scalaire("select concat(idperiode, '|', type, '|', renverser) from ecriture_comptable where idecriture_comptable = @id", ("@id", id))));
                    Assert.Equal("10355:75.25:0 10350:-70.00:1 10356:5.25:1", Lignes(id));

                    // Reopened by its number: saved as a template, then reversed.
                    messages.Clear();
                    string numero = Convert.ToString(Scalaire("select numero from ecriture_comptable where idecriture_comptable = @id", ("@id", id)));
                    using (var f = new frmEcritureComptable(numero))
                    {
                        f.Show();
                        Cliquer(f, "qitmEnregistrerModele");
                        Cliquer(f, "qitmRenverser");
                        f.Close();
                    }
                    Assert.Equal(new[] { "Modèle enregistré", "Désirez-vous renverser cette écriture?" }, messages.Where(m => !m.StartsWith("*** Attention")).ToArray());
                    Assert.Equal(1L, Convert.ToInt64(Scalaire("select count(*) from ecriture_modele where idecriture_comptable = @id", ("@id", id))));
                    Assert.Equal(1, Convert.ToInt32(Scalaire("select renverser from ecriture_comptable where idecriture_comptable = @id", ("@id", id))));
                    var renversement = Scalaire("select idecriture_comptable from ecriture_comptable where description = @d", ("@d", "Renversement de l'écriture # " + numero));
                    Assert.NotNull(renversement);
                    // Each line on the other side, amounts kept: the accounts come back to where they were.
                    Assert.Equal("10355:-75.25:1 10350:70.00:0 10356:-5.25:0", Lignes(renversement));
                    Assert.Equal(0m, Convert.ToDecimal(Scalaire("select sum(montant) from ecriture_comptable_detail where idcompte = 10355 and idecriture in (@a, @b)", ("@a", id), ("@b", renversement))));
                }
            }
            finally { Effacer(); }
        }

        [Fact]
        public void A2_cheque_coche_sur_une_ecriture_enregistree_garde_sa_premiere_ligne()
        {
            Connecter();
            ExerciceDeTest();
            var messages = new List<string>();
            try
            {
                // The purchase of 42 reopened, Cheque checked (no bank line is added to a saved entry), then a line of 3 added:
                // its first line, an expense debited 40, stays as it is.
                using (Repondeur(messages))
                using (var f = new frmEcritureComptable("10351"))
                {
                    f.Show();
                    Champ<CheckBox>(f, "chkCheque").Checked = true;
                    Ligne(f, "10355", "3", null);
                    var premiere = Champ<List<EcritureComptable.Detail>>(f, "lstDetails").Find(d => d.Ordre == 1);
                    Assert.Equal("10355:40.00:debit", premiere.IdCompte + ":" + premiere.GetMontant(true).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture) + ":" + premiere.EcritureDebitCredit);
                    f.Close();
                }
            }
            finally { Effacer(); }
        }

        [Fact]
        public void A4_conciliation_bancaire_des_ecritures_cochees_enregistree_et_imprimee()
        {
            Connecter();
            ExerciceDeTest();
            var messages = new List<string>();
            try
            {
                string texte;
                using (Repondeur(messages))
                using (var f = new frmConciliationBancaire())
                {
                    // The statement of June 30, 2001: the bank's entries up to that day are listed (not July's).
                    f.Show();
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2001, 6, 30);
                    Saisir(Champ<TextBox>(f, "txtCompteBancaire"), "10350", f, "txtCompteBancaire_Validating");
                    var lignes = Champ<List<ConciliationBancaire.AffConciliation>>(f, "lstDetails");
                    Assert.Equal(new[] { 105m, -42m, 50m }, lignes.Select(l => l.Montant).ToArray());
                    // The sale and the purchase have cleared the bank (ticked); the deposit of May 20 is still outstanding.
                    var grille = Champ<DataGridView>(f, "dgvEcriture");
                    for (int i = 0; i < 2; i++)
                        Appeler(f, "dgvEcriture_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, i) { Value = true });
                    Saisir(Champ<TextBox>(f, "txtSoldeReleve"), "63", f, "txtSoldeReleve_Validating");
                    Saisir(Champ<TextBox>(f, "txtDepot"), "50", f, "txtDepot_Validating");
                    Cliquer(f, "qitmImprimer");
                    texte = TexteDeLApercu();
                    f.Close();
                }
                Assert.Empty(messages);
                Assert.Equal("2001-06-30|63.00|50.00", Convert.ToString(Scalaire("select concat(date(date), '|', format(solde_releve_bancaire, 2), '|', format(depot_circulation, 2)) from conciliation_bancaire where idcompte_bancaire = 10350")));
                Assert.Equal("105.00:1 -42.00:1 50.00:0", Convert.ToString(Scalaire("select group_concat(concat(format(d.montant, 2), ':', c.nest_plus_en_circulation) order by d.idecriture separator ' ') " +
                    "from conciliation_bancaire_detail c join ecriture_comptable_detail d on d.idecriture_comptable_detail = c.idecriture_comptable_detail " +
                    "where c.idconciliation = (select idconciliation_bancaire from conciliation_bancaire where idcompte_bancaire = 10350)")));
                // The report lists what is still outstanding (the deposit of May 20) under the statement's balance.
                Assert.Contains(string.Join("|", "CONCILIATION BANCAIRE", "Page 1 / 1", "Compagnie", "10350 Banque H20 (CAD)"), texte);
                Assert.Contains(string.Join("|", "Écritures en circulation", "2001-05-20", "10352", "Depot H20", "50.00"), texte);
                Assert.Contains("Solde du relevé bancaire : 63.00", texte);
                Assert.DoesNotContain("Vente H20", texte);
            }
            finally { Effacer(); }
        }

        // The company's own fiscal year (numero 1, with its period 0) moved 28 years back or forth (same leap years), so that none
        // of its periods is the current one, which cannot be closed.
        static void DeplacerExerciceDeLaCompagnie(int ans) =>
            Sql("update exercice set debut = debut + interval @a year, fin = fin + interval @a year where numero = 1;" +
                "update exercice_periode set debut = debut + interval @a year, fin = if(ordre = 0, fin, fin + interval @a year) where idexercice = (select idexercice from exercice where numero = 1)", ("@a", ans));

        [Fact]
        public void A5_fermer_l_exercice_de_la_compagnie_puis_celui_genere_ouvre_chaque_fois_le_suivant_en_periode_0()
        {
            Connecter();
            compteBnr = null;
            Effacer();
            if (Convert.ToInt32(Scalaire("select year(debut) from exercice where numero = 1")) < DateTime.Now.Year - 20) DeplacerExerciceDeLaCompagnie(28); // left by an interrupted run
            var dernier = Scalaire("select max(idexercice) from exercice");
            int an = DateTime.Now.Year - 28;
            DeplacerExerciceDeLaCompagnie(-28);
            // A sale (105, tax 5) and a purchase (40) in March of that year, in a branch of the test's own, on the seed's accounts.
            object Compte(string numero) => Scalaire("select idcomptes_gl from comptes_gl where numero = @n", ("@n", numero));
            Sql("insert into ecriture_comptable (idecriture_comptable, numero, idperiode, iddevise, date, description, module, type, annule, renverser, idsuccursale) " +
                "select 10360 + n, 10360 + n, p.idexercice_periode, 1, @date, 'Ecriture A5', 0, 0, 0, 0, 10350 from exercice_periode p join exercice e on e.idexercice = p.idexercice, (select 0 n union select 1) x where e.numero = 1 and p.ordre = 3;" +
                "insert into ecriture_comptable_detail (idecriture, idcompte, montant, debit_credit, ordre) values " +
                "(10360, @c1000, 105, 0, 1), (10360, @c4000, 100, 1, 2), (10360, @c2300, 5, 1, 3), (10361, @c5000, 40, 0, 1), (10361, @c1000, -40, 1, 2);",
                ("@date", new DateTime(an, 3, 10)), ("@c1000", Compte("1000")), ("@c4000", Compte("4000")), ("@c2300", Compte("2300")), ("@c5000", Compte("5000")));
            // The opening entry of the test's branch in the period 0 of the year numbered n: account:amount:debit(0)/credit(1).
            string Ouverture(int numero) => Convert.ToString(Scalaire("select group_concat(concat(c.numero, ':', format(d.montant, 2, 'en_US'), ':', d.debit_credit) order by d.ordre separator ' ') " +
                "from ecriture_comptable e join ecriture_comptable_detail d on d.idecriture = e.idecriture_comptable join comptes_gl c on c.idcomptes_gl = d.idcompte " +
                "where e.idsuccursale = 10350 and e.type = @t and e.idperiode = (select p.idexercice_periode from exercice_periode p join exercice x on x.idexercice = p.idexercice where x.numero = @n and p.ordre = 0)",
                ("@t", (int)EcritureComptable.TypeEcritureComptable.ecritureOuverture), ("@n", numero)));
            var messages = new List<string>();
            try
            {
                using (Repondeur(messages))
                using (var f = new frmFermerPeriode())
                {
                    f.Show();
                    Appeler(f, "RemplirTblPeriode", true); // (as its Shown does)
                    // "Générer" makes the next year: the company's periods, period 0 first, one year later.
                    Appeler(f, "btnGenererNouvelleExercice_Click", null, EventArgs.Empty);
                    Assert.StartsWith("Désirez-vous générer l'exercice financier", messages.Single());
                    Assert.Equal($"0:{an + 1}-01-01:0001-01-01 " + string.Join(" ", Enumerable.Range(1, 12).Select(m => $"{m}:{an + 1}-{m:00}-01:{new DateTime(an + 1, m, DateTime.DaysInMonth(an + 1, m)):yyyy-MM-dd}")),
                        Convert.ToString(Scalaire("select group_concat(concat(ordre, ':', date(p.debut), ':', date(p.fin)) order by ordre separator ' ') from exercice_periode p join exercice e on e.idexercice = p.idexercice where e.numero = 2")));

                    // The company's thirteen periods, one click each: the last one closes the year and opens the generated one in its
                    // period 0 with the balance-sheet accounts (bank 65, GST 5) and the year's income (100 - 40) on retained earnings.
                    messages.Clear();
                    for (int i = 0; i < 13; i++)
                        Appeler(f, "btnFermerPeriode_Click", null, EventArgs.Empty);
                    Assert.Equal(13, messages.Count);
                    Assert.Contains("et l'exercice financier", messages[12]);
                    Assert.Equal("13|1", Convert.ToString(Scalaire("select concat(sum(p.fermer), '|', e.fermer) from exercice e join exercice_periode p on p.idexercice = e.idexercice where e.numero = 1")));
                    Assert.Equal("1000:65.00:0 2300:5.00:1 3100:60.00:1", Ouverture(2));

                    // Then the generated year's thirteen: the close makes the year after it and carries the same balances into its period 0.
                    for (int i = 0; i < 13; i++)
                        Appeler(f, "btnFermerPeriode_Click", null, EventArgs.Empty);
                    Assert.Equal(1, Convert.ToInt32(Scalaire("select fermer from exercice where numero = 2")));
                    Assert.Equal($"{an + 2}-01-01|{an + 2}-12-31|13", Convert.ToString(Scalaire("select concat(date(e.debut), '|', date(e.fin), '|', count(*)) from exercice e join exercice_periode p on p.idexercice = e.idexercice where e.numero = 3 group by e.idexercice")));
                    Assert.Equal("1000:65.00:0 2300:5.00:1 3100:60.00:1", Ouverture(3));
                    f.Close();
                }
            }
            finally
            {
                Sql("create temporary table a5_ecr as select e.idecriture_comptable id from ecriture_comptable e join exercice_periode p on p.idexercice_periode = e.idperiode where p.idexercice > @d;" +
                    "delete from ecriture_comptable_detail where idecriture in (select id from a5_ecr); delete from ecriture_comptable where idecriture_comptable in (select id from a5_ecr); drop temporary table a5_ecr;" +
                    "delete from exercice_periode where idexercice > @d; delete from exercice where idexercice > @d;" +
                    "update exercice set fermer = 0 where numero = 1; update exercice_periode set fermer = 0 where idexercice = (select idexercice from exercice where numero = 1);", ("@d", dernier));
                DeplacerExerciceDeLaCompagnie(28);
                Effacer();
            }
        }

        [Fact]
        public void A6_declaration_de_la_TPS_archivee_puis_ecriture_de_renversement_des_taxes()
        {
            Connecter();
            ExerciceDeTest();
            PeriodeCourante();
            var declarations = Convert.ToString(Scalaire("select concat(generer_declaration_tps, generer_declaration_tvq) from parametre_comptabilite limit 1"));
            // The company's GST (tax 1 of a new company): the test's sale and purchase carry their tax on its collected and paid accounts.
            object percue = Scalaire("select idcompte_percue from taxe_s where numero = '1'"), payee = Scalaire("select idcompte_paye from taxe_s where numero = '1'");
            Sql("update ecriture_comptable_detail set idcompte = if(idcompte = 10353, @percue, @payee) where idecriture in (10350, 10351) and idcompte in (10353, 10354)", ("@percue", percue), ("@payee", payee));
            var messages = new List<string>();
            List<EcritureComptable.Detail> lignes = null;
            try
            {
                // The settings of "Ventes et autres revenus", as the return's label opens them (ClickEvent): the sales account ticked, saved.
                using (var p = new frmDeclarationTaxeParametre(RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes.Parametres.chiffreAffaires))
                {
                    p.Show();
                    Appeler(p, "RemplirTbl", true); // (as its Shown does)
                    var grille = Champ<DataGridView>(p, "dgvCompte");
                    int ligne = Champ<List<RENSATIX.Comptabilite.Comptabilite.DeclarationDesTaxes.CompteGL>>(p, "lstComptes").FindIndex(c => c.Numero == "10352");
                    Appeler(p, "dgvCompte_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, ligne) { Value = true });
                    Cliquer(p, "qitmEnregistrer");
                }
                using (var f = new frmRapportComptabilite(frmRapportComptabilite.AppelePar.declarationTaxes))
                using (Repondeur(messages, d =>
                {
                    // The bank account that pays the balance, picked in the search; the proposed entry, saved as it is.
                    if (d is frmRechercheCompteGL r)
                    {
                        // (the bank accounts only, listed once the search is shown)
                        var comptes = Champ<List<CompteGL>>(r, "lstComptes");
                        var grille = Champ<DataGridView>(r, "dgvComptes");
                        if (comptes == null || grille.RowCount < comptes.Count) return true;
                        grille.ClearSelection();
                        grille.Rows[comptes.FindIndex(c => c.Numero == "10350")].Selected = true;
                        Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                    }
                    else if (d is frmEcritureComptable e)
                    {
                        lignes = Champ<List<EcritureComptable.Detail>>(e, "lstDetails").ToList();
                        Cliquer(e, "qitmEnregistrer");
                        e.Close();
                    }
                    return d is frmPrint || d is frmRechercheCompteGL || d is frmEcritureComptable;
                }, f))
                {
                    // The GST return of the first half of 2001.
                    f.Show();
                    Champ<CheckBox>(f, "chkDeclarationTPS").Checked = true;
                    Champ<CheckBox>(f, "chkDeclarationTVQ").Checked = false;
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDuDeclarationTPS").Date = new DateTime(2001, 1, 2);
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpAuDeclarationTPS").Date = new DateTime(2001, 6, 30);
                    Cliquer(f, "qitmProduire");
                    // The return: sales of the half (100 + 50, the sales account being set as such), tax collected 5.00,
                    // input tax credits 2.00, and the net tax to remit 3.00 (sales are not tax: not in the total); archived when asked.
                    string texte = TexteDeLApercu();
                    Assert.Contains(string.Join("|", "TPS/GST 2001-01-02 - 2001-06-30", "Ventes et autres revenus", "150.00", "Taxe perçue", "5.00", "Redressements", "0.00", "CTI / RTI", "-2.00"), texte);
                    Assert.EndsWith("|3.00", texte);
                    Assert.Equal("Désirez-vous enregistrer une archive?", messages.Single());
                    Assert.Equal("150.00|5.00|2.00|1|0", Convert.ToString(Scalaire("select concat(format(chiffreaffairetps, 2), '|', format(taxeexigibletps, 2), '|', format(taxeremboursabletps, 2), '|', declarationtps, '|', declarationtvq) from parametre_declaration_taxe_historique where autps = '2001-06-30'")));

                    // The reversal entry: the tax collected and paid brought to zero, the balance (5 - 2) paid from the chosen bank account.
                    Appeler(f, "btnEcritureRenversementTaxe_Click", null, EventArgs.Empty);
                    f.Close();
                }
                Assert.NotNull(lignes);
                var id = Scalaire("select idecriture_comptable from ecriture_comptable where description like 'Déclaration des taxes%' and idecriture_comptable in (select idecriture from ecriture_comptable_detail where idcompte = 10350)");
                Assert.NotNull(id);
                Assert.Equal($"10350:-3.00:1 {percue}:-5.00:0 {payee}:-2.00:1", Lignes(id));
            }
            finally
            {
                Sql("update parametre_comptabilite set generer_declaration_tps = @tps, generer_declaration_tvq = @tvq", ("@tps", declarations[0] == '1'), ("@tvq", declarations[1] == '1'));
                Effacer();
            }
        }
    }
}
