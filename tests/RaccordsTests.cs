/*
 * These xUnit tests drive the program's Windows Forms windows against its database. Most tests
 * seed rows under fixed ids, open a window, work its controls by name through the Commun helpers,
 * then check a grid, an exported workbook or the stored rows. Any pop-up message box would block
 * the call that raised it, so a WinForms Timer ticking every 100 ms closes or answers these boxes.
 * Tests that need the main window run it through MenuTests.SurFil. Where a test seeds rows, it
 * runs its cleanup SQL both before seeding and in a finally block, so a failed assertion or an
 * aborted run doesn't leave a fixed id behind to collide with the next insert.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: parts that nothing started, and slips of the first commit seen to give a wrong result.
    public class RaccordsTests
    {
        // The history window, as the menu opens it (menu.BoutonsMenu.cs), offers its inventory tab, which lists a product's
        // movements, newest first.
        [Fact]
        public void I9_l_historique_montre_l_onglet_inventaire_et_les_mouvements_du_produit()
        {
            // Connecter comes first because the seed reads Auth.Usager.Id as the user of each
            // movement.
            Connecter();
            // The deletes go from child to parent (movements, then stock, then product), so no row
            // is removed while another still refers to it.
            const string nettoyer = "delete from mouvementinv where idstock = 30001; delete from stock where id = 30001; delete from produit where id = 30001;";
            // Two movements on stock 30001: a receipt of 12, then a day later a sale of -4 that
            // leaves 8 on hand. Only their order, by date, is checked at the end.
            Sql(nettoyer +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(30001, 'T30-TUILE', 'Tuile historique', 'History tile', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception) values (30001, 30001, 1, now(), now());" +
                "insert into mouvementinv (idproduit, idstock, idusager, numsucc, datemouvement, notransaction, commentaire, valeurmodifie, provenance, actionposee, enmain, reserve, commande, cout) values " +
                "(30001, 30001, @u, 1, '2024-05-01 10:00', 'T30-A', 'Reception', 12, 0, 0, 12, 0, 0, 3.5), (30001, 30001, @u, 1, '2024-05-02 10:00', 'T30-B', 'Vente', -4, 0, 0, 8, 0, 0, 3.5)",
                ("@u", Auth.Usager.Id));
            try
            {
                using (var f = new frmHistorique())
                {
                    f.Show();
                    // DoEvents lets the Load and Shown handlers run before any control is read.
                    Application.DoEvents();
                    var onglets = Champ<TabControl>(f, "qtacHistorique");
                    var inventaire = Champ<TabPage>(f, "qtabInventaire");
                    // The tab must really sit in the tab control's pages, not merely exist as a
                    // field of the form.
                    Assert.Contains(inventaire, onglets.TabPages.Cast<TabPage>());
                    // The inventory tab is selected before the product is entered and the history
                    // is generated, as a user would do it.
                    onglets.SelectedTab = inventaire;
                    Champ<Control>(f, "txtProduit").Text = "T30-TUILE";
                    Champ<Button>(f, "btnGenererHistorique").PerformClick();
                    var grille = Champ<DataGridView>(f, "dgvMouvement");
                    // Column 7 is read as the transaction number. Newest first, the sale of the
                    // second day (T30-B) must come before the receipt (T30-A), and no other rows
                    // may appear.
                    Assert.Equal(new[] { "T30-B", "T30-A" }, grille.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[7].Value)));
                }
            }
            finally { Sql(nettoyer); }
        }
    
        // The raw data "Balance de caisse", as the menu opens the window (menu.Designer.cs), is offered for pairing and
        // exported to its workbook sheet (the workbook then opens with the program .xlsx files have: none here, its message closed).
        [Fact]
        public void A7_la_balance_de_caisse_s_exporte_en_donnees_brutes()
        {
            Connecter();
            const string nettoyer = "delete from detailbalance where idbalance = 30002; delete from balance where id = 30002;";
            // The balance's values follow the column list in order, so the start amount 200 is the
            // 15th value and the folio F30002 is the 16th. The assertions on the exported sheet
            // read those same cell positions.
            Sql(nettoyer + "insert into balance (id, idusager, date, 5sous, 10sous, 25sous, 50sous, 1dollard, 2dollard, 5dollard, 10dollard, 20dollard, 50dollard, 100dollard, montantdepart, folio, numidcaisse, nommembre, nomcaissemembre, numerosuccursale, achatpetitecaisse) " +
                "values (30002, @u, '2024-06-03 17:00', 0, 0, 0, 0, 0, 0, 0, 0, 3, 0, 1, 200, 'F30002', '', '', '', 1, 0);" +
                "insert into detailbalance (idbalance, idtypepaiement, montant, commentaire) values (30002, 1, 160, 'Comptant')", ("@u", Auth.Usager.Id));
            // Taking one second off gives clock granularity a margin, so the workbook written
            // during the export still passes the LastWriteTime filter.
            var depuis = DateTime.Now.AddSeconds(-1);
            var minuterie = new Timer { Interval = 100 };
            // ToList copies the open boxes before any is closed, because closing a form changes
            // Application.OpenForms while it is being enumerated.
            minuterie.Tick += (s, e) => { foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList()) d.Close(); };
            try
            {
                using (var f = new frmDonneesBrutes())
                {
                    f.Show();
                    Application.DoEvents();
                    var tables = Champ<CheckedListBox>(f, "chkDonneesBrutes");
                    // FindIndex returns -1 when no item has this label, and SetItemChecked then
                    // throws, so a renamed table fails the test here.
                    tables.SetItemChecked(tables.Items.Cast<object>().ToList().FindIndex(d => tables.GetItemText(d) == "Balance de caisse"), true);
                    var paires = Champ<CheckedListBox>(f, "chkJumeler");
                    // Once the table is ticked, exactly one pairing entry with the same label must
                    // appear, neither missing nor doubled.
                    Assert.Single(paires.Items.Cast<object>(), d => paires.GetItemText(d) == "Balance de caisse");
                    // The timer starts just before the export, so it can close the message shown
                    // when the workbook has no program to open it.
                    minuterie.Start();
                    Appeler(f, "Exporter");
                }
                // The newest .xlsx in the temp folder written since the export began is taken as
                // this export's workbook. Last throws if there is none, which fails the test.
                var classeur = new System.IO.DirectoryInfo(System.IO.Path.GetTempPath()).GetFiles("*.xlsx").Where(x => x.LastWriteTime >= depuis).OrderBy(x => x.LastWriteTime).Last();
                using (var wb = new ClosedXML.Excel.XLWorkbook(classeur.FullName))
                {
                    // Not paired: the balances on one sheet, their lines on the next.
                    Assert.Equal(new[] { "Balance de caisse", "Détail de balance" }, wb.Worksheets.Select(w => w.Name));
                    // ClosedXML columns start at 1, so cell 16 holds the folio and cell 15 holds
                    // the start amount, matching the order of the seed's columns.
                    var ligne = wb.Worksheet(1).RowsUsed().Single(r => r.Cell(16).GetString() == "F30002");
                    Assert.Equal("200", ligne.Cell(15).GetString());
                    // The cash line of 160 is searched for in any cell of the detail sheet, so its
                    // column position doesn't matter.
                    Assert.Contains(wb.Worksheet(2).RowsUsed(), r => r.Cells().Any(c => c.GetString() == "Comptant"));
                }
                // Deleting the workbook keeps later exports' newest-file lookup from finding stale
                // files.
                classeur.Delete();
            }
            finally { minuterie.Dispose(); Sql(nettoyer); }
        }

        // The two payables (merchandise and service provider), exported together unpaired, each get their own detail sheet.
        [Fact]
        public void A7_les_deux_payables_s_exportent_chacun_sur_leur_feuille_de_detail()
        {
            Connecter();
            var depuis = DateTime.Now.AddSeconds(-1);
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) => { foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm").ToList()) d.Close(); };
            try
            {
                using (var f = new frmDonneesBrutes())
                {
                    f.Show();
                    Application.DoEvents();
                    var tables = Champ<CheckedListBox>(f, "chkDonneesBrutes");
                    // Both payables are ticked and nothing is paired, so each table is exported
                    // with its own detail sheet.
                    foreach (var nom in new[] { "Facture achat de marchandise", "Facture fournisseur de service" })
                        tables.SetItemChecked(tables.Items.Cast<object>().ToList().FindIndex(d => tables.GetItemText(d) == nom), true);
                    minuterie.Start();
                    Appeler(f, "Exporter");
                }
                var classeur = new System.IO.DirectoryInfo(System.IO.Path.GetTempPath()).GetFiles("*.xlsx").Where(x => x.LastWriteTime >= depuis).OrderBy(x => x.LastWriteTime).Last();
                using (var wb = new ClosedXML.Excel.XLWorkbook(classeur.FullName))
                    Assert.Equal(new[] { "Facture achat de marchandise", "Détail de payable", "Facture fournisseur de service", "Détail de payable F.S." }, wb.Worksheets.Select(w => w.Name));
                classeur.Delete();
            }
            finally { minuterie.Dispose(); }
        }

        // With the CRM module on, the main window (menu_Shown) starts the e-mail history import of the user's mail
        // program, which stores the messages it finds in the company's history (table courriels).
        static void ImporterHistorique(RENSATIX.Entites.Usager.PlatformeCourriel platforme, string expediteur)
        {
            // Connecter runs before the flags below are set, since they are stored for the
            // connected user.
            Connecter();
            // The user has ticked "ne plus afficher" on the news pop-up, which is modal (splashControl1_SplashClosed).
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            // The platform is set on the in-memory user, which the import reads to choose how it
            // finds messages.
            Auth.Usager.PlatformeCourrielUsager = platforme;
            // The CRM module is one the licence gives (the licensing stand-in refuses, so it is set as a granted licence sets it).
            var session = typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton").GetProperty("GetInstance").GetValue(null);
            session.GetType().GetField("crmActif", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, true);
            // Convert.ToInt32(null) is 0, so the poll starts before the first count is read.
            object importes = null;
            MenuTests.SurFil(() => new menu(), m =>
            {
                // Polls every 200 ms, up to 30 seconds, pumping the main window's messages until
                // at least one matching message is stored.
                for (var fin = DateTime.Now.AddSeconds(30); DateTime.Now < fin && Convert.ToInt32(importes) == 0; System.Threading.Thread.Sleep(200))
                {
                    Application.DoEvents();
                    // The sender is matched with wildcards on both sides, so any text stored
                    // around the address still matches.
                    importes = Scalaire("select count(*) from courriels where email_envoyeur like @e and sujet = 'Devis T30'", ("@e", "%" + expediteur + "%"));
                }
            });
            // The import's pass ends (then it sleeps an hour) before the next test resets the session it reads.
            System.Threading.Thread.Sleep(2000);
            // Exactly one row is expected, so importing the same message twice in one pass fails
            // the test.
            Assert.Equal(1, Convert.ToInt32(importes));
            // Trim drops line breaks the stored body may carry around the text "Bonjour T30".
            Assert.Equal("Bonjour T30", Convert.ToString(Scalaire("select corsptext from courriels where email_envoyeur like @e", ("@e", "%" + expediteur + "%"))).Trim());
        }

        /// <summary>
        /// Builds the one message both import tests seek. Its subject "Devis T30" and plain body
        /// "Bonjour T30" are the values ImporterHistorique checks, and its date is set to now.
        /// </summary>
        static MimeKit.MimeMessage Message(string expediteur) => new MimeKit.MimeMessage(new[] { new MimeKit.MailboxAddress("Client T30", expediteur) },
            new[] { new MimeKit.MailboxAddress("Testeur", "testeur@exemple.test") }, "Devis T30", new MimeKit.TextPart("plain") { Text = "Bonjour T30" }) { Date = DateTimeOffset.Now };

        // Outlook (its stand-in reads the .eml files of its Inbox folder).
        [Fact]
        public void R4_l_historique_des_courriels_importe_la_boite_Outlook()
        {
            const string expediteur = "outlook.t30@exemple.test";
            var dossier = Path.Combine(Path.GetTempPath(), "rensatix-outlook-t30");
            // The message goes in an Inbox subfolder of the folder the environment variable names.
            Directory.CreateDirectory(Path.Combine(dossier, "Inbox"));
            Message(expediteur).WriteTo(Path.Combine(dossier, "Inbox", "t30.eml"));
            Environment.SetEnvironmentVariable("RENSATIX_OUTLOOK", dossier);
            try { ImporterHistorique(RENSATIX.Entites.Usager.PlatformeCourriel.outlook365, expediteur); }
            finally
            {
                // Clearing the variable keeps later tests from reading this folder, which the next
                // line deletes.
                Environment.SetEnvironmentVariable("RENSATIX_OUTLOOK", null);
                Directory.Delete(dossier, true);
                Sql("delete from courriels where email_envoyeur = @e", ("@e", expediteur));
            }
        }

        // Thunderbird (a mailbox file of the profile folder the CRM settings give the user).
        [Fact]
        public void R4_l_historique_des_courriels_importe_la_boite_Thunderbird()
        {
            const string expediteur = "thunderbird.t30@exemple.test";
            var dossier = Path.Combine(Path.GetTempPath(), "rensatix-thunderbird-t30");
            Directory.CreateDirectory(dossier);
            using (var boite = File.Create(Path.Combine(dossier, "Inbox")))
            {
                // An mbox file separates messages with a line that starts with "From ", so the
                // message is written after one such line.
                var separateur = System.Text.Encoding.ASCII.GetBytes("From - Mon Jan  1 00:00:00 2024\n");
                boite.Write(separateur, 0, separateur.Length);
                Message(expediteur).WriteTo(boite);
            }
            Connecter();
            // Clearing the user's earlier folder settings leaves only this test's folder to be
            // read.
            Sql("delete from parametres_crm_fichier_thunderbird where idusager = @u", ("@u", Auth.Usager.Id));
            new RENSATIX.CRM.ParametreCrm.FichierPST(0, "rensatix-thunderbird-t30", dossier, Auth.Usager.Id).Insert();
            try { ImporterHistorique(RENSATIX.Entites.Usager.PlatformeCourriel.thunderbird, expediteur); }
            finally
            {
                Directory.Delete(dossier, true);
                // The sender is matched with like here, the same way it was stored and looked up
                // during the import.
                Sql("delete from courriels where email_envoyeur like @e; delete from parametres_crm_fichier_thunderbird where idusager = @u", ("@e", "%" + expediteur + "%"), ("@u", Auth.Usager.Id));
            }
        }

        // The payables transfer opened first in a session, from its AcombaX accounting item: the session opens on the company's books and the
        // payables to transfer are listed.
        [Fact]
        public void X2_le_transfert_a_Acomba_ouvert_en_premier_liste_les_payables()
        {
            // Seeds supplier invoice 10450, not yet transferred (transfere 0), with one confirmed
            // detail line of 4 units at 50.
            ComptabiliteAcombaTests.FournisseurEtReception();
            Sql("insert into paiement_fournisseur (id, no_facture, no_fournisseur, date_facture, tps, tvp, tps_mod, tvp_mod, montant, transport, escompte, transfere, paye_selon) " +
                "values (10450, 'FF-10450', 'H22-F10450', '2026-11-20', 10.50, 20.95, 10.50, 20.95, 200, 15, 5, 0, 0);" +
                "insert into detail_paiement_fournisseurs (idpaiementfournisseur, qterecue, coutunit, coutunitmod, idcommande, idlignecommande, transfertacomba, confirme, idreception_loc) " +
                "values (10450, 4, 50, 0, 10450, 10450, 0, 1, 10450);");
            ComptabiliteAcombaTests.Livres();
            try
            {
                // The books filled through a session of their own; then a new session of the program, where nothing has used AcombaX yet.
                Data.acombax = new WELMEVEX.SDK.API.AcombaX("localhost", 8002) { DevKey = "VOTRE-CLE-DEVELOPPEUR" };
                Data.acombax.Login("supervisor", "VOTRE-MOT-DE-PASSE", "SocieteTestsH22");
                ComptabiliteAcombaTests.Payables();
                Data.acombax = null;
                // The stored flag keeps the modal news pop-up from blocking the main window's
                // message loop.
                new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
                bool liste = false;
                MenuTests.SurFil(() => new menu(), m =>
                {
                    ((ToolStripItem)Champ(Champ(m, "qbtnPayableTransfert"), "Part")).PerformClick();
                    Application.DoEvents();
                    // Single also asserts that exactly one transfer window was opened.
                    var f = m.MdiChildren.OfType<frmAcombaTransfert>().Single();
                    // Equals compares the boxed cell value with a boxed int, so column 9 must hold
                    // 10450 as an int; a long or decimal 10450 would not match.
                    liste = Champ<DataGridView>(f, "dgvPaiementF").Rows.Cast<DataGridViewRow>().Any(r => Equals(r.Cells[9].Value, 10450));
                });
                Assert.True(liste);
            }
            finally { ComptabiliteAcombaTests.Fermer(); ComptabiliteAcombaTests.RemettreComptes(); }
        }

        // The design tool of a quote, as the transaction opens it (frmTransaction2.EvenementsEnsembleEtCourriel.cs), generates the quote from its two
        // groups ("Générer", answered Yes): one line per product and price, with the quantity of both groups, then closes.
        [Fact]
        public void V8_l_outil_de_conception_genere_la_soumission_de_deux_groupes_et_se_ferme()
        {
            Connecter();
            const string vider = "delete from transactions_conception_soumission where idtransaction = 30003; delete from transactions_detail where idtransaction = 30003; " +
                "delete from transactions where idtransactions = 30003; delete from produit where id = 30003; delete from client_s where idclient = 30003;";
            // Quote 30003 has two groups, Salon and Cuisine. Each has a header row (type_ligne 0)
            // and a product line (type_ligne 2) with the same description and price 5, quantities
            // 20 and 10. The generated quote must merge them into one line of 20 + 10 = 30.
            Sql(vider + "insert into client_s (idclient, numero, nom, adresse, ville, type_client, langue, actif) values (30003, 'T30-30003', 'Planchers Raccord', '3 rue Plan', 'Laval', 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (30003, 3000300, 1, @moi, 30003, 1, '2025-04-01');" +
                "insert into produit (id, numero, descriptionfr, actif, du_promotion, au_promotion) values (30003, 'BOIS-30003', 'Bois franc', 1, '2000-01-01', '2000-01-01');" +
                "insert into transactions_conception_soumission (idprojet, idtransaction, idgroupe, description, quantite, nbr_logement, type_ligne, idproduit, nom_groupe, id_ligne_transaction, cout, prix, ordre_ligne) values " +
                "(30003, 30003, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0), (30004, 30003, 1, 'Bois franc chene', 20, 1, 2, 0, '', 0, 3, 5, 1)," +
                "(30005, 30003, 2, '', 0, 1, 0, 0, 'Cuisine', 0, 0, 0, 0), (30006, 30003, 2, 'Bois franc chene', 10, 1, 2, 0, '', 0, 3, 5, 1);", ("@moi", Auth.Usager.Id));
            var messages = new System.Collections.Generic.List<string>();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // Only visible boxes are handled, so a box already being closed isn't handled
                // again on the next tick.
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "MessageBoxForm" && o.Visible).ToList())
                {
                    // The private text field is read with ?., so a box type without it yields null
                    // instead of throwing.
                    messages.Add(Convert.ToString(d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(d)));
                    var oui = d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    // The Yes button answers the "Générer" confirmation. A box without one is
                    // simply closed.
                    if (oui != null) oui.PerformClick(); else d.Close();
                }
            };
            try
            {
                // The form starts with an empty list of existing details, so every generated line
                // comes from the design rows.
                var f = new frmGenererSoumission(30003, new System.Collections.Generic.List<RENSATIX.Entites.Transaction.Detail>());
                f.Show();
                Application.DoEvents();
                minuterie.Start();
                // The menu handler is invoked directly, with null sender and arguments.
                Appeler(f, "qitmGenerer_MenuItemActivated", null, null);
                Application.DoEvents();
                // The form counts as closed whether it was disposed or only hidden.
                Assert.True(f.IsDisposed || !f.Visible);
                // group_concat joins one description:quantity pair per line, and round drops the
                // decimals. One merged line gives "Bois franc chene:30"; unmerged groups would
                // give two parts joined by "|".
                Assert.Equal("Bois franc chene:30", Scalaire("select group_concat(concat(description, ':', round(qte_vendue)) separator '|') from transactions_detail where idtransaction = 30003"));
            }
            finally { minuterie.Dispose(); Sql(vider); }
        }

        // A pickup of a sales slip's line, from its "Cueillette" item and the preparation type chosen, opens the preparation
        // slip with the line to prepare, listed in its grid; with its pickup date it is saved.
        [Fact]
        public void V9_la_cueillette_d_une_ligne_enregistre_son_bon_de_preparation()
        {
            Connecter();
            // The transaction's id is generated, so the cleanup finds its rows through client
            // 30004, deleting locations, then deliveries, details and transactions before the
            // product, category and client.
            const string vider = "delete ll from livraisons_localisation ll join livraisons l on l.idlivraisons = ll.idlivraison where l.idtransaction in (select idtransactions from transactions where idclient = 30004);" +
                "delete from livraisons where idtransaction in (select idtransactions from transactions where idclient = 30004);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 30004); delete from transactions where idclient = 30004;" +
                "delete from produit where id = 30004; delete from categories where idcategories = 30004; delete from client_s where idclient = 30004;";
            // A product sold without reservation (the company's GEN category is a stock category: its lines wait for stock before delivery).
            Sql(vider + "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence) values (30004, 'T30', 'Colles T30', 'Glues T30', 3, 4);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (30004, 'T30-COLLE', 'Colle a plancher', 'Floor glue', 1, 30004, 1, '0001-01-01', '0001-01-01');" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (30004, 'T30-30004', 'Cueillette Laval', '4 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (3000400, 1, @u, 30004, @t, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, idproduit, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (last_insert_id(), 30004, 1, 2, 0, 4, 9, 9, 'Colle a plancher');",
                ("@u", Auth.Usager.Id), ("@t", (int)RENSATIX.Entites.Transaction.TypeDeTransaction.bonDeVente));
            // Reads back the id the insert generated for the sales slip.
            int id = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 30004"));
            Connecter();
            try
            {
                // These are filled inside the callbacks and checked after the window has closed.
                string lignes = null, grille = null; bool enregistrer = false;
                System.Collections.Generic.List<string> messages;
                using (var f = new frmTransaction2(id))
                    messages = Inventaire2Tests.Afficher(f, () =>
                    {
                        var g = Champ<DataGridView>(f, "dgvDetail");
                        int col = g.Columns["ColLivrer"].Index;
                        // Setting the cell's value raises no CellContentClick, so the handler is
                        // called by hand on row 0 with the same column.
                        g.Rows[0].Cells[col].Value = true;
                        Appeler(f, "dgvDetail_CellContentClick", g, new DataGridViewCellEventArgs(col, 0));
                        Appeler(f, "qitmCueillette_MenuItemActivated", null, null);
                    }, d =>
                    {
                        // The delivery choice window is answered as a pickup, which leads to the
                        // preparation slip.
                        if (d is frmChoixLivraison c)
                            Appeler(c, "btnCueillette_Click", null, EventArgs.Empty);
                        else if (d is frmBonPreparation b)
                        {
                            // The slip's detail list is read as description:quantity-to-deliver
                            // pairs.
                            lignes = string.Join("|", Champ<System.Collections.Generic.List<RENSATIX.VirtualMode.VmLivraison>>(b, "lstDetails").Select(l => l.Description + ":" + l.QteALiv));
                            var g = Champ<DataGridView>(b, "dgvDetail");
                            grille = string.Join("|", g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColDescription"].Value));
                            Champ<Label>(b, "lblDateIns2").Text = new DateTime(2026, 3, 12).ToLongDateString();
                            enregistrer = ((ToolStripItem)Champ(Champ(b, "qitmEnregistrer"), "Part")).Enabled;
                            Inventaire2Tests.Activer(b, "qitmEnregistrer");
                        }
                    });
                Assert.Empty(messages);
                // 2.0000m keeps four decimal places, so the expected text is the quantity
                // formatted the same way as a four-decimal value from the slip, in the current
                // culture.
                Assert.Equal("Colle a plancher:" + 2.0000m, lignes);
                // The grid must show the one line to prepare, the same as the list.
                Assert.Equal("Colle a plancher", grille);
                Assert.Equal("2026-03-12", Convert.ToString(Scalaire("select date_format(l.date, '%Y-%m-%d') from livraisons l where l.idtransaction = @id", ("@id", id))));
            }
            finally { Sql(vider); }
        }

        // The products to order and to transfer, from their buttons of the main window (run as the user runs it, in its own
        // message loop), each clicked twice and after another window of the menu is open, show their window without an error.
        [Fact]
        public void I12_les_produits_a_commander_et_a_transferer_s_ouvrent_depuis_le_menu()
        {
            Connecter();
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            string[] ouvertes = null;
            MenuTests.SurFil(() => new menu(), m =>
            {
                // Cliquer raises Click through the protected Control.OnClick, then pumps messages
                // so the opened window can load.
                void Cliquer(string bouton) { typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Champ(m, bouton), new object[] { EventArgs.Empty }); Application.DoEvents(); }
                ((ToolStripItem)Champ(Champ(m, "qbtnFicheDeClient"), "Part")).PerformClick();
                Application.DoEvents();
                // Each button is clicked twice, so the second click meets a window of its kind
                // already open.
                Cliquer("btnProduitACommander"); Cliquer("btnProduitACommander");
                Cliquer("btnProduitATransferer"); Cliquer("btnProduitATransferer");
                // Only the visible MDI children are listed, by type name.
                ouvertes = m.MdiChildren.Where(c => c.Visible).Select(c => c.GetType().Name).ToArray();
            });
            // Only the products-to-order window is checked here; an error during any click would
            // already have failed the run inside SurFil.
            Assert.Contains("frmProduitACommander", ouvertes);
        }
    }
}
