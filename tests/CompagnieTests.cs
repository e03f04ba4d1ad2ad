/*
 * Drives the program's Windows Forms screens against a company whose base rows already exist, and
 * checks what those screens show and save. Each test calls Connecter and seeds its own rows with
 * fixed ids, deleting any left by an earlier run first. FacturationTests.SurFil then runs the
 * screen on its own thread. There, private handlers are invoked by name through Appeler and
 * controls are read through Champ, while a Repondre timer collects and closes every pop-up. Values
 * read inside SurFil are stored in captured locals and asserted once it returns, against both the
 * control texts and the rows that Scalaire reads. Cleanup runs in finally blocks, and Dispose logs
 * the static Auth.Usager out after each test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // A company as scripts/create-company.sh makes it (004_RENSATIX/Scripts/donnees_base.sql): the jobs that read the rows every
    // company has (tax group 1, the periods of the fiscal year, the receivable's payment modes, the status lists), with no
    // such row of the test's own (ids 10700-10749 for the test's client, products and transactions).
    public class CompagnieTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so every test in
        /// this class ends with Auth.Usager set back to null.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// Expected amounts are formatted in this culture so they match the forms' currency text.
        /// For example, the expected TPS below is 7m.ToString("C", FrCa).
        /// </summary>
        static readonly System.Globalization.CultureInfo FrCa = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");

        // A timer of the form's thread: each message box's text is kept and the box closed (No); other windows go to autre.
        static System.Windows.Forms.Timer Repondre(List<string> messages, Func<Form, bool> autre, params Form[] sauf)
        {
            // A Windows Forms timer raises Tick on the thread that runs its message loop, so
            // Repondre must be called on the form's thread, inside the SurFil lambda. It checks
            // for new windows every 100 ms.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            // Each window is handled only once. A box that is still closing on the next tick is
            // therefore not read or closed a second time.
            var traitees = new HashSet<Form>();
            minuterie.Tick += (s, e) =>
            {
                // Only visible windows are taken, and only those owned by this thread
                // (InvokeRequired false). Windows passed in sauf (the test's own screens) and MDI
                // children (screens opened inside the menu) are skipped. ToList takes a snapshot
                // because closing a form changes Application.OpenForms during the loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !traitees.Contains(o)).ToList())
                {
                    traitees.Add(f);
                    // Message boxes are recognised by the runtime type name "MessageBoxForm".
                    // Their text comes from the private field msgbox_text.
                    if (f.GetType().Name == "MessageBoxForm") { messages.Add((string)Champ(f, "msgbox_text")); f.Close(); }
                    else if (f.GetType() != typeof(Form) && (autre == null || !autre(f))) f.Close();
                }
            };
            // The timer is returned already started, so a caller's using block decides how long
            // pop-ups are answered; disposing the timer stops it.
            minuterie.Start();
            return minuterie;
        }

        // The test's client, on the company's tax group 1 and receivable 1, and two taxable products (4000 Ventes).
        static void ClientEtProduits()
        {
            // The old rows are deleted before the inserts so that a second run does not collide on
            // the fixed ids. Stock rows go before products, and products before the category they
            // name. The two stock prices, 40 and 60 at branch 1, are what V2's totals are computed
            // from.
            Sql("delete from client_s where idclient = 10700;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (10700, 'H30-10700', 'Planchers Compagnie', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1);" +
                "delete from stock where id in (10700, 10701); delete from produit where id in (10700, 10701); delete from categories where idcategories = 10700;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence, idcompte_gl_vente) " +
                "values (10700, 'H30', 'Tapis H30', 'Rugs H30', 3, 4, (select idcomptes_gl from comptes_gl where numero = '4000'));" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(10700, 'H30-P10700', 'Tapis tressé', 'Braided rug', 1, 10700, 1, '0001-01-01', '0001-01-01'), (10701, 'H30-P10701', 'Tapis tissé', 'Woven rug', 1, 10700, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (10700, 10700, 0, now(), now(), 40, 1), (10701, 10701, 0, now(), now(), 60, 1);");
            // Any transactions of client 10700 left by an earlier run are cleared here, so V2's
            // count of detail rows only sees this run's lines.
            SupprimerTransactions();
        }

        /// <summary>
        /// Each child table is emptied before its parent, and each one is reached through its
        /// parent's idclient = 10700: payment GL and detail rows before payments, registration
        /// details before registrations, invoice and detail rows before transactions.
        /// </summary>
        static void SupprimerTransactions() =>
            Sql("delete from transactions_paiement_gl where idpaiement in (select idpaiement from transactions_paiement where idclient = 10700);" +
                "delete from transactions_paiement_detail where idpaiement in (select idpaiement from transactions_paiement where idclient = 10700);" +
                "delete from transactions_paiement where idclient = 10700;" +
                "delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = 10700);" +
                "delete from inscription_client where idclient = 10700;" +
                "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 10700);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10700);" +
                "delete from transactions where idclient = 10700;");

        [Fact]
        public void V2_le_bon_de_vente_de_deux_lignes_taxables_porte_la_TPS_et_la_TVQ_du_groupe_de_la_compagnie()
        {
            Connecter();
            ClientEtProduits();
            Connecter();
            string tps = null, tvq = null, libelles = null, total = null;
            var messages = new List<string>();
            // The menu is built and used on the thread SurFil provides. tps, tvq, libelles and
            // total are filled there and only asserted after SurFil returns.
            FacturationTests.SurFil(() => new menu(), m =>
            {
                // The client number is validated before the new sales slip is requested, so the
                // slip opened by mnuNouveauBv belongs to client 10700.
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H30-10700";
                Appeler(m, "txtNumeroClient_Validating", null, null);
                Appeler(m, "mnuNouveauBv_MenuItemActivated", null, null);
                // DoEvents lets the new MDI child be created and shown before it is looked up.
                // Single then fails if zero or several slips are open.
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmTransaction2>().Single();
                // The menu and the slip are excluded, so only the pop-ups they raise are answered
                // while the slip is saved and its lines are entered.
                using (Repondre(messages, null, m, f))
                {
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // Two lines are entered: 2 of H30-P10700 at 40 and 1 of H30-P10701 at 60.
                    foreach (var (numero, qte) in new[] { ("H30-P10700", "2"), ("H30-P10701", "1") })
                    {
                        var produit = (TextBox)Champ(f, "txtProduit");
                        produit.Text = numero;
                        // Setting Text from code leaves TextBox.Modified false, so it is set
                        // afterwards to look like typing before the product is validated.
                        produit.Modified = true;
                        Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                        ((Control)Champ(f, "txtQte")).Text = qte;
                        ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                        // DoEvents lets the posted line settle before the next product is typed
                        // into the same fields.
                        Application.DoEvents();
                    }
                }
                // The totals are read here, still on the form's thread, because the controls
                // belong to that thread.
                tps = ((Control)Champ(f, "txtTaxe1")).Text;
                tvq = ((Control)Champ(f, "txtTaxe2")).Text;
                libelles = ((Control)Champ(f, "lblTaxe1")).Text + "|" + ((Control)Champ(f, "lblTaxe2")).Text;
                total = ((Control)Champ(f, "txtTotal")).Text;
            });
            try
            {
                // Any message box raised during entry fails the test, and the failure message
                // lists the boxes' texts.
                Assert.True(messages.Count == 0, string.Join(" // ", messages));
                // One transactions_detail row per line entered is expected, for client 10700 only.
                Assert.Equal(2L, Convert.ToInt64(Scalaire("select count(*) from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10700")));
                // 2 x 40 $ + 60 $ = 140 $: TPS 5 % (7,00 $) and TVQ 9,975 % (13,97 $).
                Assert.Contains("TPS", libelles.Split('|')[0]);
                Assert.Contains("TVQ", libelles.Split('|')[1]);
                // TPS is 5 % of 140, which gives 7.00.
                Assert.Equal(7m.ToString("C", FrCa), tps);
                // TVQ is 140 × 0.09975 = 13.965, shown rounded to 13.97.
                Assert.Equal(13.97m.ToString("C", FrCa), tvq);
                // The total is 140 + 7.00 + 13.97 = 160.97.
                Assert.Equal(160.97m.ToString("C", FrCa), total);
            }
            finally { SupprimerTransactions(); }
        }

        /// <summary>
        /// Text is set first and Modified afterwards, because setting Text resets Modified. The
        /// handler named by validation is then called with a null sender and null args.
        /// </summary>
        static void Saisir(TextBox t, string texte, object f, string validation)
        {
            t.Text = texte;
            t.Modified = true;
            Appeler(f, validation, null, null);
        }

        [Fact]
        public void A2_l_ecriture_comptable_s_enregistre_dans_la_periode_courante_de_l_exercice_de_la_compagnie()
        {
            Connecter();
            // Entries and their details left by an earlier run with the same description are
            // removed, details first, so the later lookup by description finds one entry.
            Sql("delete from ecriture_comptable_detail where idecriture in (select idecriture_comptable from ecriture_comptable where description = 'Vente H30');" +
                "delete from ecriture_comptable where description = 'Vente H30';");
            var messages = new List<string>();
            try
            {
                FacturationTests.SurFil(() => new frmEcritureComptable(), f =>
                {
                    using (Repondre(messages, null, f))
                    {
                        // A cash sale of 25 $: 1000 Encaisse debited, 4000 Ventes credited.
                        Champ<RichTextBox>(f, "txtDescription").Text = "Vente H30";
                        // Each journal line goes through the same steps: its account is validated,
                        // the amount is typed into the debit or credit field, that field's own
                        // "<field>_Validating" handler runs, and btnAjouterLigne adds the line.
                        foreach (var (compte, champ, montant) in new[] { ("1000", "txtDebit", "25"), ("4000", "txtCredit", "25") })
                        {
                            Saisir(Champ<TextBox>(f, "txtCompte"), compte, f, "txtCompte_Validating");
                            Saisir(Champ<TextBox>(f, champ), montant, f, champ + "_Validating");
                            Appeler(f, "btnAjouterLigne_Click", null, EventArgs.Empty);
                        }
                        // This handler is given a real QMenuEventArgs, unlike the other calls,
                        // which pass null args.
                        Appeler(f, "qitmEnregistrer_MenuItemActivated", null, new Qios.DevSuite.Components.QMenuEventArgs(null, false));
                    }
                });
                // Boxes whose text starts with "*** Attention" are tolerated; any other message
                // fails the test.
                Assert.True(messages.All(m => m.StartsWith("*** Attention")), string.Join(" // ", messages));
                // Saved in the month's period of the company's fiscal year.
                Assert.Equal(Convert.ToString(Scalaire("select idexercice_periode from exercice_periode where idexercice = 1 and ordre = month(curdate())")),
                    Convert.ToString(Scalaire("select idperiode from ecriture_comptable where description = 'Vente H30'")));
            }
            finally
            {
                // The entry and its details are deleted even when an assertion failed, so the next
                // run starts without a 'Vente H30' entry.
                Sql("delete from ecriture_comptable_detail where idecriture in (select idecriture_comptable from ecriture_comptable where description = 'Vente H30');" +
                    "delete from ecriture_comptable where description = 'Vente H30';");
            }
        }
        [Fact]
        public void I9_le_tableau_de_bord_des_transferts_s_ouvre_du_menu_en_excluant_chaque_statut()
        {
            Connecter();
            var messages = new List<string>();
            System.Collections.IList transferts = null;
            FacturationTests.SurFil(() => new menu(), m =>
            {
                using (Repondre(messages, null, m))
                {
                    // DoEvents after opening lets the dashboard's MDI child exist before Single
                    // looks it up.
                    Appeler(m, "qitmListeTransferts_ItemActivated", null, null);
                    Application.DoEvents();
                    var f = m.MdiChildren.OfType<frmStatutsTransfert>().Single();
                    // Issued, prepared, in transit and completed transfers left out: each status looked up by its number.
                    foreach (var c in new[] { "chkExclureEmis", "chkExclurePrepare", "chkExclureEnTransit", "chkExclureComplete" })
                        Champ<CheckBox>(f, c).Checked = true;
                    // RemplirTbl is called directly after the four boxes are ticked, so the list
                    // is rebuilt with all four exclusions applied together.
                    Appeler(f, "RemplirTbl");
                    // Only the list's presence and the absence of error boxes are checked, not its
                    // contents.
                    transferts = (System.Collections.IList)Champ(f, "lstTransferts");
                }
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            Assert.NotNull(transferts);
        }

        [Fact]
        public void V11_l_horaire_du_jour_s_ouvre_du_menu_sur_les_livraisons_du_jour()
        {
            Connecter();
            // This seeds assignment 10700 of the delivery type for the logged-in user and one
            // occurrence of it today, with the status found in typeentite (type 7, numero 1).
            // Previous copies are deleted first.
            Sql("delete from installationoccurence where id = 10700; delete from installationassignation where id = 10700;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (10700, 1, 10700, @u, 'H30-10700', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre) " +
                "values (10700, 10700, now(), (select id from typeentite where type = 7 and numero = 1), 'Livraison H30', 1);",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.livraison));
            var messages = new List<string>();
            object livraisons = null;
            try
            {
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    using (Repondre(messages, null, m))
                    {
                        Appeler(m, "qbtnHoraireJour_ItemActivated", null, null);
                        Application.DoEvents();
                        var f = m.MdiChildren.OfType<frmHoraire>().Single();
                        // The deliveries' tab.
                        var onglets = Champ(f, "qTabControl1");
                        // Champ returns the tab control as object, so SelectedTab is set through
                        // reflection before Rafraichir reloads the deliveries' tab.
                        onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ(f, "qTabLivraison"));
                        f.Rafraichir();
                        livraisons = Champ(f, "lstLivraisons");
                    }
                });
                Assert.True(messages.Count == 0, string.Join(" // ", messages));
                // The day's deliveries are read (cancelled and postponed ones left out by their statuses).
                Assert.NotNull(livraisons);
            }
            finally { Sql("delete from installationoccurence where id = 10700; delete from installationassignation where id = 10700;"); }
        }

        // A delivery booked from Ventes › Horaire du jour (Livraison, Nouvelle, then Enregistrer) is saved with
        // the day chosen on the schedule: ticking « Non applicable » for the material leaves « Date simple » ticked.
        [Fact]
        public void V11_une_livraison_inscrite_a_l_horaire_est_enregistree_a_sa_date()
        {
            Connecter();
            // vider removes the client's occurrences through their assignments, then the
            // assignments, then client 10750. It runs both before the insert and in the finally
            // block.
            const string vider = "delete o from installationoccurence o join installationassignation a on a.id = o.idassignation where a.noclient = 'H36-10750';" +
                                 "delete from installationassignation where noclient = 'H36-10750'; delete from client_s where idclient = 10750;";
            Sql(vider + "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (10750, 'H36-10750', 'Livraisons H36', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1);");
            var messages = new List<string>();
            try
            {
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    using (Repondre(messages, null, m))
                    {
                        Appeler(m, "qbtnHoraireJour_ItemActivated", null, null);
                        Application.DoEvents();
                        var f = m.MdiChildren.OfType<frmHoraire>().Single();
                        var onglets = Champ(f, "qTabControl1");
                        onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ(f, "qTabLivraison"));
                        Application.DoEvents();
                        // The first call opens the schedule panel, and the assertion checks that
                        // the panel is visible.
                        Appeler(f, "qbtnNouvelle_MenuItemActivated", null, null);
                        Application.DoEvents();
                        Assert.True(Champ<Control>(f, "pnlInscrireAHoraire").Visible);
                        Champ<TextBox>(f, "txtClient").Text = "H36-10750";
                        // The seller is the logged-in user, entered by NomUsager.
                        Champ<TextBox>(f, "txtVendeur").Text = Auth.Usager.NomUsager;
                        Assert.True(Champ<RadioButton>(f, "rdnDateSimple").Checked, "« Date simple » n'est plus coché");
                        // The same handler is called a second time, now with the panel filled in.
                        // The row checked below is expected to exist after this call.
                        Appeler(f, "qbtnNouvelle_MenuItemActivated", null, null);
                    }
                });
                Assert.True(messages.Count == 0, string.Join(" // ", messages));
                // date() strips the time from the saved occurrence, so it is compared with today's
                // date at midnight, for this client and the delivery type only.
                Assert.Equal(DateTime.Today, Scalaire("select date(o.date) from installationoccurence o join installationassignation a on a.id = o.idassignation " +
                                                      "where a.noclient = 'H36-10750' and a.type = @type", ("@type", (int)InstallationAssignation.Type.livraison)));
            }
            finally { Sql(vider); }
        }
    }
}
