/*
 * Drives the online-store screens against a store reached over HTTP and checks what they show and
 * save. Each screen runs on its own STA thread through SurFil. While the screen is shown, Repondre
 * answers or closes the windows it opens. Commander posts orders to the store's REST API after
 * Boutique has written the store's address and token into the online settings. The constructor
 * sets the thread culture to invariant, and Dispose restores it and clears the logged-in user, so
 * no test inherits either from another. Setup deletes rows by their fixed ids before inserting
 * them again, so a rerun starts from the same data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Entites;
using RENSATIX.Solvaria_Regroupement;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, the online store (Shopify Admin API stand-in): the "New arrivals" updates, the Shopify payments report
    // and an online order turned into a sales slip, on rows and orders the tests make (ids 10550-10599).
    public class BoutiqueEnLigneTests : IDisposable
    {
        /// <summary>
        /// The same value is written into the online settings by Boutique and sent in the
        /// access-token header by Commander, so the program and the tests authenticate to the store
        /// alike.
        /// </summary>
        const string Jeton = "jeton-des-tests";
        // The reports are read in the invariant culture (see RapportsVentesTests).
        readonly System.Globalization.CultureInfo culture = Thread.CurrentThread.CurrentCulture;
        public BoutiqueEnLigneTests() => Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Clearing Auth.Usager keeps the next test from running under the login that Connecter set
        /// here.
        /// </summary>
        public void Dispose() { Thread.CurrentThread.CurrentCulture = culture; Auth.Usager = null; }

        // A click on a toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item) => ((ToolStripItem)Champ(Champ(f, item), "Part")).PerformClick();

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // Shared with the thread's lambdas. A failure inside surAffichage is kept over a later
            // one from Application.Run (erreur ?? e), because it is the one that explains the
            // test's failure.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    // The form is created on the STA thread so that its handle belongs to the
                    // message loop started below.
                    var f = creer();
                    // DoEvents first lets pending load and layout messages through. Closing in
                    // finally ends Application.Run even when the action throws, so the thread
                    // exits instead of waiting for the timeout.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // Windows Forms needs a single-threaded apartment for its dialogs and some controls.
            fil.SetApartmentState(ApartmentState.STA);
            // If the window never closes, the thread is still running after the timeout; as a
            // background thread it does not keep the test process alive.
            fil.IsBackground = true;
            fil.Start();
            // The wait is 90 seconds; a modal dialog nobody answers lands here as a
            // TimeoutException instead of hanging the run.
            if (!fil.Join(90000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The error was caught on another thread, so its full text, stack included, goes into
            // the message of the exception thrown on the test thread.
            if (erreur != null) throw new Exception(erreur.ToString(), erreur);
        }

        // A timer of the form's thread hands every new visible window to repondre (false: it is closed).
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            // A Windows Forms timer ticks on the thread that created it, so this must be called
            // from the screen's own thread (inside surAffichage); it fires every 100 ms, also
            // inside the loops of modal dialogs.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // ToList takes a snapshot because repondre may close forms while the list is
                // walked. MDI children, previews and the forms in sauf are never handed over, so
                // the screen under test and a report preview stay open. A window for which
                // repondre returns true is handed over again on every tick, which is why callers
                // keep flags to act only once.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !sauf.Contains(o) && !o.IsMdiChild && !(o is frmPrint)).ToList())
                    if (!repondre(f)) f.Close();
            };
            minuterie.Start();
            // The caller must dispose the timer to stop the answers before its screen closes.
            return minuterie;
        }

        /// <summary>
        /// Each row becomes its cell values joined by "|", with null cells as "": cells False,
        /// 10550, a description, a date and null give "False|10550|description|date|", the trailing
        /// "|" the G3 assertions expect.
        /// </summary>
        static string[] Lignes(DataGridView g) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();

        // The report of the preview (frmPrint) the screen opened, as text of its PDF; the preview is closed.
        static string ApercuOuvert()
        {
            // Takes the last preview in OpenForms; it throws if no preview is open.
            var apercu = Application.OpenForms.OfType<frmPrint>().Last();
            try
            {
                // The export goes to memory. Position is reset to 0 so PdfReader reads from the
                // start; Import mode only reads the document.
                var pdf = new MemoryStream();
                ((DevExpress.XtraReports.UI.XtraReport)Champ(apercu, "rapport")).ExportToPdf(pdf);
                pdf.Position = 0;
                // Textes collects every string operand of each page's content stream, in order,
                // joined by "|".
                return string.Join("|", PdfReader.Open(pdf, PdfDocumentOpenMode.Import).Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
            }
            finally { apercu.Close(); apercu.Dispose(); }
        }

        // The company's online store is the stand-in; an order is placed in it as the store's checkout does (REST).
        static void Boutique() =>
            Sql("update parametre_en_ligne set url = @url, api_password = @jeton where idparametre = 1;", ("@url", AdresseShopify), ("@jeton", Jeton));

        /// <summary>
        /// The anonymous object is wrapped as {"order": ...}. A failed post fails the test with the
        /// store's response body. The created order is returned, so tests can read the id and
        /// order_number the store assigned.
        /// </summary>
        static JObject Commander(object commande)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Shopify-Access-Token", Jeton);
                var reponse = client.PostAsync(AdresseShopify + "/admin/api/2024-01/orders.json",
                    new StringContent(JObject.FromObject(new { order = commande }).ToString(), Encoding.UTF8, "application/json")).Result;
                Assert.True(reponse.IsSuccessStatusCode, reponse.Content.ReadAsStringAsync().Result);
                // Result blocks the test thread until the body is read.
                return (JObject)JObject.Parse(reponse.Content.ReadAsStringAsync().Result)["order"];
            }
        }

        /// <summary>
        /// The program's message box yields its message text, and any other window its type name,
        /// so an unexpected window shows up readably in the failure list.
        /// </summary>
        static string Texte(Form boite) => boite.GetType().Name == "MessageBoxForm" ? (string)Champ(boite, "msgbox_text") : boite.GetType().Name;

        [Fact]
        public void I12_la_commande_en_ligne_montree_devient_un_bon_de_vente_du_client_choisi_avec_ses_lignes_et_son_paiement_une_fois_le_mode_de_paiement_parametre()
        {
            // Logs in before the setup so the first Sql and Scalaire calls run against the test
            // company.
            Connecter();
            Boutique();
            // Kept to restore the online-sales mode in finally.
            object enLigne = Scalaire("select enligne from parametre limit 1");
            // True when the default receivable has no mode-3 row yet, that is, when the setup's
            // conditional insert will add it; only then does finally delete it.
            bool modeAjoute = Convert.ToInt32(Scalaire("select count(*) from recevable_mode_paiement where idmode_paiement = 3 and idrecevable = 1")) == 0;
            try
            {
                // The merchant sells through its own store; online sales are paid by credit card (mode 3, its account 1000 Encaisse
                // under the default receivable) and the online sales have their salesperson (24). The buyer is a client of the company,
                // the product is the store's product 10550 (stock_en_ligne), and the period of today is open.
                Sql("update parametre set enligne = @marchand;" +
                    "delete from usager where id = 10550; insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, novendeur, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite) " +
                    " values (10550, 'vendeur10550', 1, 'Web', 'Vendeur', 1, '24', 'vendeur10550@exemple.test', '', 0, 0, 1, 0, 0);" +
                    "update parametre_en_ligne set idmode_paiement = 0, idvendeur_defaut = 10550;" +
                    "insert into recevable_mode_paiement (idmode_paiement, idrecevable, idcompte_gl, actif) select 3, 1, (select idcomptes_gl from comptes_gl where numero = '1000'), 1 from dual " +
                    " where not exists (select 1 from recevable_mode_paiement where idmode_paiement = 3 and idrecevable = 1);" +
                    // The client's receivable, whose deposits (payments before the invoice) go to 1200 Comptes clients.
                    "delete from recevable_mode_paiement where idrecevable = 10550; delete from recevable where idrecevable = 10550;" +
                    "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, idcompte_depot, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                    " values (10550, 10550, 'Recevable H24', (select idcomptes_gl from comptes_gl where numero = '1200'), (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1);" +
                    "insert into recevable_mode_paiement (idmode_paiement, idrecevable, idcompte_gl, actif) values (3, 10550, (select idcomptes_gl from comptes_gl where numero = '1000'), 1);" +
                    "delete from client_s where idclient = 10550; insert into client_s (idclient, numero, prenom, nom, type_client, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                    " values (10550, 'H24-10550', 'Marie', 'Lavoie-H24', 0, '12 rue des Érables', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 10550, 0, 1);" +
                    "delete from transactions_paiement_gl where idpaiement in (select idpaiement from transactions_paiement where idclient = 10550);" +
                    "delete from transactions_paiement_detail where idtransaction in (select idtransactions from transactions where idclient = 10550);" +
                    "delete from transactions_paiement where idclient = 10550;" +
                    "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10550); delete from transactions where idclient = 10550;" +
                    "delete from stock_en_ligne where idstock = 10550; delete from stock where id = 10550; delete from produit where id = 10550;" +
                    "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, actif, du_promotion, au_promotion) values (10550, 'H24-P10550', 'Tapis berbère', 'Berber rug', 1, 1, '0001-01-01', '0001-01-01');" +
                    "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, coutachat, idsuccursale) values (10550, 10550, 0, now(), now(), 220, 90, 1);" +
                    "insert into stock_en_ligne (idstock, shopify_id) values (10550, 9910550);" +
                    "delete from exercice_periode where idexercice_periode = 10550; delete from exercice where idexercice = 10550;" +
                    "insert into exercice (idexercice, numero, description, debut, fin, numajust, numouv, fermer) values (10550, 10550, 'H24', date_sub(curdate(), interval 1 month), date_add(curdate(), interval 1 month), 0, 0, 0);" +
                    "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values (10550, 10550, 1, date_sub(curdate(), interval 1 month), date_add(curdate(), interval 1 month), 'H24', 0);",
                    ("@marchand", (int)Parametre.VentesEnLigne.parLeMarchand));
                // Logging in again drops the session cache, so whatever it holds is rebuilt after
                // the setup's changes.
                Connecter();
                // The buyer's order in the store: 2 rugs at 200 $ plus taxes, paid by card, to be picked up.
                var commande = Commander(new
                {
                    email = "marie@exemple.test", contact_email = "marie@exemple.test",
                    customer = new { first_name = "Marie", last_name = "Lavoie-H24", default_address = new { address1 = "12 rue des Érables", city = "Laval" } },
                    billing_address = new { address1 = "12 rue des Érables", city = "Laval", phone = "450-555-0155" },
                    line_items = new[] { new { title = "Tapis berbère", sku = "H24-P10550", price = "200.00", quantity = 2, product_id = 9910550L } },
                    tax_lines = new[] { new { title = "TPS", price = "20.00", rate = "0.05" }, new { title = "TVQ", price = "39.90", rate = "0.09975" } },
                    transactions = new[] { new { kind = "sale", amount = "459.90" } }
                });
                // The store's id for the order; the saved slip must carry it in
                // idcommande_en_ligne.
                long idCommande = (long)commande["id"];
                // The order as the screens that list the store's orders read it.
                var enCours = new GetDatabase().GetShopifyAPI.GetCommandeEnLigne(idCommande, new Parametre(), ShopifySync.Synchronisation.Boutique.boutiquePrincipal);
                // Collects the text of every unexpected window, every error of the save and any
                // search row that is not the buyer's; the test requires it to be empty at the end.
                var messages = new List<string>();
                // Filled on the screen's thread and read here after SurFil has joined that thread.
                string[] refus = null, affiche = null, produits = null, bon = null;
                SurFil(() => new frmInfoCommandeEnLigne(enCours), f =>
                {
                    affiche = new[] { "lblNoCommande", "lblSousTotal", "lblTotal", "lblPaiementNet", "lblClient", "lblMethodeExpedition" }.Select(l => ((Label)Champ(f, l)).Text).ToArray();
                    produits = Lignes((DataGridView)Champ(f, "dgvProduits"));
                    // Flags, because Repondre hands the same open window over on every tick.
                    bool choisi = false, enregistre = false;
                    var minuterie = Repondre(d =>
                    {
                        // The client search opens on the buyer's name (searched as the name box's typing does): the found client is chosen.
                        if (d is RENSATIX.Comptabilite.frmRechercheClient r)
                        {
                            // The grid is read only after RemplirTbl has filled it below.
                            var grille = (DataGridView)Champ(r, "dgvClient");
                            if (choisi) return true;
                            choisi = true;
                            // RemplirTbl is private and overloaded, so it is looked up by its
                            // single bool parameter.
                            r.GetType().GetMethod("RemplirTbl", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(bool) }, null).Invoke(r, new object[] { true });
                            // A search that also returns other clients fails the test through
                            // these rows.
                            messages.AddRange(Lignes(grille).Where(l => !l.Contains("Marie Lavoie-H24")));
                            // The first row is selected before the selection handler runs, as a
                            // user's click would do.
                            grille.Rows[0].Selected = true;
                            Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                            return true;
                        }
                        // The sales slip of the order, saved once, then closed.
                        if (d is frmTransaction2 t)
                        {
                            // The slip is saved only once, and only after the client was chosen
                            // from the search.
                            if (choisi && !enregistre)
                            {
                                // Set before posting the save, so the next ticks leave this slip
                                // alone.
                                enregistre = true;
                                // Read before saving, while the fields still show what the order
                                // filled in.
                                bon = new[] { "txtClient", "txtVendeur", "txtCommandeClient" }.Select(c => ((Control)Champ(t, c)).Text).ToArray();
                                // Posted: the message boxes of the save must not block this timer.
                                t.BeginInvoke((Action)(() =>
                                {
                                    // A reflected call wraps the method's error in a
                                    // TargetInvocationException, hence InnerException.
                                    try { Appeler(t, "qitmEnregistrer_MenuItemActivated", null, null); }
                                    catch (Exception ex) { messages.Add(ex.InnerException?.ToString() ?? ex.ToString()); }
                                    // Closed whether the save succeeded or not, so the screen can
                                    // go on.
                                    t.Close();
                                }));
                            }
                            // True keeps the slip open until the posted save closes it.
                            return true;
                        }
                        // Any other window is recorded and then closed by Repondre.
                        messages.Add(Texte(d));
                        return false;
                    }, f);
                    // Without a payment method for online sales the slip is refused; a user without access to the system settings is told so.
                    Auth.Usager.Permissions.Systeme = false;
                    // The message boxes are modal: the timer ticks inside their loops and closes
                    // them, so this click returns after both refusals were recorded.
                    Activer(f, "qitmBonDeVente");
                    // Restored so the second click runs with access to the system settings.
                    Auth.Usager.Permissions.Systeme = true;
                    // The refusals are taken apart and the list cleared, so the second round must
                    // produce no message at all.
                    refus = messages.ToArray();
                    messages.Clear();
                    // With mode 3 as the online payment method, the second click goes through
                    // search, slip and save.
                    Sql("update parametre_en_ligne set idmode_paiement = 3");
                    Activer(f, "qitmBonDeVente");
                    // Stopped before the screen closes so no tick touches disposed windows.
                    minuterie.Dispose();
                });
                Assert.Equal(new[] { "Vous devez enregistrer un mode de paiement par défaut pour les ventes en ligne (Paramètres système, onglet « Ventes en ligne »)",
                    "Vous n'êtes pas autorisé à accéder aux paramètres système. Svp communiquer avec un usager qui possède cet accès." }, refus);
                Assert.True(messages.Count == 0, string.Join(" // ", messages));
                // What the order window showed.
                Assert.Equal(new[] { "Commande Shopify # " + commande["order_number"], 400m.ToString("C"), 459.90m.ToString("C"), 459.90m.ToString("C"), "Marie Lavoie-H24", "Cueillette en magasin" }, affiche);
                // One row: the product number, its description, a quantity of 2.00 and the order's
                // unit price of 200.
                Assert.Equal(new[] { "H24-P10550|Tapis berbère|2.00|" + 200m.ToString("C") }, produits);
                // The salesperson is the user set as idvendeur_defaut, and the client is the one
                // chosen in the search.
                Assert.Equal(new[] { "H24-10550", "vendeur10550", "Commande en ligne # " + commande["order_number"] }, bon);
                // The sales slip of the client carries the order, its line (the store's product) and the card payment of the order's total.
                Assert.Equal("2|10550|" + idCommande + "|Commande en ligne # " + commande["order_number"], Convert.ToString(Scalaire(
                    "select concat_ws('|', type_transaction, idusager_vendeur, idcommande_en_ligne, commande_client) from transactions where idclient = 10550")));
                // The price is the order's 200, not the stock's 220; the cost 90 is the stock's
                // coutachat.
                Assert.Equal("10550|10550|2.0000|200.00|90.00|Tapis berbère", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', d.idproduit, d.idstock, d.qte_vendue, d.prix, d.cout, d.description)) from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10550 and d.idproduit is not null")));
                // The payment is the order's total, 400 + 20 + 39.90 = 459.90, made with mode 3
                // and flagged as a store payment.
                Assert.Equal("3|459.9000|1", Convert.ToString(Scalaire("select concat_ws('|', idmode_paiement, montant, shopify_payment) from transactions_paiement where idclient = 10550")));
                // Its ledger lines: the card payment's account (1000 Encaisse) against the client's deposits (1200).
                Assert.Equal("1000|459.9000,1200|459.9000", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', c.numero, abs(g.montant)) order by c.numero) from transactions_paiement_gl g join comptes_gl c on c.idcomptes_gl = g.idcompte join transactions_paiement p on p.idpaiement = g.idpaiement where p.idclient = 10550")));
            }
            finally
            {
                // Restores the settings and removes the period. The mode-3 row goes only if this
                // test added it. Client, product and transaction rows stay behind until the next
                // run's setup deletes them.
                Sql("update parametre set enligne = @e; update parametre_en_ligne set idmode_paiement = 0, idvendeur_defaut = 0;" +
                    (modeAjoute ? "delete from recevable_mode_paiement where idmode_paiement = 3 and idrecevable = 1;" : "") + "delete from exercice_periode where idexercice_periode = 10550; delete from exercice where idexercice = 10550;", ("@e", enLigne));
            }
        }

        [Fact]
        public void G3_cocher_une_mise_a_jour_de_nouveaux_produits_la_retient_pour_la_page_Nouveautes()
        {
            Connecter();
            // Two updates with the same dates: one of new products, one of price changes, which
            // the screen must not list.
            Sql("delete from inventaire_update where idinventaire_update in (10550, 10551);" +
                "insert into inventaire_update (idinventaire_update, date_creation, date_debut, description, type_update) values " +
                "(10550, '2026-03-01', '2026-03-02', 'H24 nouveautés printemps', @nouveau), (10551, '2026-03-01', '2026-03-02', 'H24 prix printemps', @prix);",
                ("@nouveau", (int)InventaireUpdate.TypeUpdate.nouveau), ("@prix", (int)InventaireUpdate.TypeUpdate.modification));
            string[] avant = null, apres = null;
            // The menu runs as the main form and hosts the screen as an MDI child.
            SurFil(() => new menu(), m =>
            {
                // DoEvents lets the new child finish loading before it is looked up.
                Appeler(m, "qitmParametrerNouveauProduit_ItemActivated", null, null);
                Application.DoEvents();
                // Single fails if the screen opened twice or not at all.
                var f = m.MdiChildren.OfType<frmSynchronisationNouveauxProduits>().Single();
                var grille = (DataGridView)Champ(f, "dgvSynchro");
                avant = Lignes(grille);
                // The box of the update ticked (the grid's content click).
                int ligne = Array.FindIndex(avant, l => l.Contains("|10550|"));
                // The handler gets the tick box column's index, as a click in that cell would give
                // it.
                Appeler(f, "dgvSynchro_CellContentClick", grille, new DataGridViewCellEventArgs(((DataGridViewColumn)Champ(f, "ColSelectionne")).Index, ligne));
                apres = Lignes(grille);
            });
            // Only the new-products updates are listed, dated by their start until they are synchronised.
            Assert.Contains("False|10550|H24 nouveautés printemps|" + new DateTime(2026, 3, 2).ToShortDateString() + "|", avant);
            // The price-change update is not listed.
            Assert.DoesNotContain(avant, l => l.Contains("|10551|"));
            Assert.Contains("True|10550|H24 nouveautés printemps|" + new DateTime(2026, 3, 2).ToShortDateString() + "|", apres);
            // Ordered by id, "1|0" means the click saved the flag of the listed update to the
            // database and left the other one untouched.
            Assert.Equal("1|0", Convert.ToString(Scalaire("select group_concat(synchroniser_nouveau_produits order by idinventaire_update separator '|') from inventaire_update where idinventaire_update in (10550, 10551)")));
        }

        [Fact]
        public void G4_le_rapport_des_paiements_Shopify_liste_les_paiements_de_la_periode()
        {
            Connecter();
            Boutique();
            // Orders from earlier runs remain in the store, so the names carry a per-run suffix
            // and the assertions look only at this run's orders.
            string n = (DateTime.Now.Ticks % 1000000).ToString();
            // A captured card payment and its partial refund in March; a payment of February; a cash payment at the store (manual).
            Commander(new
            {
                name = "#H24A" + n, line_items = new[] { new { title = "Tapis persan", price = "100.00", quantity = 1 } }, tax_lines = new[] { new { title = "TPS", price = "15.00" } },
                transactions = new object[] {
                    new { kind = "authorization", amount = "115.00", processed_at = "2026-03-09T12:00:00" },
                    new { kind = "capture", amount = "115.00", processed_at = "2026-03-10T12:00:00" },
                    new { kind = "refund", amount = "15.00", processed_at = "2026-03-12T12:00:00" } }
            });
            // Paid in February, before the searched month, so it must not be listed.
            Commander(new { name = "#H24B" + n, line_items = new[] { new { title = "Carpette", price = "50.00", quantity = 1 } }, transactions = new[] { new { kind = "sale", amount = "50.00", processed_at = "2026-02-20T12:00:00" } } });
            // A manual gateway, a payment made at the store, which the report leaves out.
            Commander(new { name = "#H24C" + n, line_items = new[] { new { title = "Paillasson", price = "30.00", quantity = 1 } }, transactions = new[] { new { kind = "sale", amount = "30.00", gateway = "manual", processed_at = "2026-03-11T12:00:00" } } });
            string texte = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmPmtsShopifyRegroupement_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmPaiementsShopify>().Single();
                ((ControlesRensatix.ChoixDate)Champ(f, "dtpDu")).Date = new DateTime(2026, 3, 1);
                ((ControlesRensatix.ChoixDate)Champ(f, "dtpAu")).Date = new DateTime(2026, 3, 31);
                ((Button)Champ(f, "btnRechercher")).PerformClick();
                Activer(f, "qitmRapport");
                // Lets the preview opened by the report item finish showing before it is read.
                Application.DoEvents();
                texte = ApercuOuvert();
            });
            Assert.Contains("PAIEMENTS SHOPIFY", texte);
            Assert.Contains("Du " + new DateTime(2026, 3, 1).ToLongDateString() + " au " + new DateTime(2026, 3, 31).ToLongDateString(), texte);
            // Each row lists order, date, kind in capitals, status, the order total of 115, the
            // transaction's amount and the subtotal of 100.
            Assert.Contains("#H24A" + n + "|2026-03-10|CAPTURE|Autorisé|115.00|115.00|100.00", texte);
            Assert.Contains("#H24A" + n + "|2026-03-12|REFUND|Autorisé|115.00|15.00|100.00", texte);
            // The authorization is not listed; only its capture and the refund are.
            Assert.DoesNotContain("AUTHORIZATION", texte);
            Assert.DoesNotContain("#H24B" + n, texte);
            Assert.DoesNotContain("#H24C" + n, texte);
        }
    }
}
