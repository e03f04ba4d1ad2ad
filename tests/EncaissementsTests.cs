using System;
using System.Collections.Generic;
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
    // 004, the client receivables of the first commit: payments applied to invoices, manual entries and their
    // reversal, cash count and cash discrepancies, billing of holdbacks, transfer to the ledger and the
    // client balance, each through its screen's own items on rows the test inserts (ids 10200-10249); the payments and
    // the cash discrepancies opened from the menu's Clients tab, on the company's own receivable 1 and its accounts.
    public class EncaissementsTests : IDisposable
    {
        // The amounts are shown in the currency format of the user's culture and read back from it (Methodes.champDecimal):
        // the screens run as on a French Canadian workstation.
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public EncaissementsTests() => System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
        public void Dispose() { Auth.Usager = null; System.Threading.Thread.CurrentThread.CurrentCulture = culture; }

        const BindingFlags Tous = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static object Appeler(object o, string nom, params object[] args) =>
            o.GetType().GetMethods(Tous).First(m => m.Name == nom && m.GetParameters().Length == args.Length).Invoke(o, args);

        // A toolbar item clicked as the user does (the stand-in's strip item raises the item's event).
        static void Activer(Form f, string item)
        {
            var i = Champ<object>(f, item);
            var partie = (ToolStripItem)i.GetType().GetField("Part", Tous).GetValue(i);
            // An item with a menu of its own is a split button: its button part is the one clicked.
            if (partie is ToolStripSplitButton b) b.PerformButtonClick(); else partie.PerformClick();
        }

        // Answers each message box as the user goes on (Yes, else OK; No to saving on close) and keeps its text.
        static Timer Repondre(List<string> messages)
        {
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                {
                    string texte = Convert.ToString(boite.GetType().GetField("msgbox_text", Tous)?.GetValue(boite));
                    messages.Add(texte);
                    var reponse = texte.StartsWith("Certaines modifications") ? DialogResult.No : DialogResult.Yes;
                    var oui = boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == reponse);
                    if (oui != null) oui.PerformClick(); else boite.Close();
                }
                // Any other modal window (e.g. an error window) is noted and closed: a test never hangs on it.
                foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o.Modal && o.Visible && o.GetType().Name != "MessageBoxForm").ToList())
                {
                    messages.Add(autre.GetType().Name);
                    autre.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        // A value typed in a text box then left (its Validating handler).
        static void Saisir(Form f, string boite, string texte)
        {
            var t = Champ<TextBox>(f, boite);
            t.Text = texte;
            t.Modified = true;
            Appeler(f, boite + "_Validating", null, new System.ComponentModel.CancelEventArgs());
        }

        // A cell of a virtual grid edited by the user: the grid pushes the value to the form's list.
        static void Pousser(Form f, string grille, int ligne, string colonne, object valeur)
        {
            var g = Champ<DataGridView>(f, grille);
            Appeler(f, grille + "_CellValuePushed", g, new DataGridViewCellValueEventArgs(g.Columns[colonne].Index, ligne) { Value = valeur });
        }

        // The user opens the menu (« ne plus afficher » ticked on its news pop-up) and clicks the item of the Clients tab; the
        // screen it opens is handed to surEcran, then closed, its message boxes answered and kept in messages.
        static void DuMenu<T>(string item, List<string> messages, Action<T> surEcran) where T : Form
        {
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            FacturationTests.SurFil(() => new menu(), m =>
            {
                using (Repondre(messages))
                {
                    Activer(m, item);
                    Application.DoEvents();
                    var ecran = m.MdiChildren.OfType<T>().Single();
                    try { surEcran(ecran); } finally { ecran.Close(); }
                }
            });
        }

        const string Nettoyer =
            "delete from detailbalance where idbalance in (select id from balance where date(date) = '2093-05-10'); delete from balance where date(date) = '2093-05-10';" +
            "delete from ecart_caisse_gl where idecart_caisse in (select idecart_caisse from ecart_caisse_detail where idfacture = 10200);" +
            "delete from ecart_caisse where idecart_caisse in (select idecart_caisse from ecart_caisse_detail where idfacture = 10200); delete from ecart_caisse_detail where idfacture = 10200;" +
            "delete from transactions_retenue_contractuelle_archive where idfacture in (select idtransactions_facture from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 10200);" +
            "delete from transactions_retenue_contractuelle where idtransactions_retenue_contractuelle between 10200 and 10201;" +
            "delete from suivi_transaction_detail where idtransaction in (select idtransactions from transactions where idclient = 10200);" +
            "delete from suivi_transaction where idtransaction in (select idtransactions from transactions where idclient = 10200);" +
            "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10200);" +
            "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 10200); delete from transactions where idclient = 10200;" +
            "delete from transactions_paiement_gl where idpaiement in (select idpaiement from transactions_paiement where idclient = 10200);" +
            "delete from transactions_paiement_detail where idpaiement in (select idpaiement from transactions_paiement where idclient = 10200);" +
            "delete from transactions_paiement where idclient = 10200;" +
            "delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = 10200 or idfacture_a = 10200);" +
            "delete from inscription_client where idclient = 10200 or idfacture_a = 10200;" +
            "delete from client_s where idclient = 10200; delete from recevable_mode_paiement where idrecevable = 10200; delete from recevable where idrecevable = 10200;" +
            "delete from exercice_periode where idexercice_periode between 10200 and 10201; delete from exercice where idexercice between 10200 and 10201;" +
            "delete from comptes_gl where idcomptes_gl between 10200 and 10204;";

        // The books of the tests: a receivable (control account 12200), a client on it, the fiscal
        // year 2093 (open) and one around today (the reversals and discrepancies are dated today).
        static void Livres()
        {
            Sql(Nettoyer +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise) values (10200, '10200', 'Encaisse essai', 0, 1, 1), " +
                "(10201, '12200', 'Clients essai', 0, 1, 1), (10202, '42200', 'Ventes essai', 3, 1, 1), (10204, '22200', 'Retenues essai', 1, 1, 1);" +
                "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, idcompte_depot, idcompte_retenue_contractuelle, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                "values (10200, 10200, 'Recevable essai', 10201, 10201, 10204, 1, 1, 1, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, idtaxe_groupe, type_client, langue, actif) " +
                "values (10200, 'H17-C-10200', 'Encaissements Essai', '200 rue du Compte', 'Laval', 'H7A 2A0', 1, 1, 10200, 1, 1, 0, 1);" +
                "insert into exercice (idexercice, numero, description, debut, fin, numajust, numouv, fermer) values (10200, 10200, 'Exercice 2093', '2093-01-01', '2093-12-31 23:59:59', 0, 0, 0), " +
                "(10201, 10201, 'Exercice du jour', @hier, @demain, 0, 0, 0);" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values (10200, 10200, 1, '2093-01-01', '2093-12-31 23:59:59', 'Annee 2093', 0), " +
                "(10201, 10201, 1, @hier, @demain, 'Periode du jour', 0);",
                ("@hier", DateTime.Today.AddDays(-1)), ("@demain", DateTime.Today.AddDays(1).AddSeconds(-1)));
        }

        // A manual invoice of the client on the receivable: control line (debit) and sales line (credit).
        static void Facture(int id, string date, decimal montant, int succursale = 1) =>
            Sql("insert into inscription_client (idinscription_client, numero, idclient, idfacture, idfacture_a, idrecevable, idperiode, idterme_paiement, date, type, impact_au_gl, inscrit_au_gl, idsuccursale) " +
                "values (@id, @id, 10200, null, 10200, 10200, 10200, 1, @d, 2, 0, 0, @s);" +
                "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values (@id, 10201, 1, @m, 0), (@id, 10202, 2, @m, 1);",
                ("@id", id), ("@d", date), ("@m", montant), ("@s", succursale));

        static string Lignes(string sql, params (string, object)[] valeurs) => Convert.ToString(Scalaire(sql, valeurs));

        [Fact]
        public void C6_le_paiement_reparti_sur_les_factures_du_client_s_enregistre_avec_ses_details_et_son_GL()
        {
            Connecter();
            Livres();
            // The payments are taken in a branch of their own (10200), whose transfer to the ledger then carries them alone.
            const string nettoyerGl =
                "delete from ecriture_comptable_archive_detail where idclient = 10200; delete from ecriture_comptable_archive where idsuccursale = 10200;" +
                "delete from ecriture_comptable_detail where idecriture in (select idecriture_comptable from ecriture_comptable where idsuccursale = 10200);" +
                "delete from ecriture_comptable where idsuccursale = 10200; delete from succursale where numero = 10200;";
            Sql(nettoyerGl + "insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal, est_entrepot) values (10200, 'Succursale H17', '1 rue H17', 1, 'Laval', 1, 1, 'H7A 2A0', 0);");
            Connecter(); // the session's branches, with the new one
            try
            {
                Facture(10200, "2093-02-01", 100m);
                Facture(10201, "2093-02-15", 250.50m);
                // The client and its invoices on the company's own receivable (1, control account 1200), paid in its cash mode.
                object especes = Scalaire("select idmode_paiement from mode_paiement_s where type = 0 limit 1"),
                    clients = Scalaire("select idcompte_a_recevoir from recevable where idrecevable = 1");
                Sql("update client_s set idrecevable = 1 where idclient = 10200; update inscription_client set idrecevable = 1 where idinscription_client in (10200, 10201);" +
                    "update inscription_client_detail set idcompte = @c where idcompte = 10201 and idinscription_client in (10200, 10201)", ("@c", clients));
                var messages = new List<string>();
                string[] apres = null;
                string balanceApres = null;
                DuMenu<frmPaiementClient>("qitmPaiementsClients", messages, f =>
                {
                    Champ<ComboBox>(f, "cmbSuccursale").SelectedValue = 10200;
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2093, 3, 10);
                    Saisir(f, "txtClient", "H17-C-10200");
                    Champ<ComboBox>(f, "cmbModePaiement").SelectedValue = Convert.ToInt32(especes);
                    Saisir(f, "txtMontant", "150");
                    var factures = Champ<List<Client.InscriptionClient>>(f, "lstInscriptionsClient");
                    Assert.Equal(new[] { "10201", "10200" }, factures.Select(i => i.StrNumero));
                    Assert.Equal(350.50m.ToString("C"), Champ<Label>(f, "lblBalanceDu").Text);

                    // Only the older invoice checked: its balance (100) is taken, 50 stays unallocated and the save is refused.
                    Pousser(f, "dgvFacture", 1, "ColSelectionner", true);
                    Assert.Equal(100m, factures[1].PaiementEnCours);
                    Activer(f, "qitmEnregistrer");
                    Assert.Equal(new[] { "Le montant du paiement n'est pas réparti en entier" }, messages);
                    Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from transactions_paiement where idclient = 10200")));

                    // The newer one checked: it gets what is left of the amount (50 of its 250.50) and a discount of 5.00 is typed
                    // on it, then the payment is saved.
                    Pousser(f, "dgvFacture", 0, "ColSelectionner", true);
                    Assert.Equal(50m, factures[0].PaiementEnCours);
                    Pousser(f, "dgvFacture", 0, "ColEscompte", "5");
                    Activer(f, "qitmEnregistrer");

                    // The client entered again: only the newer invoice is still open, for its balance.
                    Saisir(f, "txtClient", "H17-C-10200");
                    apres = Champ<List<Client.InscriptionClient>>(f, "lstInscriptionsClient").Select(i => i.StrNumero + "|" + i.Solde.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    balanceApres = Champ<Label>(f, "lblBalanceDu").Text;

                    // A credit of 30.00 to the client (10202), refunded in cash: the amount typed negative, the credit checked.
                    Sql("insert into inscription_client (idinscription_client, numero, idclient, idfacture, idfacture_a, idrecevable, idperiode, idterme_paiement, date, type, impact_au_gl, inscrit_au_gl, idsuccursale) " +
                        "values (10202, 10202, 10200, null, 10200, 1, 10200, 1, '2093-03-15', 3, 0, 0, 1);" +
                        "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values (10202, @c, 1, -30, 1), (10202, 10202, 2, -30, 0);", ("@c", clients));
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2093, 3, 20);
                    Saisir(f, "txtClient", "H17-C-10200");
                    Champ<ComboBox>(f, "cmbModePaiement").SelectedValue = Convert.ToInt32(especes);
                    Saisir(f, "txtMontant", "-30");
                    var credits = Champ<List<Client.InscriptionClient>>(f, "lstInscriptionsClient");
                    Pousser(f, "dgvFacture", credits.FindIndex(i => i.StrNumero == "10202"), "ColSelectionner", true);
                    Activer(f, "qitmEnregistrer");
                });
                // The transfer to the ledger of the branch's payments, by date, detailed.
                var transfert = new List<string>();
                using (Repondre(transfert))
                using (var t = new frmTransfertClient())
                {
                    t.Show();
                    Application.DoEvents();
                    Champ<ComboBox>(t, "cmbSuccursale").SelectedValue = 10200;
                    Champ<RadioButton>(t, "rdnEcritureDetaille").Checked = true;
                    Champ<RadioButton>(t, "rdnTransfererSelonDate").Checked = true;
                    Champ<ControlesRensatix.ChoixDate>(t, "dtpInscription").Date = new DateTime(2093, 3, 31);
                    Champ<TabControl>(t, "customTabCtrl1").SelectedTab = Champ<TabPage>(t, "tabGrandLivre");
                    Application.DoEvents();
                    Activer(t, "qitmTransferer");
                    t.Close();
                }
                Assert.Equal("Le montant du paiement n'est pas réparti en entier", messages[0]);
                Assert.DoesNotContain(messages.Skip(1), m => !m.StartsWith("Certaines modifications"));
                Assert.Equal(new[] { "Désirez-vous transférer au grand livre? Cette action est irréversible." }, transfert);
                // The payment of the invoices with its discount, then the refund of the credit (a negative payment).
                Assert.Equal($"{especes}|1|150.0000|5.0000|{(int)RENSATIX.Entites.Transaction.Paiement.Type.paiement}|10200|10200|2093-03-10,{especes}|1|-30.0000|0.0000|{(int)RENSATIX.Entites.Transaction.Paiement.Type.remboursement}|10200|10200|2093-03-20",
                    Lignes("select group_concat(concat(idmode_paiement, '|', idrecevable, '|', montant, '|', ifnull(escompte, 0), '|', type, '|', idperiode, '|', idsuccursale, '|', date(date)) order by idpaiement) from transactions_paiement where idclient = 10200"));
                Assert.Equal("10200|100.0000|0.0000,10201|50.0000|5.0000,10202|-30.0000|0.0000", Lignes("select group_concat(concat(d.idinscription_client, '|', d.montant, '|', ifnull(d.escompte, 0)) order by d.idinscription_client) from transactions_paiement_detail d join transactions_paiement p on p.idpaiement = d.idpaiement where p.idclient = 10200"));
                // Per invoice paid, two ledger lines of its amount (debit_credit 0 debit, 1 credit; the amount signed for the
                // account's side): the cash mode's account 1000 debited and the control account 1200 credited; the discount
                // credited to 1200 too and debited to the receivable's payment-discount account 4100 (a revenue, so signed
                // negative); the refund the other way round. Each payment's debits equal its credits.
                Assert.Equal("1000|0|0|100.0000,1000|0|0|50.0000,1200|1|1|-100.0000,1200|1|1|-50.0000,1200|1|1|-5.0000,4100|0|0|-5.0000,1000|0|1|-30.0000,1200|1|0|30.0000",
                    Lignes("select group_concat(concat(c.numero, '|', g.compte_controle, '|', g.debit_credit, '|', g.montant) order by p.idpaiement, c.numero, abs(g.montant) desc) from transactions_paiement_gl g join transactions_paiement p on p.idpaiement = g.idpaiement join comptes_gl c on c.idcomptes_gl = g.idcompte where p.idclient = 10200"));
                Assert.Equal("155.0000|155.0000,30.0000|30.0000",
                    Lignes("select group_concat(l order by idpaiement) from (select p.idpaiement, concat(sum(if(g.debit_credit = 0, abs(g.montant), 0)), '|', sum(if(g.debit_credit = 1, abs(g.montant), 0))) l from transactions_paiement_gl g join transactions_paiement p on p.idpaiement = g.idpaiement where p.idclient = 10200 group by p.idpaiement) x"));
                // The transfer writes one ledger entry per payment, on the same sides.
                Assert.Equal("2093-03-10|1000:0:150.0000 1200:1:155.0000 4100:0:5.0000,2093-03-20|1000:1:30.0000 1200:0:30.0000",
                    Lignes("select group_concat(l order by l separator ',') from (select concat(date(e.date), '|', group_concat(concat(c.numero, ':', d.debit_credit, ':', abs(d.montant)) order by c.numero separator ' ')) l " +
                           "from ecriture_comptable e join ecriture_comptable_detail d on d.idecriture = e.idecriture_comptable join comptes_gl c on c.idcomptes_gl = d.idcompte where e.idsuccursale = 10200 group by e.idecriture_comptable) x"));
                Assert.Equal(new[] { "10201|195.50" }, apres);
                Assert.Equal(195.50m.ToString("C"), balanceApres);
            }
            finally
            {
                Sql(nettoyerGl + Nettoyer);
                Connecter(); // the session's branches, without it
            }
        }

        [Fact]
        public void C5_l_inscription_manuelle_du_client_s_enregistre_equilibree_puis_se_renverse_une_seule_fois()
        {
            Connecter();
            Livres();
            try
            {
                var messages = new List<string>();
                using (Repondre(messages))
                using (var f = new frmInscriptionClient(0))
                {
                    f.Show();
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2093, 4, 1);
                    // The client brings its receivable (control account 12200 on the first line) and is billed itself.
                    Saisir(f, "txtClient", "H17-C-10200");
                    Assert.Equal("H17-C-10200", Champ<TextBox>(f, "txtFactureA").Text);
                    Champ<RichTextBox>(f, "txtDescription").Text = "Facture manuelle H17";
                    // One sales line credited 80.00: the control line takes the debit that balances it.
                    Saisir(f, "txtCompte", "42200");
                    Saisir(f, "txtCredit", "80");
                    Champ<Button>(f, "btnAjouterLigne").PerformClick();
                    Activer(f, "qitmEnregistrer");

                    string numero = Lignes("select numero from inscription_client where idclient = 10200 and description = 'Facture manuelle H17'");
                    Assert.NotEmpty(numero);
                    // Loaded again by its number, then reversed (confirmed), then a second reversal is refused.
                    Saisir(f, "txtNumero", numero);
                    Activer(f, "qitmRenverser");
                    Saisir(f, "txtNumero", numero);
                    Activer(f, "qitmRenverser");
                    f.Close();
                }
                Assert.Equal(new[] { "Désirez-vous renverser cette inscription?", "Cette inscription a déjà été renversé" }, messages.Where(m => !m.StartsWith("Certaines modifications")));
                // The entry: an invoice of the client for 80.00 on the receivable, in the period of its date, not yet in the ledger.
                Assert.Equal((int)Client.InscriptionClient.Type.facture + "|10200|10200|10200|1|0|1",
                    Lignes("select concat(type, '|', idfacture_a, '|', idrecevable, '|', idperiode, '|', idsuccursale, '|', inscrit_au_gl, '|', renverser) from inscription_client where description = 'Facture manuelle H17' and idclient = 10200"));
                Assert.Equal("10201|1|0|80.0000,10202|2|1|80.0000",
                    Lignes("select group_concat(concat(d.idcompte, '|', d.ordre, '|', d.debit_credit, '|', abs(d.montant)) order by d.ordre) from inscription_client_detail d join inscription_client i on i.idinscription_client = d.idinscription_client where i.description = 'Facture manuelle H17' and i.idclient = 10200"));
                // Its reversal: a credit dated today in today's period, each line on the other side for the same amount.
                Assert.Equal((int)Client.InscriptionClient.Type.credit + "|1|" + DateTime.Today.ToString("yyyy-MM-dd") + "|10202|2|0|80.0000,10201|1|1|80.0000",
                    Lignes("select concat(i.type, '|', (select count(*) from exercice_periode p where p.idexercice_periode = i.idperiode and i.date between p.debut and p.fin), '|', date(i.date), '|', group_concat(concat(d.idcompte, '|', d.ordre, '|', d.debit_credit, '|', abs(d.montant)) order by d.idcompte desc)) " +
                           "from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client where i.idclient = 10200 and i.description like 'Renversement de l''inscription # %' group by i.idinscription_client"));
            }
            finally { Sql(Nettoyer); }
        }

        [Fact]
        public void C8_la_balance_de_caisse_compte_les_especes_et_les_autres_paiements_et_s_enregistre_pour_la_date()
        {
            Connecter();
            Livres();
            try
            {
                var messages = new List<string>();
                string total, relu;
                using (Repondre(messages))
                using (var f = new frmBalance2())
                {
                    f.Show();
                    Champ<ControlesRensatix.ChoixDate>(f, "dateDate").Date = new DateTime(2093, 5, 10);
                    // 3 x 20 $ and 4 x 25 cents, a cheque of 40 $ from the client, a float of 150 $ less 25 $ of petty cash purchases.
                    Saisir(f, "txt20Dollard", "3");
                    Saisir(f, "txt25Sous", "4");
                    Saisir(f, "txtFondCaisse", "150");
                    Saisir(f, "txtAchatPetiteCaisse", "25");
                    var autres = Champ<DataGridView>(f, "dgvAutres");
                    int ligne = autres.Rows.Add();
                    autres.Rows[ligne].Cells["colType"].Value = 2;
                    foreach (var (colonne, valeur) in new[] { ("colMontant", "40"), ("colNoClient", "H17-C-10200"), ("colCommentaire", "Cheque H17") })
                    {
                        int c = autres.Columns[colonne].Index;
                        Appeler(f, "dgvAutres_CellBeginEdit", autres, new DataGridViewCellCancelEventArgs(c, ligne));
                        autres.Rows[ligne].Cells[c].Value = valeur;
                        Appeler(f, "dgvAutres_CellEndEdit", autres, new DataGridViewCellEventArgs(c, ligne));
                    }
                    // Collected 61 $ cash + 40 $, less the 125 $ the drawer started with.
                    total = Champ<TextBox>(f, "txtTotal").Text;
                    Activer(f, "qitmEnregistrer");
                    // The date chosen again: the saved count is read back.
                    Champ<ControlesRensatix.ChoixDate>(f, "dateDate").Date = new DateTime(2093, 5, 10);
                    relu = string.Join("|", Champ<TextBox>(f, "txt20Dollard").Text, Champ<TextBox>(f, "txtMontantTotal").Text, Champ<TextBox>(f, "txtTotal").Text, autres.Rows[0].Cells["colNoClient"].Value);
                    f.Close();
                }
                Assert.Empty(messages);
                Assert.Equal((-24m).ToString("C2"), total);
                Assert.Equal("1|" + Auth.Usager.Id + "|3|4|150|25|0|0",
                    Lignes("select concat(numerosuccursale, '|', idusager, '|', 20dollard, '|', 25sous, '|', round(montantdepart), '|', round(achatpetitecaisse), '|', 100dollard, '|', 5sous) from balance where date(date) = '2093-05-10'"));
                Assert.Equal("2|40.00|Cheque H17|10200",
                    Lignes("select concat(d.idtypepaiement, '|', round(d.montant, 2), '|', d.commentaire, '|', d.idclient) from detailbalance d join balance b on b.id = d.idbalance where date(b.date) = '2093-05-10'"));
                Assert.Equal(string.Join("|", "3", 101m.ToString("C2"), (-24m).ToString("C2"), "H17-C-10200"), relu);
            }
            finally { Sql(Nettoyer); }
        }

        [Fact]
        public void C8_l_ecart_de_caisse_choisi_solde_la_facture_et_passe_l_ecart_au_compte_d_arrondissement()
        {
            Connecter();
            Livres();
            try
            {
                // An invoice of 100.00 paid 99.97, the client and the invoice on the company's own receivable (1, control account
                // 1200): 0.03 left on it.
                Sql("insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values (10200, 'H17-10200', 1, 1, 10200, 2, '2093-05-01', 1);" +
                    "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, taxe1, taxe2, type) values (10200, 10200, 'H17-F10200', '2093-05-01', 100, 0, 0, 0);");
                Facture(10210, "2093-05-01", 100m);
                Sql("update client_s set idrecevable = 1 where idclient = 10200; update inscription_client set idfacture = 10200, idrecevable = 1 where idinscription_client = 10210;" +
                    "update inscription_client_detail set idcompte = (select idcompte_a_recevoir from recevable where idrecevable = 1) where idinscription_client = 10210 and ordre = 1;" +
                    "insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, idmode_paiement, idsuccursale, annule, date, montant, type, idperiode, impact_au_gl, inscrit_au_gl) values (10200, 10200, 10200, 1, 1, 1, null, '2093-05-02', 99.97, 1, 10200, 0, 0);" +
                    "insert into transactions_paiement_detail (idpaiement, idfacture, idinscription_client, montant) values (10200, 10200, 10210, 99.97);");
                var messages = new List<string>();
                bool resteListee = true;
                DuMenu<RENSATIX.Comptabilite.frmEcartCaisse>("qitmEcartDeCaisse", messages, f =>
                {
                    var factures = Champ<List<Client.EcartCaisse.Detail>>(f, "lstFactures");
                    int ligne = factures.FindIndex(d => d.IdFacture == 10200);
                    Assert.Equal(0.03m, factures[ligne].Ecart);
                    Pousser(f, "dgvFactures", ligne, "ColSelectionner", true);
                    Activer(f, "qitmEnregistrer");
                    resteListee = Champ<List<Client.EcartCaisse.Detail>>(f, "lstFactures").Exists(d => d.IdFacture == 10200);
                });
                Assert.Equal(new[] { "Désirez-vous générer un écart de caisse?" }, messages);
                Assert.False(resteListee);
                // One discrepancy for the receivable 1, in today's period, holding the invoice's 0.03.
                const string ecart = "(select idecart_caisse from ecart_caisse_detail where idfacture = 10200)";
                Assert.Equal("1|1|1|10200|0.0300", Lignes("select concat(e.idrecevable, '|', (select count(*) from exercice_periode p where p.idexercice_periode = e.idperiode and e.date between p.debut and p.fin), '|', e.idsuccursale, '|', d.idfacture, '|', d.montant) from ecart_caisse e join ecart_caisse_detail d on d.idecart_caisse = e.idecart_caisse where e.idecart_caisse in " + ecart));
                // Its ledger lines: the control account 1200 credited 0.03, the receivable's cash-discrepancy account 4300 debited
                // (a revenue, so signed negative); its debits equal its credits.
                Assert.Equal("1200|1|1|-0.0300,4300|2|0|-0.0300",
                    Lignes("select group_concat(concat(c.numero, '|', g.ordre, '|', round(g.debit_credit), '|', g.montant) order by g.ordre) from ecart_caisse_gl g join comptes_gl c on c.idcomptes_gl = g.idcompte where g.idecart_caisse in " + ecart));
                Assert.Equal("0.0300|0.0300", Lignes("select concat(sum(if(debit_credit = 0, abs(montant), 0)), '|', sum(if(debit_credit = 1, abs(montant), 0))) from ecart_caisse_gl where idecart_caisse in " + ecart));
            }
            finally { Sql(Nettoyer); }
        }

        [Fact]
        public void C8_l_ecart_de_caisse_d_une_facture_sans_paiement_compte_dans_son_total_paye()
        {
            Connecter();
            Livres();
            try
            {
                // An invoice of 0.03 never paid, its 0.03 written off in a cash discrepancy.
                Sql("insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values (10200, 'H17-10200', 1, 1, 10200, 2, '2093-05-01', 1);" +
                    "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, taxe1, taxe2, type) values (10200, 10200, 'H17-F10200', '2093-05-01', 0.03, 0, 0, 0);" +
                    "insert into ecart_caisse (idecart_caisse, numero, idrecevable, idperiode, date, idsuccursale) values (10200, 10200, 1, 10200, '2093-05-10', 1);" +
                    "insert into ecart_caisse_detail (idecart_caisse, idfacture, montant) values (10200, 10200, 0.03);");
                // The total paid that the sale screen shows for the invoice (frmTransaction2.CalculerTotal).
                Assert.Equal(0.03m, new RENSATIX.Entites.GetDatabase().GetPaiementClient.GetTotalPayeParFacture(10200));
                // The same total read on a caller's command (GetDatabase2).
                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    Assert.Equal(0.03m, new RENSATIX.Entites.GetDatabase2().GetPaiementClient.GetTotalPayeParFacture(c.MySqlCommande, 10200));
                }
            }
            finally { Sql(Nettoyer); }
        }

        [Fact]
        public void C7_la_retenue_choisie_est_facturee_au_client_et_sort_de_la_liste_des_retenues()
        {
            Connecter();
            Livres();
            try
            {
                // An invoice of 2093 holding back 10 % (150.00), not billed yet, on the receivable 10200; the client's default
                // receivable has since become the seed's.
                Sql("update client_s set idrecevable = 1 where idclient = 10200;" +
                    "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable, idtaxe_groupe) values (10201, 'H17-10201', 1, @u, 10200, 2, '2093-06-01', 10200, 1);" +
                    "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, taxe1, taxe2, type, retenue_contractuelle) values (10201, 10201, 'H17-F10201', '2093-06-01', 1500, 0, 0, 0, 0.10);" +
                    "insert into transactions_retenue_contractuelle (idtransactions_retenue_contractuelle, idfacture_original, idlignetransaction, retenue_pourcentage, retenue_montant, retenue_facturer, idfacture_retenue_facturer) values (10200, 10201, 0, 0.10, 150.00, 0, 0);",
                    ("@u", Auth.Usager.Id));
                var messages = new List<string>();
                string[] avant, apres;
                var ouvertes = new List<string>();
                using (Repondre(messages))
                using (var f = new frmFacturerRetenueContractuelle())
                {
                    f.Show();
                    Application.DoEvents();
                    Saisir(f, "txtClient", "H17-C-10200");
                    var retenues = Champ<List<RENSATIX.Entites.Transaction.RetenueContractuelle.VirtualMode>>(f, "retenues");
                    avant = retenues.Select(r => r.Facture + "|" + r.RetenueMontant.ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                    Pousser(f, "dgvRetenues", 0, "ColSelectionner", true);
                    Activer(f, "qitmFacturer");
                    apres = Champ<List<RENSATIX.Entites.Transaction.RetenueContractuelle.VirtualMode>>(f, "retenues").Select(r => r.Facture).ToArray();
                    // The new invoice's transaction is opened for the user.
                    foreach (var t in Application.OpenForms.OfType<frmTransaction2>().ToList()) { ouvertes.Add(Champ<Control>(t, "txtClient").Text); t.Close(); }
                    f.Close();
                }
                Assert.Equal(new[] { "H17-F10201|150.00" }, avant);
                Assert.Empty(apres);
                Assert.Equal(new[] { "Le système produira une facture par client, par division et par projet (si cela s'applique) pour toutes les retenues sélectionnées. Désirez-vous continuer ?", "Facturation terminée" }, messages.Take(2));
                Assert.Equal(new[] { "H17-C-10200" }, ouvertes);
                // One invoice of 150.00 (plus the taxes of the client's group), on a direct invoice of the client in the held-back
                // invoice's receivable, with one line for the holdback.
                int idFacture = Convert.ToInt32(Scalaire("select f.idtransactions_facture from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 10200 and f.idtransactions_facture <> 10201"));
                Assert.Equal((int)RENSATIX.Entites.Transaction.TypeDeTransaction.factureDirecte + "|10200|1|150.00",
                    Lignes("select concat(t.type_transaction, '|', t.idrecevable, '|', t.idtaxe_groupe, '|', round(f.sous_total, 2)) from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where f.idtransactions_facture = @f", ("@f", idFacture)));
                string ligne = Lignes("select concat(round(qte_vendue), '|', round(prix, 2), '|', retenue_contractuelle, '|', description) from transactions_detail where idfacture = @f", ("@f", idFacture));
                Assert.StartsWith("1|150.00|1|RETENUE CONTRACTUELLE SUR FACTURE #H17-F10201 (", ligne);
                // The holdback points at it, and the invoice is owed by the client: its total, 150.00 + TPS 7.50 + TVQ 14.96 (the seed's
                // group 1), debited to that receivable's control account.
                Assert.Equal("1|" + idFacture, Lignes("select concat(retenue_facturer, '|', idfacture_retenue_facturer) from transactions_retenue_contractuelle where idtransactions_retenue_contractuelle = 10200"));
                Assert.Equal("10200|0|172.46",
                    Lignes("select concat(i.idfacture_a, '|', d.debit_credit, '|', round(d.montant, 2)) from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client and d.idcompte = 10201 where i.idfacture = @f", ("@f", idFacture)));
            }
            finally
            {
                Sql("delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idfacture in (select f.idtransactions_facture from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 10200));" +
                    "delete from inscription_client where idfacture in (select f.idtransactions_facture from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 10200);" + Nettoyer);
            }
        }

        [Fact]
        public void C7_l_inscription_de_la_facture_suit_la_transaction_de_l_appelant_et_sa_refonte_echouee_garde_ses_lignes()
        {
            Connecter();
            Livres();
            int annulee = 0;
            try
            {
                // An invoice of 2093 of 100.00 with one holdback line, on the receivable 10200, without taxes.
                Sql("insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable, idtaxe_groupe) values (10201, 'H17-10201', 1, @u, 10200, 2, '2093-06-01', 10200, 0);" +
                    "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total, taxe1, taxe2, type) values (10201, 10201, 'H17-F10201', '2093-06-01', 100, 0, 0, 0);" +
                    "insert into transactions_detail (idtransaction, idfacture, qte_vendue, prix, retenue_contractuelle) values (10201, 10201, 1, 100, 1);", ("@u", Auth.Usager.Id));
                var db = new RENSATIX.Entites.GetDatabase2();
                int Generer(bool valider)
                {
                    using (var c = new Connexion(true))
                    {
                        var cmd = c.MySqlCommande;
                        cmd.Connection.Open();
                        cmd.Transaction = cmd.Connection.BeginTransaction();
                        int idInscription = MethodesComptabilite.GenererInscriptionClient2(cmd, new RENSATIX.Entites.Parametre.Comptabilite(cmd), db.GetRecevable.GetRecevableParId(cmd, 10200),
                            db.GetClient.GetClientParId(cmd, 10200), db.GetFacturation.GetTransactionParId(cmd, 10201), db.GetFacturation.GetFactureParId(cmd, 10201)).IdInscriptionClient;
                        if (valider) cmd.Transaction.Commit(); else cmd.Transaction.Rollback();
                        return idInscription;
                    }
                }
                string Lignes(int idInscription) => Convert.ToString(Scalaire("select count(*) from inscription_client_detail where idinscription_client = @id", ("@id", idInscription)));
                // The caller rolls its transaction back: the entry leaves no line behind. Committed, it has its two lines.
                annulee = Generer(false);
                Assert.Equal("0", Lignes(annulee));
                int id = Generer(true);
                Assert.Equal("2", Lignes(id));
                // The receivable's holdback account no longer exists: rebuilding the entry fails, and the entry keeps its lines.
                Sql("update recevable set idcompte_retenue_contractuelle = 10203 where idrecevable = 10200");
                var t = new RENSATIX.Entites.GetDatabase().GetFacturation.GetTransactionParId(10201);
                var f = new RENSATIX.Entites.GetDatabase().GetFacturation.GetFactureParId(10201);
                Assert.ThrowsAny<Exception>(() => MethodesComptabilite.ModifierInscriptionClient(t, f, null));
                Assert.Equal("2", Lignes(id));
                Assert.ThrowsAny<Exception>(() => MethodesComptabilite.ModifierInscriptionClientMobile(t, f, null, new List<RENSATIX.Entites.Categories>(), null, null));
                Assert.Equal("2", Lignes(id));
            }
            finally { Sql("delete from inscription_client_detail where idinscription_client = @id;" + Nettoyer, ("@id", annulee)); }
        }

        [Fact]
        public void C10_le_transfert_au_grand_livre_passe_les_inscriptions_et_paiements_de_la_succursale_et_les_marque_transferes()
        {
            Connecter();
            Livres();
            const string nettoyerGl =
                "delete from ecriture_comptable_archive_detail where idrecevable = 10200; delete from ecriture_comptable_archive where idrecevable = 10200;" +
                "delete from ecriture_comptable_detail where idecriture in (select idecriture_comptable from ecriture_comptable where idsuccursale = 10200);" +
                "delete from ecriture_comptable where idsuccursale = 10200; delete from succursale where numero = 10200;";
            try
            {
                // A second branch, and there an invoice of 2093 (100.00) and a payment of 60.00 on it (cash debited, the receivable credited), both waiting for the transfer.
                Sql(nettoyerGl + "insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal, est_entrepot) values (10200, 'Succursale H17', '1 rue H17', 1, 'Laval', 1, 1, 'H7A 2A0', 0);");
                Facture(10220, "2093-07-01", 100m, 10200);
                Sql("insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, idmode_paiement, idsuccursale, annule, date, montant, type, idperiode, impact_au_gl, inscrit_au_gl, idusager) values (10201, 10201, 10200, 10200, 1, 10200, null, '2093-07-05', 60, 1, 10200, 0, 0, 1);" +
                    "insert into transactions_paiement_detail (idtransactions_paiement_detail, idpaiement, idinscription_client, montant) values (10201, 10201, 10220, 60);" +
                    "insert into transactions_paiement_gl (idpaiement, idpaiement_detail, idcompte, ordre, montant, debit_credit, compte_controle) values (10201, 10201, 10201, 1, -60, 1, 1), (10201, 10201, 10200, 2, 60, 0, 0);");
                Connecter(); // the session's branches, with the new one
                var messages = new List<string>();
                using (Repondre(messages))
                using (var f = new frmTransfertClient())
                {
                    f.Show();
                    Application.DoEvents();
                    var succursale = Champ<ComboBox>(f, "cmbSuccursale");
                    succursale.SelectedValue = 10200;
                    Assert.Equal("10200", Convert.ToString(succursale.SelectedValue));
                    Champ<RadioButton>(f, "rdnEcritureDetaille").Checked = true;
                    Champ<RadioButton>(f, "rdnTransfererSelonDate").Checked = true;
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpInscription").Date = new DateTime(2093, 7, 31);
                    // The transfer starts from the general ledger tab (the only one where it is enabled).
                    Champ<TabControl>(f, "customTabCtrl1").SelectedTab = Champ<TabPage>(f, "tabGrandLivre");
                    Application.DoEvents();
                    Activer(f, "qitmTransferer");
                    f.Close();
                }
                Assert.Equal(new[] { "Désirez-vous transférer au grand livre? Cette action est irréversible." }, messages);
                // One ledger entry per invoice and per payment, dated as they are, in their period, each balanced.
                Assert.Equal("2093-07-01|10200|10201:0:100.0000 10202:1:100.0000,2093-07-05|10200|10200:0:60.0000 10201:1:60.0000",
                    Lignes("select group_concat(l order by l separator ',') from (select concat(date(e.date), '|', e.idperiode, '|', group_concat(concat(d.idcompte, ':', d.debit_credit, ':', abs(d.montant)) order by d.idcompte separator ' ')) l " +
                           "from ecriture_comptable e join ecriture_comptable_detail d on d.idecriture = e.idecriture_comptable where e.idsuccursale = 10200 and e.module = @m and e.type = @t group by e.idecriture_comptable) x",
                           ("@m", (int)EcritureComptable.Module.client), ("@t", (int)EcritureComptable.TypeEcritureComptable.transfertClient)));
                // Both are now marked as in the ledger, so they are not transferred again.
                Assert.Equal("1|1", Lignes("select concat((select inscrit_au_gl from inscription_client where idinscription_client = 10220), '|', (select inscrit_au_gl from transactions_paiement where idpaiement = 10201))"));
                Assert.Equal(4L, Convert.ToInt64(Scalaire("select count(*) from ecriture_comptable_archive_detail where idrecevable = 10200")));
            }
            finally
            {
                Sql(nettoyerGl + Nettoyer);
                Connecter(); // the session's branches, without it
            }
        }

        [Fact]
        public void C10_le_grand_livre_d_une_archive_du_transfert_additionne_aussi_les_montants_en_devise_etrangere()
        {
            Connecter();
            // An archived transfer with two invoices of the same receivable on the same account, each with its amount in the foreign currency.
            Sql("delete from ecriture_comptable_archive_detail where idecriture_comptable_archive = 10290; delete from ecriture_comptable_archive where idecriture_comptable_archive = 10290;" +
                "insert into ecriture_comptable_archive (idecriture_comptable_archive, idrecevable, date, idsuccursale) values (10290, 10290, '2093-07-31', 1);" +
                "insert into ecriture_comptable_archive_detail (idecriture_comptable_archive, idinscription, idrecevable, recevable, iddevise, devise, idcompte_gl, no_compte, compte, montant, montant_devise_etrangere, ordre) values " +
                "(10290, 10291, 10290, 'Recevable US', 2, 'USD', 10290, '1190', 'Clients US', 50, 40, 1), (10290, 10292, 10290, 'Recevable US', 2, 'USD', 10290, '1190', 'Clients US', 30, 24, 1);");
            try
            {
                // As frmTransfertClient does to print an archive's general ledger.
                var gl = new RENSATIX.Entites.GetDatabase().GetTransfertClient.GetGrandLivrePourArchive(10290).Single();
                Assert.Equal(80m, gl.Montant);
                Assert.Equal(64m, gl.DeviseEtrangere);
            }
            finally { Sql("delete from ecriture_comptable_archive_detail where idecriture_comptable_archive = 10290; delete from ecriture_comptable_archive where idecriture_comptable_archive = 10290;"); }
        }

        // The text of the report the screen opened in its preview (frmPrint), read back from its PDF; the preview is closed.
        static string TexteDeLApercu()
        {
            var frm = Application.OpenForms.OfType<frmPrint>().Last();
            var rapport = Champ<XtraReport>(frm, "rapport");
            frm.Close();
            var pdf = new System.IO.MemoryStream();
            rapport.ExportToPdf(pdf);
            pdf.Position = 0;
            return string.Join("|", PdfReader.Open(pdf, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
        }

        [Fact]
        public void C2_le_solde_du_client_s_affiche_dans_son_etat_de_compte_net_des_paiements_et_credits()
        {
            Connecter();
            Livres();
            try
            {
                // Two invoices (100.00 and 250.50), 50.00 paid on the second, and a credit of 30.00 (its lines signed as the entry
                // screen signs them: a credit lowers the control account).
                Facture(10230, "2093-08-01", 100m);
                Facture(10231, "2093-08-15", 250.50m);
                Sql("insert into inscription_client (idinscription_client, numero, idclient, idfacture, idfacture_a, idrecevable, idperiode, idterme_paiement, date, type, impact_au_gl, inscrit_au_gl, idsuccursale) " +
                    "values (10232, 10232, 10200, null, 10200, 10200, 10200, 1, '2093-08-20', 3, 0, 0, 1);" +
                    "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values (10232, 10201, 1, -30, 1), (10232, 10202, 2, -30, 0);" +
                    "insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, idmode_paiement, idsuccursale, annule, date, montant, type, idperiode, impact_au_gl, inscrit_au_gl, idusager) values (10202, 10202, 10200, 10200, 1, 1, null, '2093-08-25', 50, 1, 10200, 0, 0, 1);" +
                    "insert into transactions_paiement_detail (idpaiement, idinscription_client, montant) values (10202, 10231, 50);");
                var messages = new List<string>();
                string[] rapports;
                string texte;
                using (Repondre(messages))
                using (var f = new frmRapportClient(true))
                {
                    f.Show();
                    var liste = Champ<ListBox>(f, "lstBoxRapport");
                    rapports = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => r["ID"] + "|" + r["Description"]).ToArray();
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2093, 12, 31);
                    Champ<TextBox>(f, "txtClientDe").Text = "H17-C-10200";
                    Champ<TextBox>(f, "txtClientA").Text = "H17-C-10200";
                    Activer(f, "qitmGenerer");
                    texte = TexteDeLApercu();
                    f.Close();
                }
                // Opened for the balance, the screen offers the statement of account only.
                Assert.Equal(new[] { (int)Client.RapportClient.Rapports.etatDeCompte + "|" + Client.RapportClient.RapportsToString(Client.RapportClient.Rapports.etatDeCompte) }, rapports);
                Assert.Empty(messages);
                Assert.Contains("H17-C-10200 - Encaissements Essai", texte);
                Assert.Contains(string.Join("|", "10230", "Facture", "Comptant", 100m.ToString("n2"), 0m.ToString("n2"), 100m.ToString("n2")), texte);
                Assert.Contains(string.Join("|", "10231", "Facture", "Comptant", 250.50m.ToString("n2"), 50m.ToString("n2"), 200.50m.ToString("n2")), texte);
                // The totals: billed 100.00 + 250.50 - 30.00, paid 50.00, balance 270.50.
                Assert.EndsWith(string.Join("|", 320.50m.ToString("n2"), 50m.ToString("n2"), 270.50m.ToString("n2")), texte);
            }
            finally { Sql(Nettoyer); }
        }

        // A new client's account made chargeable on its card, in a company whose credit types (a new company's: no check,
        // unlimited) hold no authorization type: its credit limit and type open for input.
        [Fact]
        public void C1_le_compte_ouvert_coche_sans_type_de_credit_sur_autorisation_ouvre_la_limite_de_credit()
        {
            Connecter();
            var messages = new List<string>();
            using (Repondre(messages))
            using (var f = new frmClient(frmClient.Module.client, string.Empty, frmClient.ActionApresEnregistrement.aucun))
            {
                f.Show();
                Application.DoEvents();
                Saisir(f, "txtNumero", "H17-C-10299");
                Champ<CheckBox>(f, "chkCompteACharge").Checked = true;
                Assert.True(Champ<Control>(f, "txtLimiteCredit").Enabled);
                Assert.True(Champ<Control>(f, "cmbCredit").Enabled);
            }
        }

        // The entries not billed yet, as the company export (frmSysteme2) reads them, keep their own branch.
        [Fact]
        public void C5_les_inscriptions_exportees_gardent_leur_succursale()
        {
            Connecter();
            Livres();
            try
            {
                Facture(10211, "2093-05-01", 50m, 1);
                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    var liste = new RENSATIX.Entites.GetDatabase2().GetInscriptionClient.GetLstInscriptionDesDixDernieresAnnees(c.MySqlCommande);
                    Assert.Equal(1, liste.Single(i => i.IdInscriptionClient == 10211).IdSuccursale);
                }
            }
            finally { Sql(Nettoyer); }
        }
    }
}
