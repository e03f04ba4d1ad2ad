/*
 * Drives the company settings and import screens behind the login by calling their handlers
 * through reflection and reading the results back from the database or the screen. Each test seeds
 * its own rows under fixed ids or run-specific numbers, deleting them first so a rerun starts from
 * the same state. Screens that raise message boxes are paired with a UI-thread timer that answers
 * them and records their text, so a test can count or read the messages afterwards. The timer is
 * disposed in a finally block, and the form is closed or disposed, before the assertions on stored
 * data run.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MySqlConnector;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.NouvelleCompagnie;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the new-company wizard, the hidden balance check, users.
    public class ParametresTests
    {
        /// <summary>
        /// Lets reflection reach private instance fields, such as the text a message box keeps.
        /// </summary>
        const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Answers every message box (Mono's MessageBoxForm) the way the user goes on (Yes, else OK/close) and keeps its title and text.
        static Timer Repondeur(List<string> messages)
        {
            // A Windows Forms timer raises Tick on the thread that created it, so it only answers
            // boxes while that thread pumps messages, through DoEvents or a modal loop.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // The open forms are copied with ToList first, because clicking or closing a box
                // changes Application.OpenForms while it is being walked.
                foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList())
                {
                    // Each entry is "title: text". If the text field is absent, the
                    // null-conditional call leaves the entry as the title and ": ".
                    messages.Add(autre.Text + ": " + autre.GetType().GetField("msgbox_text", Tous)?.GetValue(autre));
                    // A Yes button is preferred so confirmations go on. A box with no Yes is
                    // closed instead.
                    var oui = autre.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui != null) oui.PerformClick(); else autre.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        [Fact]
        public void L_assistant_nouvelle_compagnie_cree_la_base_avec_les_donnees_de_ses_etapes()
        {
            Connecter();
            // Builds the new database name from the test database's name. Dropping it first lets
            // the wizard create it again on each run.
            string nouvelle = BaseDeDonnees + "_nouvelle";
            Sql("drop database if exists `" + nouvelle + "`;");

            var messages = new List<string>();
            using (var m = new menuNouvelleCompagnie())
            {
                // The responder is started before Show, so any confirmation raised from the first
                // step on is answered and counted.
                var minuterie = Repondeur(messages);
                try
                {
                    m.Show();
                    var etapes = Champ<ListView>(m, "lstViewEtapes");
                    void Etape(menuNouvelleCompagnie.Etape e)
                    {
                        // Picking a step clears the selection, selects the list item at the step's
                        // integer value and calls the click handler directly. This relies on the
                        // enum order matching the order of the list items.
                        etapes.SelectedItems.Clear();
                        etapes.Items[(int)e].Selected = true;
                        Appeler(m, "lstViewEtapes_Click", etapes, EventArgs.Empty);
                    }
                    void Texte(Form page, string nom, string texte) => Champ<Control>(page, nom).Text = texte;

                    var info = m.frmInfoSociete;
                    Texte(info, "txtDeviseCompagnie", "CAD");
                    Texte(info, "txtNomCompagnie", "Planchers Nouvelle 9500 inc.");
                    Texte(info, "txtNomAbrege", nouvelle);
                    Texte(info, "txtAdresseCompagnie", "95 rue de la Création");
                    Texte(info, "txtVilleCompagnie", "Laval");
                    // Index 0 picks the first country and province in each list.
                    Champ<ComboBox>(info, "cmbPaysCompagnie").SelectedIndex = 0;
                    Champ<ComboBox>(info, "cmbProvinceCompagnie").SelectedIndex = 0;
                    // The branch page takes the company's address when it opens.
                    Etape(menuNouvelleCompagnie.Etape.succursale);
                    Texte(m.frmSuccursale, "txtNomSuccursale", "Succursale Laval");
                    // The fiscal year's start date makes its end date and its twelve periods.
                    Champ<ControlesRensatix.ChoixDate>(m.frmExerciceFinancier, "dtpExerciceDebut").Date = new DateTime(2027, 1, 1);
                    // Imports the model chart of accounts. This raises one of the three
                    // confirmations counted at the end.
                    Appeler(m.frmGrandLivre, "qitmImporterModele_MenuItemActivated", null, null);
                    // An existing tax typed with a space after its number, then saved from the toolbar, is updated in place.
                    foreach (var (nom, texte) in new[] { ("txtNumeroTaxe", "1 "), ("txtDescriptionTaxe", "TPS fédérale"), ("txtAbbreviation", "TPS"), ("txtTaux", "5"), ("txtCompteTaxePercue", "2300"), ("txtCompteTaxePaye", "2310") })
                        Texte(m.frmTaxes, nom, texte);
                    Appeler(m.frmTaxes, "qitmEnregistrer_MenuItemActivated", null, null);
                    // The tax number typed as "1 " is matched as "1", and Single proves there is
                    // one tax with that number, carrying the new description.
                    Assert.Equal("TPS fédérale", m.frmTaxes.GetLstTaxes().Single(t => t.numero == "1").description);
                    // Taxes and categories: the accounts the user picks in their search dialogs (2300/2310 collected and paid, 4000/5000).
                    foreach (var t in m.frmTaxes.GetLstTaxes()) { t.idcompte_percue = 5; t.idcompte_paye = 6; }
                    // The second import, the product categories model, raises the second counted
                    // confirmation.
                    Appeler(m.frmCategoriesProduit, "qitmImporterModele_MenuItemActivated", null, null);
                    foreach (var c in m.frmCategoriesProduit.GetLstCategories()) { c.idcompte_gl_vente = 8; c.idcompte_gl_achat = 9; }

                    Etape(menuNouvelleCompagnie.Etape.recevable);
                    // Receivables fields are filled by name: txtARecevoir gets 1200, txtDepot gets
                    // 1000, every other field gets 4000.
                    foreach (var nom in new[] { "txtARecevoir", "txtEscPourPaiement", "txtInterets", "txtDepot", "txtArrondissement", "txtDepotEchantillon", "txtComptePourDescrip", "txtComptePourMateriauxForfaitaire", "txtComptePourInstallationForfaitaire" })
                        Texte(m.frmRecevable, nom, nom == "txtARecevoir" ? "1200" : nom == "txtDepot" ? "1000" : "4000");
                    Etape(menuNouvelleCompagnie.Etape.payable);
                    // Payables fields: txtAPayer gets 2100 and each of the four others gets 5000.
                    foreach (var nom in new[] { "txtAPayer", "txtEscompte", "txtTransport", "txtEscomptePose", "txtFraisRetour" })
                        Texte(m.frmPayable, nom, nom == "txtAPayer" ? "2100" : "5000");
                    Etape(menuNouvelleCompagnie.Etape.parametresSupp);
                    Texte(m.frmParametresSupp, "txtNumeroTps", "123456789RT0001");
                    Texte(m.frmParametresSupp, "txtProfitDefaut", "35");

                    // Selecting the final step starts the creation. The third confirmation is
                    // answered by the responder during this call.
                    Etape(menuNouvelleCompagnie.Etape.nouvelleCompagnie);
                    // The messages gathered so far are the assertion's failure text, so a refusal
                    // by the wizard shows why nothing started.
                    Assert.True(m.CreationEnCours, string.Join("\n", messages));
                    var chrono = Stopwatch.StartNew();
                    // Waits at most 180 seconds for the creation, pumping messages so its
                    // UI-thread work and the responder keep running. The 50 ms sleep keeps the
                    // loop from spinning.
                    while (m.CreationEnCours && chrono.Elapsed.TotalSeconds < 180)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    // One more pass handles anything posted just as the creation ended, such as
                    // the status label update.
                    Application.DoEvents();
                }
                finally { minuterie.Dispose(); }

                // Still true here means the 180-second wait ran out.
                Assert.False(m.CreationEnCours);
                // The wizard speaks the language of the installed Windows.
                bool fr = System.Globalization.CultureInfo.InstalledUICulture.TwoLetterISOLanguageName == "fr";
                // The expected status sentence is chosen by the installed UI language: French
                // quotes « » for fr, plain double quotes otherwise.
                Assert.Equal(fr ? "Votre compagnie est créée (base de données « " + nouvelle + " »)." : "Your company has been created (database \"" + nouvelle + "\").",
                    Champ<Label>(m.frmDemarrerCompagnie, "lblEtat").Text);
            }
            // Only the confirmations: the two imports and the creation.
            Assert.Equal(3, messages.Count);
            // Every recorded entry starts with the box title "Attention" followed by the ": " the
            // responder adds.
            Assert.All(messages, t => Assert.StartsWith("Attention: ", t));

            // Each call opens its own connection to the new database and returns the first column
            // of the first row.
            object Lire(string sql)
            {
                // The swap only happens if the connection string holds "Database=<test name>;"
                // exactly as written.
                using (var cnn = new MySqlConnection(Commun.Connexion.Replace("Database=" + BaseDeDonnees + ";", "Database=" + nouvelle + ";")))
                using (var cmd = new MySqlCommand(sql, cnn))
                {
                    cnn.Open();
                    return cmd.ExecuteScalar();
                }
            }
            // The company name, address and city come from the first page. concat_ws joins them
            // with "|".
            Assert.Equal("Planchers Nouvelle 9500 inc.|95 rue de la Création|Laval", Lire("select concat_ws('|', nom, adresse, ville) from parametre_compagnie where idparametre_compagnie = 1"));
            // Branch number 1 carries the company's address, which the branch page copied when it
            // opened.
            Assert.Equal("Succursale Laval|95 rue de la Création", Lire("select concat_ws('|', nom, adresse) from succursale where numero = 1"));
            // The tax number and default profit typed on the extra settings page, 123456789RT0001
            // and 35.
            Assert.Equal("123456789RT0001|35", Convert.ToString(Lire("select concat_ws('|', numerotps, defautprofit) from parametre where numero = 1")));
            // The twelve months, after the period 0 that the year-end close fills with the opening entries (the year's start, no end).
            Assert.Equal("0:2027-01-01:0001-01-01|12", Lire("select concat(group_concat(if(ordre = 0, concat(ordre, ':', date(debut), ':', date(fin)), null)), '|', sum(ordre > 0 and debut >= '2027-01-01' and fin <= '2027-12-31')) from exercice_periode where idexercice = 1"));
            // Counts the accounts in the new chart after the model import.
            Assert.Equal(9L, Convert.ToInt64(Lire("select count(*) from comptes_gl")));
            // All three taxes carry the account ids set in memory before the creation.
            Assert.Equal(3L, Convert.ToInt64(Lire("select count(*) from taxe_s where idcompte_percue = 5 and idcompte_paye = 6")));
            // Checks the receivable and deposit account ids stored for receivables setup 1, as the
            // expected "2|1".
            Assert.Equal("2|1", Lire("select concat_ws('|', idcompte_a_recevoir, idcompte_depot) from recevable where idrecevable = 1"));
            Assert.Equal("4|9", Lire("select concat_ws('|', idcompte_a_payer, idcompte_escompte) from payable where idpayable = 1"));
            // A single category, code GEN, with the sales and purchase account ids set in memory.
            Assert.Equal("GEN|8|9", Lire("select concat_ws('|', code, idcompte_gl_vente, idcompte_gl_achat) from categories"));
        }

        [Fact]
        public void frmVerifierDebalancementClient_donne_le_solde_de_chaque_transaction_et_marque_les_debalancees()
        {
            Connecter();
            // Deletes children before parents, payment details first, then recreates one client
            // with two invoices dated in May 2026.
            Sql("delete from transactions_paiement_detail where idpaiement = 9500; delete from transactions_paiement where idpaiement = 9500;" +
                "delete from transactions_detail where idtransaction between 9500 and 9501; delete from transactions_facture where idtransaction between 9500 and 9501;" +
                "delete from transactions where idtransactions between 9500 and 9501; delete from client_s where idclient = 9500;" +
                "insert into client_s (idclient, numero, nom, idrecevable, type_client, langue, actif) values (9500, 'T3-DEBAL-9500', 'Planchers Débalancés', 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idclient, type_transaction, date_transaction, facture, idrecevable) values " +
                "(9500, 950001, 1, 9500, 3, '2026-05-01', 'F-9500', 1), (9501, 950002, 1, 9500, 3, '2026-05-02', 'F-9501', 1);" +
                "insert into transactions_facture (idtransaction, numero, numero_acomba, date) values (9500, 'F-9500', null, '2026-05-01'), (9501, 'F-9501', null, '2026-05-02');" +
                "insert into transactions_detail (idtransaction, qte_vendue, prix, escompte) values (9500, 2, 50, 0), (9501, 4, 50, 0);" +
                // The first invoice is paid 120.00 for 100.00 invoiced: unbalanced.
                "insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, annule, date, montant) values (9500, 9500, 9500, 1, null, '2026-05-03', 170.00);" +
                "insert into transactions_paiement_detail (idpaiement, idtransaction, montant) values (9500, 9500, 120.00), (9500, 9501, 50.00);");

            // As menu's Ctrl+F10 opens it: the client number typed, then Vérifier.
            using (var f = new frmVerifierDebalancementClient())
            {
                // The form is shown so its controls exist before the button handler is called
                // directly.
                f.Show();
                Champ<TextBox>(f, "txtNumero").Text = "T3-DEBAL-9500";
                Appeler(f, "btnVerifier_Click", null, EventArgs.Empty);
                // The grid's placeholder row for new entries is left out.
                var lignes = Champ<DataGridView>(f, "dgvTransactions").Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).ToList();

                // Rows are compared as sorted strings, so grid order does not matter. Amounts use
                // N2 in the current culture. F-9500 has 100 invoiced, 120 paid and a balance of
                // 100 − 120 = −20; F-9501 has 200 − 50 = 150. Column 2 is not compared.
                Assert.Equal(new[] { string.Join("|", "950001", "F-9500", 100m.ToString("N2"), 120m.ToString("N2"), (-20m).ToString("N2")),
                                     string.Join("|", "950002", "F-9501", 200m.ToString("N2"), 50m.ToString("N2"), 150m.ToString("N2")) },
                    lignes.Select(r => string.Join("|", r.Cells[0].Value, r.Cells[1].Value, r.Cells[3].Value, r.Cells[4].Value, r.Cells[5].Value)).OrderBy(s => s));
                // Only the row whose balance is not zero is painted LightSalmon.
                Assert.Equal(System.Drawing.Color.LightSalmon, lignes.Single(r => Convert.ToString(r.Cells[1].Value) == "F-9500").DefaultCellStyle.BackColor);
                Assert.NotEqual(System.Drawing.Color.LightSalmon, lignes.Single(r => Convert.ToString(r.Cells[1].Value) == "F-9501").DefaultCellStyle.BackColor);
                // The label sums the balances: −20 + 150 = 130.00, after the client's name.
                Assert.Equal("Planchers Débalancés : " + 130m.ToString("N2"), Champ<Label>(f, "lblTotal").Text);
                f.Close();
            }
        }

        [Fact]
        public void S6_l_importation_des_paiements_note_la_ligne_sans_escompte_et_va_jusqu_au_bout()
        {
            Connecter();
            // The file of frmImportation's Paiements button (Ctrl+F12), where the button names it: params/IMPORTATION.
            var chemin = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "IMPORTATION", "i_paiement.txt");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(chemin));
            // The second payment has no discount amounts.
            System.IO.File.WriteAllLines(chemin, new[] { "9702~20260502~~F-9702~Visa~80.00~~0~~~", "9701~20260501~~F-9701~Cheque~125.50~~1~~2.50~2.25" });
            // File.Delete does not throw when the log is missing. Removing it means the log read
            // later holds only this run.
            System.IO.File.Delete(AppDomain.CurrentDomain.BaseDirectory + "errorlogEncaissement.txt");
            // Its LOAD DATA LOCAL is refused here (ConnexionMySQL's connection does not allow local files): that message is answered, the rows are not read.
            var messages = new List<string>();
            using (var f = new frmImportation())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    // As the button's thread runs it.
                    var importation = typeof(frmImportation).Assembly.GetType("RENSATIX.Entites.Importation");
                    importation.GetMethod("ImporterEncaissement").Invoke(null, new object[] { chemin, f });
                    // The static isFinished flag tells whether the import reached its end despite
                    // the refused LOAD DATA.
                    Assert.True((bool)importation.GetProperty("isFinished").GetValue(null));
                }
                finally { f.Close(); minuterie.Dispose(); }
            }
            // The log names the line without discount, F-9702, and not the complete one, F-9701.
            var journal = System.IO.File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "errorlogEncaissement.txt");
            Assert.Contains("F-9702", journal);
            Assert.DoesNotContain("F-9701", journal);
        }

        // frmImportation2's receivable migration (Ctrl+F12): a customer whose receivable, tax group and term have no local match.
        [Fact]
        public void S6_la_migration_des_recevables_garde_le_recevable_du_client_sans_correspondance()
        {
            const string cle = "ACOMBA_DEV_KEY", usager = "supervisor", motDePasse = "ACOMBA_PASSWORD", societe = "SocieteTestsRecevables";
            // The tail of the tick count gives a number unique to this run, so the customer and
            // tax group never match earlier rows.
            string suffixe = DateTime.Now.Ticks.ToString().Substring(8), numero = "RV" + suffixe;
            var dossier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "acombax-recevables-" + suffixe);
            System.IO.Directory.CreateDirectory(dossier);
            // Writes a company file naming the user, password and dev key, with no tables, into a
            // temporary folder. The ACOMBAX_DONNEES variable is then set to that folder.
            System.IO.File.WriteAllText(System.IO.Path.Combine(dossier, societe + ".json"),
                "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            // The current company name is kept so the finally block can put it back, or an empty
            // string if it was null.
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            // The local client starts with receivable 1, which the migration must keep.
            Sql("insert into client_s (numero, nom, idrecevable) values (@n, 'RECEVABLE', 1)", ("@n", numero));
            try
            {
                // Creates the remote customer with a receivables setup number and a tax group made
                // up for this run, then logs out. Neither has a match in the local base.
                var acomba = new WELMEVEX.SDK.API.AcombaX("localhost", 8002) { DevKey = cle };
                acomba.Login(usager, motDePasse, societe);
                var c = acomba.GetNew<WELMEVEX.Acomba.PocoContext.Customer>();
                c.Number = numero; c.IsActive = true;
                c.ARAccountingSetup = acomba.GetNew<WELMEVEX.Acomba.PocoContext.ARAccountingSetup>();
                c.ARAccountingSetup.Number = 987654;
                c.TaxGroup = acomba.GetNew<WELMEVEX.Acomba.PocoContext.TaxGroup>();
                c.TaxGroup.Number = "G" + suffixe;
                acomba.ARService.SaveCustomer(c);
                acomba.Logout();

                using (var f = new frmImportation2())
                {
                    f.Show();
                    // As the button's task runs it, on a client it logs in itself (the migration's own key).
                    RENSATIX.Data.acombax = new WELMEVEX.SDK.API.AcombaX("localhost", 8002);
                    // Runs the migration synchronously on the test thread, as the button's task
                    // would.
                    Appeler(f, "MigrerClientRecevable");
                }

                // The customer still has receivable 1 after the migration, though its remote setup
                // had no local match.
                Assert.Equal(1, Convert.ToInt32(Scalaire("select idrecevable from client_s where numero = @n", ("@n", numero))));
            }
            finally
            {
                // Cleanup undoes every change in reverse: the shared client, the row, the company
                // name, the variable and the temporary folder with its file.
                RENSATIX.Data.acombax = null;
                Sql("delete from client_s where numero = @n", ("@n", numero));
                Sql("update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                System.IO.Directory.Delete(dossier, true);
            }
        }

        // frmImportation2's distributor customer file (Ctrl+F12): an address in quotes that holds a comma.
        [Fact]
        public void S6_l_importation_des_clients_distributeur_lit_une_adresse_entre_guillemets()
        {
            Connecter();
            // A run-specific customer number keeps reruns from colliding.
            string numero = "CD" + DateTime.Now.Ticks.ToString().Substring(8);
            var lignes = new List<string>
            {
                "CUSTOMER NUMBER,TYPE,LANGUAGE,FIRST NAME,LAST NAME,ADDRESS,CITY,COUNTRY,PROVINCE,STATE,ZIP CODE,SORT KEY,EMAIL,WEBSITE,PHONE NUMBER,PHONE EXTENSION,CONTACT NAME,CONTACT EMAIL,CONTACT PHONE NUMBER,CONTACT PHONE NUMBER EXT.,CONTACT NAME,CONTACT EMAIL,CONTACT PHONE NUMBER,CONTACT PHONE NUMBER EXT.,CONTACT NAME,CONTACT EMAIL,CONTACT PHONE NUMBER,CONTACT PHONE NUMBER EXT.,NOTES",
                numero + ",COMPANY,ENGLISH,Jean,Tremblay,\"12 rue du Lac, app 3\",Rimouski,,,,G5L 1A1,TRI,,,,,,,,,,,,,,,,,"
            };
            try
            {
                using (var f = new frmImportation2())
                {
                    f.Show();
                    // As the button's task runs it, once the file has passed the checks.
                    Appeler(f, "TraiterClientsDistributeur", lignes, true);
                }
                // The address, city and postal code are stored upper-cased, and the comma stays
                // inside the address.
                Assert.Equal("12 RUE DU LAC, APP 3|RIMOUSKI|G5L 1A1",
                    Scalaire("select concat_ws('|', adresse, ville, code_postal) from client_s where numero = @n", ("@n", numero)));
            }
            finally { Sql("delete from client_s where numero = @n", ("@n", numero)); }
        }

        [Fact]
        public void S7_le_bouton_pieces_jointes_de_l_outil_d_importation_lit_son_fichier_et_enregistre_ses_lignes()
        {
            Connecter();
            // Seeds transactions 9801 and 9802 with references 98001 and 98002, after clearing
            // notes left by a previous run.
            Sql("delete from note_pj where idnotepj in (9801, 9802); delete from transaction where id in (9801, 9802);" +
                "insert into transaction (id, idsuccursale, reference, typetransaction, noclient, datetransaction) values (9801, 1, 98001, 1, '1', now()), (9802, 1, 98002, 1, '1', now());");
            // Only under the folder's own name, as a user puts it beside the program.
            var dossier = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "params", "IMPORTATION");
            System.IO.Directory.CreateDirectory(dossier);
            // Each line is reference~~title~note~path. The empty second field is left blank.
            System.IO.File.WriteAllLines(System.IO.Path.Combine(dossier, "i_pj.txt"), new[] { "98001~~Plan~Plan du sous-sol~C:\\pj\\plan.pdf", "98002~~Devis~Devis signe~C:\\pj\\devis.pdf" });
            var messages = new List<string>();
            using (var f = new frmImportation())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    // The click starts the import on the thread the form keeps in newThread. The
                    // loop pumps messages for at most 60 seconds until that thread ends.
                    f.btnPiecesJointes.PerformClick();
                    var fil = Champ<System.Threading.Thread>(f, "newThread");
                    var fin = DateTime.Now.AddSeconds(60);
                    while (fil.IsAlive && DateTime.Now < fin) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
                    Assert.False(fil.IsAlive);
                }
                finally { f.Close(); minuterie.Dispose(); }
            }
            // No message box means no error was reported during the import.
            Assert.Empty(messages);
            // Each note is stored under the id of the transaction whose reference the line named,
            // so 98001 becomes 9801, with note type 3.
            Assert.Equal("9801|Plan|Plan du sous-sol|C:\\pj\\plan.pdf|3;9802|Devis|Devis signe|C:\\pj\\devis.pdf|3",
                Scalaire("select group_concat(concat_ws('|', idnotepj, titre, note, cheminpiecejointe, typenote) order by idnotepj separator ';') from note_pj where idnotepj in (9801, 9802)"));
        }

        [Fact]
        public void frmUsager_retirer_l_acces_aux_ventes_retire_ses_droits_et_l_enregistre()
        {
            Connecter();
            // A user with client, billing, samples, payment and inventory rights all granted, and
            // an empty accounting permission row.
            Sql("delete from permission where idusager = 9500; delete from permission_comptabilite where idusager = 9500; delete from usager where id = 9500;" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite, type_employe) " +
                "values (9500, 'usager9500', 1, 'Vendeur', 'Permis', 1, 'usager9500@exemple.test', '', 0, 0, 1, 0, 0, 1);" +
                "insert into permission (idusager, client, facturation, echantillons, paiement, inventaire) values (9500, 1, 1, 1, 1, 1);" +
                "insert into permission_comptabilite (idusager) values (9500);");
            var lire = new RENSATIX.Entites.GetDatabase().GetUsager;
            // Confirms the seeded rights are read back before the form changes them.
            Assert.True(lire.GetUsagerParId(9500).Permissions.Facturation);

            var messages = new List<string>();
            // As the menu's Usagers button opens it; the user is shown as the search and the arrows show it.
            using (var f = new frmUsager())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    // Loads the user into the form the way the search and arrows do.
                    Appeler(f, "afficher", lire.GetUsagerParId(9500));
                    var ventes = Champ<CheckBox>(f, "chkGeneralClient");
                    Assert.True(ventes.Checked);
                    // Unchecking general sales access also clears the dependent boxes, which the
                    // next two asserts check.
                    ventes.Checked = false;
                    // The sales tab's rights go with its general access.
                    Assert.False(Champ<CheckBox>(f, "chkTransactions").Checked);
                    Assert.False(Champ<CheckBox>(f, "chkClientEchantillons").Checked);
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // Saved: nothing left to save, and no message on the way.
                    Assert.False(Champ<bool>(f, "isModify"));
                    Assert.Empty(messages);
                    // Closing under Mono may still ask to save (the answer Yes saves the same rights again); not checked here.
                }
                finally { f.Close(); minuterie.Dispose(); }
            }

            // Sales rights are gone from the stored row, while inventory, on another tab, stays
            // granted.
            var p = lire.GetUsagerParId(9500).Permissions;
            Assert.False(p.Client);
            Assert.False(p.Facturation);
            Assert.False(p.Echantillons);
            Assert.False(p.Paiement);
            Assert.True(p.Inventaire);
        }

        // A team member's participation typed above 100 % becomes 0, and the team total is then the other members' total.
        [Fact]
        public void frmUsager_une_participation_hors_bornes_devient_zero_sans_fausser_le_total_de_l_equipe()
        {
            Connecter();
            // User 9530 is a team (estequipe 1) with one member, 9531, whose participation is
            // stored as 0.7, shown as 70.
            Sql("delete from equipes where id = 9530; delete from permission where idusager in (9530, 9531); delete from permission_comptabilite where idusager in (9530, 9531);" +
                "delete from usager where id in (9530, 9531);" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, novendeur, langue, nbre_instance, licence, visibilite, type_employe) values " +
                "(9530, 'equipe9530', 1, 'Equipe', 'Ventes', 1, 'equipe9530@exemple.test', '', 1, '9530', 0, 1, 0, 0, 1)," +
                "(9531, 'usager9531', 1, 'Vendeur', 'Membre', 1, 'usager9531@exemple.test', '', 0, '9531', 0, 1, 0, 0, 1);" +
                "insert into permission (idusager) values (9530), (9531); insert into permission_comptabilite (idusager) values (9530), (9531);" +
                "insert into equipes (id, idvendeur, participation) values (9530, 9531, 0.7);");

            var messages = new List<string>();
            using (var f = new frmUsager())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    Appeler(f, "afficher", new RENSATIX.Entites.GetDatabase().GetUsager.GetUsagerParId(9530));
                    var equipe = Champ<DataGridView>(f, "dgvEquipe");
                    // The team grid shows its single member.
                    Assert.Equal(1, equipe.Rows.Count);
                    // The member's 70 % is retyped as 150.
                    equipe.Rows[0].Cells[3].Value = "150";
                    // Calls the end-edit handler for column 3, row 0, as if the user had left the
                    // cell.
                    Appeler(f, "dgvEquipe_CellEndEdit", equipe, new DataGridViewCellEventArgs(3, 0));
                    // 150 is out of bounds, so the cell is set to 0. The team total is then 0, the
                    // sum of the only member's share.
                    Assert.Equal(0d, Methodes.champDouble(equipe.Rows[0].Cells[3].Value));
                    Assert.Equal(0d, Methodes.champDouble(Champ<TextBox>(f, "txtParticipation").Text));
                }
                finally { f.Close(); minuterie.Dispose(); }
            }
        }

        [Fact]
        public void frmRabais2_enregistre_une_nouvelle_entente_de_prix_client()
        {
            Connecter();
            // Clearing the name first makes the save a creation, not a rename conflict.
            Sql("delete from entente_prix_client where nom = 'Entente T3 9500';");

            var messages = new List<string>();
            // As the menu's client price agreements button opens it: name, dates, Enregistrer.
            using (var f = new frmRabais2())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    Champ<Control>(f, "txtNomEntente").Text = "Entente T3 9500";
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDateEntente").Date = new DateTime(2026, 6, 1);
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpValideJusquau").Date = new DateTime(2026, 12, 31);
                    // Ticking this box is stored as prend_fin_apres_valide_jusquau = 1.
                    Champ<CheckBox>(f, "chkEntenteExpire").Checked = true;
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // Saved: the agreement stays on screen as an existing one.
                    Assert.Equal("Modification entente existante", Champ<Label>(f, "lblNouvelleEntente").Text);
                    Assert.False(Champ<bool>(f, "isModify"));
                }
                finally { f.Close(); minuterie.Dispose(); }
            }
            Assert.Empty(messages);
            // The two dates, the expiry flag 1, and defaut left at 0.
            Assert.Equal("2026-06-01|2026-12-31|1|0", Scalaire("select concat_ws('|', date(date), date(valide_jusquau), prend_fin_apres_valide_jusquau, defaut) from entente_prix_client where nom = 'Entente T3 9500'"));
        }

        [Fact]
        public void frmRabais2_renommer_une_entente_apres_un_nom_deja_pris_met_a_jour_la_meme_entente()
        {
            Connecter();
            // Agreement 9504 already exists, so renaming to it must be refused.
            Sql("delete from entente_prix_client where nom in ('Entente T3 9503', 'Entente T3 9504', 'Entente T3 9505');" +
                "insert into entente_prix_client (nom, date) values ('Entente T3 9504', '2026-06-01');");

            var messages = new List<string>();
            // An agreement saved, renamed to another agreement's name (refused), then to a free name and saved again.
            using (var f = new frmRabais2())
            {
                var minuterie = Repondeur(messages);
                try
                {
                    f.Show();
                    Champ<Control>(f, "txtNomEntente").Text = "Entente T3 9503";
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDateEntente").Date = new DateTime(2026, 6, 1);
                    // The first save creates 9503.
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // Renaming to 9504 is refused with one message. Renaming to 9505 then saves
                    // over the same agreement.
                    foreach (var nom in new[] { "Entente T3 9504", "Entente T3 9505" })
                    {
                        Champ<Control>(f, "txtNomEntente").Text = nom;
                        Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    }
                }
                finally { f.Close(); minuterie.Dispose(); }
            }
            // The only message is the refusal of the taken name.
            Assert.Single(messages);
            // No row is left named 9503 and one is named 9505, so the last save updated the
            // agreement rather than adding another.
            Assert.Equal("0|1", Scalaire("select concat_ws('|', sum(nom = 'Entente T3 9503'), sum(nom = 'Entente T3 9505')) from entente_prix_client"));
        }

        [Fact]
        public void P4_l_entente_garde_ses_deux_clients_et_les_envoie()
        {
            Connecter();
            // Clients 9501 and 9502 are prepared through FacturationTests.Client, and their links
            // to the agreement are cleared first.
            FacturationTests.Client(9501, "P4-9501", "Tapis Rosemont");
            FacturationTests.Client(9502, "P4-9502", "Planchers Anjou");
            Sql("delete from entente_prix_client_client where idclient in (9501, 9502); delete from entente_prix_client where nom = 'Entente P4 9500';");
            List<Client> envoyes = null;
            string[] grille = null;
            try
            {
                FacturationTests.SurFil(() => new frmRabais2(), f =>
                {
                    // The two clients ticked in the search "Ajouter des clients" opens; "Envoyer les ententes" lists the clients to send to.
                    var minuterie = FacturationTests.Repondre(d =>
                    {
                        if (d is frmRechercheClient r)
                        {
                            // RemplirTbl is picked by its exact bool parameter and called with
                            // true to fill the search's client list.
                            r.GetType().GetMethod("RemplirTbl", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null).Invoke(r, new object[] { true });
                            var clients = Champ<List<Client>>(r, "lstClients");
                            var g = Champ<DataGridView>(r, "dgvClient");
                            foreach (int id in new[] { 9501, 9502 })
                                Appeler(r, "dgvClient_CellValuePushed", g, new DataGridViewCellValueEventArgs(g.Columns["ColSelectionner"].Index, clients.FindIndex(c => c.IdClient == id)) { Value = true });
                            Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                            // Returning true tells the responder this form was handled. Any other
                            // form is left to it with false.
                            return true;
                        }
                        // The send form's client list is captured when it appears, to be checked
                        // after the thread ends.
                        if (d.GetType().Name == "frmEnvoyerCourrielAutomatique") envoyes = Champ<List<Client>>(d, "lstClients");
                        return false;
                    }, f);
                    Champ<Control>(f, "txtNomEntente").Text = "Entente P4 9500";
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDateEntente").Date = new DateTime(2026, 1, 1);
                    // The agreement is saved first, then clients are added, then the send form is
                    // opened, in that order.
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    Appeler(f, "qitmAjouterClients_MenuItemActivated", null, null);
                    // The clients held in memory by the open agreement, sorted by number.
                    grille = Champ<List<RENSATIX.Entites.EntentePrixClient.Client>>(f, "clientsEntenteEnCours").Select(c => c.NumeroClient).OrderBy(n => n).ToArray();
                    Appeler(f, "qitmEnvoieListeDePrix_MenuItemActivated", null, null);
                    minuterie.Dispose();
                });
                Assert.Equal(new[] { "P4-9501", "P4-9502" }, grille);
                // The same two clients are stored against the agreement in the link table.
                Assert.Equal("9501|9502", Scalaire("select group_concat(ec.idclient order by ec.idclient separator '|') from entente_prix_client_client ec join entente_prix_client e on e.identente_prix_client = ec.identente where e.nom = 'Entente P4 9500'"));
                Assert.NotNull(envoyes);
                // Only the two test clients are compared, since the send list may also hold other
                // clients.
                Assert.Equal(new[] { "P4-9501", "P4-9502" }, envoyes.Where(c => c.IdClient == 9501 || c.IdClient == 9502).Select(c => c.Numero).OrderBy(n => n).ToArray());
            }
            finally
            {
                // Removes the links, the agreement and both clients even when an assertion failed.
                Sql("delete from entente_prix_client_client where idclient in (9501, 9502); delete from entente_prix_client where nom = 'Entente P4 9500'; delete from client_s where idclient in (9501, 9502);");
            }
        }
    }
}
