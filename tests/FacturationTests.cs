/*
 * Tests that drive the application's billing windows and data layer against a live database. Each
 * test first deletes and then inserts its own rows under fixed ids, so it can be run again after a
 * failure. Most tests open a window through SurFil on a dedicated STA thread. Repondre's timer
 * answers or closes the dialogs that window raises. Fields and handlers are reached through Champ
 * and Appeler by member name. Values are copied into locals, and after the window closes the test
 * asserts on them and on SQL read-backs. Auth holds the signed-in user and branch as static state
 * shared across tests, so Connecter is called before seeding and again after it when the window
 * must see the new rows.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, sales tab, the first commit's own jobs: the transactions panel, a new sales slip with its saved lines and its profitability,
    // invoicing a sales slip, a payment on its invoice, the downgrade of a paid invoice and the inventory history, each from the menu or toolbar item the user clicks,
    // on rows the test inserts (ids 10150-10199).
    public class FacturationTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test and disposes it afterwards, so clearing the
        /// signed-in user here keeps one test's login from carrying into the next.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// The click is posted with BeginInvoke, so it runs from the control's message queue after
        /// the current handler returns (usually the answering timer's Tick), not inside it.
        /// </summary>
        internal static void Cliquer(Control c, string bouton) => c.BeginInvoke((Action)(() => ((Button)Champ(c, bouton)).PerformClick()));

        /// <summary>
        /// Expected amounts are formatted with this culture, and SurFil gives the window's thread
        /// the same culture, so a value such as 148m yields the same currency string the window
        /// shows in its boxes.
        /// </summary>
        static readonly System.Globalization.CultureInfo FrCa = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        internal static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // The error is captured because an exception thrown on the worker thread would never
            // reach the test thread. The catch below only fills it when it is still empty, so the
            // first failure is the one reported.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    // The form is created on the new thread, so its handle and controls belong to
                    // that thread's message loop.
                    var f = creer();
                    // Shown fires once the window is displayed. DoEvents flushes pending load and
                    // layout messages before the test's action runs. The finally closes and
                    // disposes the form whatever the action did, which ends Application.Run and
                    // lets the thread finish.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // The culture is set before Start, so amounts parsed and formatted inside the window
            // follow fr-CA like the expected strings built with FrCa.
            fil.CurrentCulture = fil.CurrentUICulture = FrCa;
            // Windows Forms controls and modal dialogs need a single-threaded apartment, and the
            // apartment state can only be set before the thread starts.
            fil.SetApartmentState(ApartmentState.STA);
            // As a background thread, a window that never closes does not keep the test process
            // alive after the run.
            fil.IsBackground = true;
            fil.Start();
            // The limit is sixty seconds. A modal dialog that nobody answers keeps the loop
            // running, and the test then fails with this timeout instead of blocking the whole
            // run.
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The error is re-thrown on the test thread with the original as its inner exception,
            // so xUnit reports the window's failure and keeps its stack.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers the modal windows it opens (false closes the window).
        internal static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            // A Windows Forms timer ticks on the thread that creates it, here the window's thread
            // when called from a SurFil action. Its ticks still arrive while a modal dialog runs
            // its own nested loop. Every 100 ms it looks at the open forms.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            // Forms already handed to the callback are remembered. A dialog that stays open after
            // a true answer, such as one driven by a posted BeginInvoke, is then not answered a
            // second time on the next tick.
            var traitees = new System.Collections.Generic.HashSet<Form>();
            minuterie.Tick += (s, e) =>
            {
                // Only visible forms owned by this thread are candidates. Forms listed in sauf
                // (the main and transaction windows in these tests), MDI children and forms
                // already seen are skipped. ToList takes a snapshot because closing a form changes
                // Application.OpenForms during the loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !traitees.Contains(o)).ToList())
                {
                    traitees.Add(f);
                    // A false answer closes the form, so an unexpected message box is recorded by
                    // the caller's callback and dismissed instead of hanging the test.
                    if (!repondre(f)) f.Close();
                }
            };
            minuterie.Start();
            // The caller disposes the returned timer when its scenario ends, which stops further
            // ticks before SurFil closes the window.
            return minuterie;
        }

        // Mono's message box: its text and a click on Yes.
        internal static string Texte(Form boite) => boite.GetType().Name == "MessageBoxForm" ? (string)Champ(boite, "msgbox_text") : boite.GetType().Name;
        /// <summary>
        /// The Yes button is matched by its DialogResult or by its caption with the '&amp;'
        /// mnemonic marker removed. First throws when the box has neither button, and that throw
        /// fails the test through SurFil.
        /// </summary>
        internal static void Oui(Form boite) => boite.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes").PerformClick();

        /// <summary>
        /// Each row becomes the listed cells joined by '|', and Convert.ToString turns an empty
        /// cell into an empty string. For example, a slip without an invoice number reads
        /// "10151||Panneau Vimont|Bon de vente".
        /// </summary>
        static string[] Lignes(DataGridView g, params string[] colonnes) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", colonnes.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();

        // The list marks in a worker thread the transactions paid in full (all of them here): it is let finish, so that it
        // does not rebuild the session cache (Singleton) alongside the next test.
        internal static void AttendrePayeEnEntier(frmLstTransacMenuPrin liste)
        {
            // The wait is bounded to 30 seconds and ends without failing. An empty list returns at
            // once, because Any then finds no unpaid transaction.
            var fin = DateTime.Now.AddSeconds(30);
            // The field is read again on every pass, so if the window assigns a new list (a new
            // page), that new list is the one checked.
            while (((System.Collections.Generic.List<Transaction>)Champ(liste, "lstTransactions")).Any(t => !t.PayeEnEntier) && DateTime.Now < fin)
                Thread.Sleep(50);
        }

        /// <summary>
        /// The row is deleted before it is inserted, so the fixed id can be reused on every run.
        /// Only the id, number and name vary between callers; the address and the references to
        /// country, province, tax group, payment term and receivable are the same for all.
        /// </summary>
        internal static void Client(int id, string numero, string nom)
        {
            Sql("delete from client_s where idclient = @id; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (@id, @n, @nom, '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1)", ("@id", id), ("@n", numero), ("@nom", nom));
        }

        // A rug sold without reservation, its sales going to the GL account 4000 Ventes.
        internal static void Produit(int id, string numero)
        {
            // Rows are removed child first (stock, product, category) and then recreated. The
            // category takes the product's id and gets the account numbered 4000 through a
            // subquery. The stock row gives a retail price of 40, which the new-slip test types as
            // its price.
            Sql("delete from stock where id = @id; delete from produit where id = @id; delete from categories where idcategories = @id;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence, idcompte_gl_vente) " +
                "values (@id, @n, 'Tapis H16', 'Rugs H16', 3, 4, (select idcomptes_gl from comptes_gl where numero = '4000'));" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (@id, @n, 'Tapis tressé', 'Braided rug', 1, @id, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (@id, @id, 0, now(), now(), 40, 1);", ("@id", id), ("@n", numero));
        }

        /// <summary>
        /// The client's ledger entries go first, then invoices and lines, then the transactions,
        /// dependants always before the rows they reference. Payment tables are not touched here,
        /// so tests that record payments clear those tables themselves beforehand.
        /// </summary>
        internal static void SupprimerTransactions(int idClient) =>
            Sql("delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = @c);" +
                "delete from inscription_client where idclient = @c;" +
                "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = @c);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = @c);" +
                "delete from transactions where idclient = @c;", ("@c", idClient));

        [Fact]
        public void V1_le_panneau_des_transactions_liste_celles_du_client_par_type_et_ouvre_la_selectionnee()
        {
            // Signing in comes first because the seeding below uses Auth.Usager.Id as the sales
            // rep of each transaction.
            Connecter();
            Client(10150, "H16-10150", "Panneau Vimont");
            SupprimerTransactions(10150);
            // A quote, a sales slip and an invoice of the client (one line of 2 x 50 $ each).
            foreach (var (reference, type) in new[] { (10150, 1), (10151, 2), (10152, 3) })
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, 10150, @t, now(), 1, 1);" +
                    "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 1, 2, 0, 50, 50, 'Tapis du panneau');",
                    ("@r", reference), ("@u", Auth.Usager.Id), ("@t", type));
            // Only the transaction with reference 10152 gets an invoice row, carrying the number
            // the panel's invoice column should show. The quote and the slip keep that column
            // empty.
            Sql("insert into transactions_facture (idtransaction, numero, date, sous_total, type, renverse) select idtransactions, 'H16-F10152', now(), 100, 0, 0 from transactions where reference = 10152 and idclient = 10150");
            // The results are copied into outer locals because the assertions run on the test
            // thread after SurFil returns and the window has been disposed.
            string[] toutes = null, soumissions = null;
            string ouverte = null, parReference = null;
            SurFil(() => new menu(), m =>
            {
                // Appeler runs the named handler as the menu click would. Here it opens the
                // transactions panel, which the menu keeps in its frmLstTransac field.
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                var liste = (frmLstTransacMenuPrin)Champ(m, "frmLstTransac");
                var grille = (DataGridView)Champ(liste, "dgvTransactions");
                // These are the grid columns that Lignes joins for each row: reference, invoice
                // number, client name and type.
                var colonnes = new[] { "ColReference", "ColFacture", "ColClient", "ColType" };
                ((RadioButton)Champ(m, "rbTous")).Checked = true;
                // The user types the client's number and leaves the box: its transactions are listed.
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H16-10150";
                // The Validating handler is called directly because setting Text from code moves
                // no focus, so the leave that the user triggers never happens here.
                Appeler(m, "txtNumeroClient_Validating", null, null);
                toutes = Lignes(grille, colonnes);
                ((RadioButton)Champ(m, "rbSoumission")).Checked = true;
                // Checking the quote button refilters the listed transactions without another
                // validation, so only the type 1 row, 10150, remains.
                soumissions = Lignes(grille, colonnes);
                ((RadioButton)Champ(m, "rbTous")).Checked = true;
                // The sales slip selected, then "Sélectionner": it opens in its window.
                var ligne = grille.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells["ColReference"].Value) == "10151");
                // The selection is cleared first, so "Sélectionner" acts on the slip row alone and
                // not on a row the grid selected when it filled.
                grille.ClearSelection();
                ligne.Selected = true;
                Appeler(m, "mnuSelectionner_MenuItemActivated", null, null);
                // DoEvents lets the new MDI child finish loading before its reference box is read.
                Application.DoEvents();
                ouverte = string.Join("|", m.MdiChildren.OfType<frmTransaction2>().Select(f => ((Control)Champ(f, "txtReference")).Text));
                // The slip's window is closed and disposed, so the read after the reference lookup
                // counts only the window that lookup opens.
                foreach (var f in m.MdiChildren.OfType<frmTransaction2>()) { f.Close(); f.Dispose(); }
                // A reference typed in the reference box opens its transaction directly.
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((TextBox)Champ(m, "txtNoRef")).Text = "10152";
                // Unlike the client box, this handler receives a real CancelEventArgs, as the
                // Validating event would pass.
                Appeler(m, "txtNoRef_Validating", null, new CancelEventArgs());
                Application.DoEvents();
                parReference = string.Join("|", m.MdiChildren.OfType<frmTransaction2>().Select(f => ((Control)Champ(f, "txtReference")).Text));
                // The list's paid-in-full worker (3 transactions) is let finish.
                Thread.Sleep(1000);
            });
            // Rows come highest reference first: the invoice with its number, then the slip and
            // the quote with an empty invoice column. Types 3, 2 and 1 read as Facture, Bon de
            // vente and Soumission.
            Assert.Equal(new[] { "10152|H16-F10152|Panneau Vimont|Facture", "10151||Panneau Vimont|Bon de vente", "10150||Panneau Vimont|Soumission" }, toutes);
            Assert.Equal(new[] { "10150||Panneau Vimont|Soumission" }, soumissions);
            Assert.Equal("10151", ouverte);
            Assert.Equal("10152", parReference);
        }

        [Fact]
        public void V1_la_page_suivante_du_panneau_reprend_a_la_251e_transaction()
        {
            Connecter();
            Client(10157, "H16-10157", "Pages Chomedey");
            SupprimerTransactions(10157);
            // 260 sales slips of the client, the same day (listed by reference, highest first).
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                "select 10157000 + i, 1, @u, 10157, 2, now(), 1, 1 from (with recursive n(i) as (select 1 union all select i + 1 from n where i < 260) select i from n) x", ("@u", Auth.Usager.Id));
            // The recursive common table expression above yields 1 to 260, so the references run
            // from 10157001 to 10157260, all with the same date, and only the reference order
            // separates them.
            int premiere = 0;
            bool suivante = false;
            string[] deuxieme = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((RadioButton)Champ(m, "rbBonVente")).Checked = true;
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H16-10157";
                Appeler(m, "txtNumeroClient_Validating", null, null);
                var liste = (frmLstTransacMenuPrin)Champ(m, "frmLstTransac");
                var grille = (DataGridView)Champ(liste, "dgvTransactions");
                // The first page holds 250 rows, from 10157260 down to 10157011.
                premiere = grille.RowCount;
                var bouton = (Button)Champ(liste, "btnSuivant");
                suivante = bouton.Enabled;
                // The worker is let finish before the click replaces the page, and again
                // afterwards, so no marking thread from either page is still running when the
                // window closes.
                AttendrePayeEnEntier(liste);
                // PerformClick runs the handler synchronously, so the grid already holds the
                // second page when Lignes reads it.
                bouton.PerformClick();
                deuxieme = Lignes(grille, "ColReference");
                AttendrePayeEnEntier(liste);
            });
            Assert.Equal(250, premiere);
            Assert.True(suivante);
            // The next page holds the other 10, none skipped.
            Assert.Equal(Enumerable.Range(1, 10).Reverse().Select(i => (10157000 + i).ToString()), deuxieme);
        }

        // A client exempt from the TVQ who paid the total the list shows (the TPS only) has the transaction marked paid in full.
        [Fact]
        public void V1_le_panneau_marque_paye_en_entier_le_bon_du_client_exempte_qui_a_paye_le_total_affiche()
        {
            Connecter();
            Client(10158, "H16-10158", "Exempté Fabreville");
            SupprimerTransactions(10158);
            // A sales slip of 2 x 50 $, group TPS and TVQ, the client exempt from the TVQ, and a payment of 105 $ on it.
            Sql("delete from transactions_paiement_detail where idpaiement in (select idpaiement from transactions_paiement where idclient = 10158); delete from transactions_paiement where idclient = 10158;" +
                "delete from client_s_exemption where idclient = 10158; insert into client_s_exemption (idtaxe, idclient, numero_exemption) values (2, 10158, 'EX-10158');" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10158, 1, @u, 10158, 2, now(), 1, 1, 1);" +
                "set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (@t, 1, 2, 0, 50, 50, 'Tapis exempté');" +
                "insert into transactions_paiement (idclient, idrecevable, idsuccursale, annule, date, montant) values (10158, 1, 1, null, now(), 105);" +
                "insert into transactions_paiement_detail (idpaiement, idtransaction, montant) values (last_insert_id(), @t, 105);", ("@u", Auth.Usager.Id));
            // The slip's 2 x 50 $ = 100 $ plus the 5 % tax alone makes 105 $, the amount of the
            // payment. The total shown and the amount paid are therefore equal.
            string total = null;
            bool paye = false;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((RadioButton)Champ(m, "rbTous")).Checked = true;
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H16-10158";
                Appeler(m, "txtNumeroClient_Validating", null, null);
                var liste = (frmLstTransacMenuPrin)Champ(m, "frmLstTransac");
                // Rows[0] is the client's only transaction.
                total = Convert.ToString(((DataGridView)Champ(liste, "dgvTransactions")).Rows[0].Cells["ColTotal"].Value);
                AttendrePayeEnEntier(liste);
                // Single also checks that the list holds exactly one transaction. PayeEnEntier is
                // read only after the worker has finished.
                paye = ((System.Collections.Generic.List<Transaction>)Champ(liste, "lstTransactions")).Single().PayeEnEntier;
            });
            Assert.Equal(105m.ToString("C"), total);
            Assert.True(paye);
        }

        [Fact]
        public void V2_un_nouveau_bon_de_vente_du_client_enregistre_son_entete_et_ses_deux_lignes_et_calcule_le_total()
        {
            Connecter();
            Client(10153, "H16-10153", "Bons Duvernay");
            Produit(10153, "H16-P10153");
            SupprimerTransactions(10153);
            // The session's lookups (categories, tax groups) are read after the rows above.
            Connecter();
            string sousTotal = null, total = null;
            string[] refus = null;
            // Messages from every dialog the timer meets are collected here. The refusal of the
            // negative quantity is moved to refus, and the list is then cleared, so the final
            // check covers only what follows.
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new menu(), m =>
            {
                // The client chosen in the transactions panel, then "Nouveau bon de vente".
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H16-10153";
                Appeler(m, "txtNumeroClient_Validating", null, null);
                Appeler(m, "mnuNouveauBv_MenuItemActivated", null, null);
                Application.DoEvents();
                // Single checks that "Nouveau bon de vente" opened exactly one transaction window
                // in the menu.
                var f = m.MdiChildren.OfType<frmTransaction2>().Single();
                // Any message or dialog is a fault here (the menu's splash window aside).
                var minuterie = Repondre(d => { if (d.GetType() != typeof(Form)) messages.Add(Texte(d)); return false; }, m, f);
                // The header: the sales rep is the user (its vendor number) and the client's order number, saved (« Enregistrer »).
                ((Control)Champ(f, "txtCommandeClient")).Text = "BC-10153";
                // Activer clicks the toolbar's Enregistrer as the user would and first asserts
                // that it is enabled, so the header is saved before any line is added.
                Activer(f, "qitmEnregistrer");
                // A line: the product typed, 3 at 40 $ less 10 %.
                var produit = (TextBox)Champ(f, "txtProduit");
                produit.Text = "H16-P10153";
                // Setting Text from code leaves TextBox.Modified false, so it is set the way
                // typing would leave it before the Validating handler runs.
                produit.Modified = true;
                // The handler receives the product box as its sender and a live CancelEventArgs,
                // as the real Validating event would.
                Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                ((Control)Champ(f, "txtPrix")).Text = "40";
                ((Control)Champ(f, "txtEscompte")).Text = "10";
                // A negative quantity is refused on a sales slip (a credit goes through a return); then 3.
                ((Control)Champ(f, "txtQte")).Text = "-1";
                ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                Application.DoEvents();
                // The 300 ms wait gives the 100 ms timer several ticks to find the refusal box,
                // record it and close it. The second DoEvents then processes that close.
                Thread.Sleep(300);
                Application.DoEvents();
                // refus keeps only what the -1 attempt raised. The list is then cleared before the
                // two valid lines are entered.
                refus = messages.ToArray();
                messages.Clear();
                ((Control)Champ(f, "txtQte")).Text = "3";
                ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                Application.DoEvents();
                // A second line: 1 more at 40 $.
                produit.Text = "H16-P10153";
                produit.Modified = true;
                Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                ((Control)Champ(f, "txtQte")).Text = "1";
                ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                Application.DoEvents();
                // The timer is disposed before the totals are read, so no later dialog is answered
                // or closed by it.
                minuterie.Dispose();
                sousTotal = ((Control)Champ(f, "txtSousTotal")).Text;
                total = ((Control)Champ(f, "txtTotal")).Text;
            });
            // Exactly one message must appear for the refused line. StartsWith allows any text
            // after the sentence, which the failure output shows joined by " // ".
            Assert.True(refus.Length == 1 && refus[0].StartsWith("Vous ne pouvez pas créditer un produit dans une soumission ou un bon de vente."), string.Join(" // ", refus));
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The read-back is type 2 (the slip), the client's order number, the signed-in user as
            // the sales rep, and tax group 1.
            Assert.Equal("2|BC-10153|" + Auth.Usager.Id + "|1", Convert.ToString(Scalaire("select concat_ws('|', type_transaction, commande_client, idusager_vendeur, idtaxe_groupe) from transactions where idclient = 10153")));
            // concat_ws skips NULL values. The second line, saved without a discount, therefore
            // has four fields, while the first shows 0.1000 for its 10 %.
            Assert.Equal("10153|3.0000|40.00|0.1000|Tapis tressé,10153|1.0000|40.00|Tapis tressé", Convert.ToString(Scalaire(
                "select group_concat(concat_ws('|', d.idproduit, d.qte_vendue, d.prix, d.escompte, d.description) order by d.ligne) from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10153")));
            // 3 x 36 $ + 40 $ = 148 $, plus 5 % and 9,975 % of taxes.
            Assert.Equal(148m.ToString("C", FrCa), sousTotal);
            // Taxes on 148 $: 5 % is 7,40 $ and 9,975 % is 14,763 $, rounded to 14,76 $. Then 148
            // + 7,40 + 14,76 = 170,16 $.
            Assert.Equal(170.16m.ToString("C", FrCa), total);
        }

        [Fact]
        public void V2_un_produit_de_la_categorie_GEN_de_la_compagnie_se_vend_en_quantite_positive()
        {
            Connecter();
            Client(10158, "H16-10158", "Bons Gentilly");
            // The product goes into the company's existing GEN category, found by its code, rather
            // than one the test creates. Its stock row gives a price of 25.
            Sql("delete from stock where id = 10158; delete from produit where id = 10158;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (10158, 'H16-P10158', 'Tapis général', 'General rug', 1, (select idcategories from categories where code = 'GEN'), 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (10158, 10158, 0, now(), now(), 25, 1);");
            SupprimerTransactions(10158);
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            // The finally removes everything this test inserted, the client included, even when an
            // assertion fails, so the shared id 10158 is clean for the other tests that use it.
            try
            {
                SurFil(() => new menu(), m =>
                {
                    Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                    ((TextBox)Champ(m, "txtNumeroClient")).Text = "H16-10158";
                    Appeler(m, "txtNumeroClient_Validating", null, null);
                    Appeler(m, "mnuNouveauBv_MenuItemActivated", null, null);
                    Application.DoEvents();
                    var f = m.MdiChildren.OfType<frmTransaction2>().Single();
                    var minuterie = Repondre(d => { if (d.GetType() != typeof(Form)) messages.Add(Texte(d)); return false; }, m, f);
                    // Here the Enregistrer handler is called directly rather than through Activer,
                    // so whether the item is enabled is not checked.
                    Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // 2 of the GEN product at 25 $.
                    var produit = (TextBox)Champ(f, "txtProduit");
                    produit.Text = "H16-P10158";
                    produit.Modified = true;
                    Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                    ((Control)Champ(f, "txtPrix")).Text = "25";
                    ((Control)Champ(f, "txtQte")).Text = "2";
                    ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                    Application.DoEvents();
                    Thread.Sleep(300);
                    Application.DoEvents();
                    minuterie.Dispose();
                });
                Assert.True(messages.Count == 0, string.Join(" // ", messages));
                // One line is expected: 2 of the product at 25 $, the positive quantity kept as
                // entered.
                Assert.Equal("10158|2.0000|25.00", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', d.idproduit, d.qte_vendue, d.prix)) from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10158")));
            }
            finally
            {
                SupprimerTransactions(10158);
                Sql("delete from stock where id = 10158; delete from produit where id = 10158; delete from client_s where idclient = 10158;");
            }
        }

        // The slip's profitability (« Profitabilité » of its toolbar): the line's cost (40 $) changed to 55 $ in the window's grid, saved.
        [Fact]
        public void V2_le_cout_change_dans_la_profitabilite_du_bon_s_enregistre_et_se_relit()
        {
            Connecter();
            Client(10160, "H16-10160", "Profits Vimont");
            Produit(10160, "H16-P10160");
            SupprimerTransactions(10160);
            // The single line costs 40 $ and sells 2 units for 80 $, on the product and stock rows
            // Produit created.
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10160, 1, @u, 10160, 2, now(), 1, 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (last_insert_id(), 1, 10160, 10160, 1, 2, 0, 40, 80, 80, 'Tapis tressé');",
                ("@u", Auth.Usager.Id));
            // This is the slip's database id, which the window's constructor takes to load the
            // slip.
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10160"));
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            string relu = null;
            // The transaction window is opened directly on the saved slip, not through the menu.
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                // Only f is excluded, so the profitability window the click opens reaches the
                // callback. Any other form is recorded and closed.
                var minuterie = Repondre(d =>
                {
                    if (!(d is frmProfitabilite p)) { messages.Add(Texte(d)); return false; }
                    // The edit is posted with BeginInvoke so it runs in the dialog's own loop
                    // after the Tick handler returns. Returning true stops the timer from closing
                    // the dialog; the posted code closes it itself once the value has been read.
                    p.BeginInvoke((Action)(() =>
                    {
                        var grille = (DataGridView)Champ(p, "dgvProduit");
                        // The cell receives the string "55", as a user's entry would leave it.
                        grille.Rows[0].Cells["ColCoutOriginal"].Value = "55";
                        Activer(p, "qitmEnregistrer");
                        // The cell is read after the save, so it holds the reloaded value
                        // formatted as currency.
                        relu = Convert.ToString(grille.Rows[0].Cells["ColCoutOriginal"].Value);
                        p.Close();
                    }));
                    return true;
                }, f);
                Activer(f, "qitmProfitabilite");
                minuterie.Dispose();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The window reloaded from the database shows the new cost, which the line keeps.
            Assert.Equal(55m.ToString("C", FrCa), relu);
            // The line's stored cost is now 55 instead of the seeded 40.
            Assert.Equal(55m, Convert.ToDecimal(Scalaire("select d.cout from transactions_detail d where d.idtransaction = @t", ("@t", idBon))));
        }

        // The profitability window (frmProfitabilite), with or without the invoice chosen: a group holding a line and an expense
        // line lists its title, the line, the expense, then its total, which closes the group.
        [Fact]
        public void V2_la_profitabilite_de_la_facture_garde_la_depense_du_groupe_avant_son_total()
        {
            Connecter();
            Client(10175, "H16-10175", "Profits Dépense");
            SupprimerTransactions(10175);
            // Fixed id 10175 is used for the transaction, its group and its invoice, so the reads
            // below can name them directly. The second line is flagged as an expense with a price
            // of 0.
            Sql("delete from transactions_groupe where idgroupe_transaction = 10175;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10175, 10175, 1, @u, 10175, 2, now(), 1, 1, 1);" +
                "insert into transactions_groupe (idgroupe_transaction, idtransaction, ordre, nom) values (10175, 10175, 1, 'Salon');" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date, sous_total) values (10175, 10175, 'F-10175', now(), 160);" +
                "insert into transactions_detail (idtransaction, idfacture, idgroupe, ligne, qte_vendue, cout, prix, description, est_une_depense) values " +
                "(10175, 10175, 10175, 1, 2, 40, 80, 'Tapis tressé', 0), (10175, 10175, 10175, 2, 1, 25, 0, 'Livraison sous-traitée', 1);", ("@u", Auth.Usager.Id));
            // The finally removes the transactions and the group even when an assertion fails.
            try
            {
                // No window is opened here. The data layer is called directly, and one
                // GetFacturation instance serves both reads.
                var facturation = new GetDatabase().GetFacturation;
                // The window reads the invoice's lines when one is chosen, the transaction's otherwise.
                foreach (var lignes in new[] { facturation.GetProfitabiliteDetailParFacture(10175, 10175, false), facturation.GetProfitabiliteDetailParTransac(10175, false) })
                    Assert.Equal(new[] { "titreGroupe Salon", "detail Tapis tressé", "detail Livraison sous-traitée", "totalGroupe Salon" },
                        lignes.Where(l => l.TypeLigne != Transaction.Detail.TypeDeLigne.note).Select(l => l.TypeLigne + " " + l.Description).ToArray());
            }
            finally { SupprimerTransactions(10175); Sql("delete from transactions_groupe where idgroupe_transaction = 10175"); }
        }

        // The profitability of an extra job, « Inclure les transactions associées » checked: the initial job's expense line
        // (25 $ of subcontracted delivery) comes in with the extra's lines and stays an expense.
        [Fact]
        public void V2_la_profitabilite_de_l_extra_avec_le_travail_initial_garde_la_depense_du_travail_initial()
        {
            Connecter();
            Client(10176, "H16-10176", "Profits Extra");
            SupprimerTransactions(10176);
            // @i is the initial job and @e the extra; transactions_extra links them in that column
            // order. The initial job's expense line has a NULL price.
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10176, 1, @u, 10176, 2, now(), 1, 1, 1);" +
                "set @i = last_insert_id();" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10177, 1, @u, 10176, 2, now(), 1, 1, 1);" +
                "set @e = last_insert_id(); insert into transactions_extra values (@i, @e);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, cout, prix, description, est_une_depense) values " +
                "(@i, 1, 2, 40, 80, 'Tapis tressé', 0), (@i, 2, 1, 25, null, 'Livraison sous-traitée', 1), (@e, 1, 1, 30, 60, 'Tapis ajouté', 0);", ("@u", Auth.Usager.Id));
            // The extra's id, found by its reference 10177.
            int idExtra = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10176 and reference = 10177"));
            try
            {
                // The window's own read, and the same read on a caller's command (GetDatabase2).
                var lectures = new System.Collections.Generic.List<System.Collections.Generic.List<Transaction.ProfitabiliteDetail>> { new GetDatabase().GetFacturation.GetProfitabiliteDetailParTransac(idExtra, true) };
                // GetDatabase2 works on a command the caller supplies, so its connection is opened
                // here, and the Connexion is disposed at the end of the using block.
                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    lectures.Add(new GetDatabase2().GetFacturation.GetProfitabiliteDetailParTransac(c.MySqlCommande, idExtra, true));
                }
                // Each lectures entry is checked the same way. The lines are sorted before
                // comparison, so only which lines come back, their type and their expense flag
                // matter, not their order.
                foreach (var lignes in lectures)
                    Assert.Equal(new[] { "detail Tapis ajouté False", "extra Livraison sous-traitée True", "extra Tapis tressé False" },
                        lignes.Where(l => l.TypeLigne != Transaction.Detail.TypeDeLigne.note).Select(l => l.TypeLigne + " " + l.Description + " " + l.EstUneDepense).OrderBy(l => l).ToArray());
            }
            finally { Sql("delete from transactions_extra where idtransaction_extra = @e", ("@e", idExtra)); SupprimerTransactions(10176); }
        }

        // A group of the slip (« Salon ») holds a rug of 2 x 50 $, a contractual holdback of -10 $ and an expense of 30 $, all on one
        // invoice. The slip's grid shows the rug only, and its group total is 100 $; with the invoice chosen, the holdback shows
        // too (90 $). The expense shows in neither.
        [Fact]
        public void V2_le_total_du_groupe_du_bon_ne_compte_que_les_lignes_qu_il_affiche()
        {
            Connecter();
            Client(10178, "H16-10178", "Groupes Retenue");
            SupprimerTransactions(10178);
            // Type 3 makes the transaction an invoice. The group, the invoice and the three lines
            // are chained through the session variables @t, @g and @f.
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10178, 1, @u, 10178, 3, now(), 1, 1, 1);" +
                "set @t = last_insert_id(); insert into transactions_groupe (idtransaction, ordre, nom) values (@t, 1, 'Salon'); set @g = last_insert_id();" +
                "insert into transactions_facture (idtransaction, numero, date, sous_total) values (@t, 'F-10178', now(), 90); set @f = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idfacture, idgroupe, ligne, qte_vendue, cout, prix, description, retenue_contractuelle, est_une_depense) values " +
                "(@t, @f, @g, 1, 2, 40, 50, 'Tapis tressé', 0, 0), (@t, @f, @g, 2, -1, 10, 10, 'RETENUE CONTRACTUELLE 10 %', 1, 0), (@t, @f, @g, 3, 1, 30, 30, 'LIVRAISON SOUS-TRAITÉE', 0, 1);", ("@u", Auth.Usager.Id));
            // The holdback line is -1 x 10 $ = -10 $ and flagged retenue_contractuelle; the
            // expense is 1 x 30 $ and flagged est_une_depense. All three lines carry the same
            // group and invoice.
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10178"));
            // The invoice's id, needed by the per-invoice read.
            int idFacture = Convert.ToInt32(Scalaire("select idtransactions_facture from transactions_facture where idtransaction = @t", ("@t", idBon)));
            try
            {
                using (var c = new Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    var facturation = new GetDatabase2().GetFacturation;
                    // What the slip's grid reads (frmTransaction2.RemplirTblDetail), without and with the invoice chosen.
                    foreach (var (lignes, attendu) in new[] { (facturation.GetLstDetailParTransacPourAffichage(c.MySqlCommande, idBon), 100m), (facturation.GetLstDetailParFacturePourAffichage(c.MySqlCommande, idBon, idFacture), 90m) })
                    {
                        // Read by slip, only the rug counts: 2 x 50 = 100. Read by invoice, the
                        // holdback adds -10, giving 90. The expense is in neither sum.
                        Assert.Equal(attendu, lignes.Where(l => l.TypeLigne == Transaction.Detail.TypeDeLigne.detail).Sum(l => l.Total));
                        // Exactly one group-total line must exist, and its total must equal the
                        // sum of the detail lines the same read returns.
                        Assert.Equal(attendu, lignes.Single(l => l.TypeLigne == Transaction.Detail.TypeDeLigne.totalGroupe).Total);
                    }
                }
            }
            finally { Sql("delete from transactions_groupe where idtransaction = @t", ("@t", idBon)); SupprimerTransactions(10178); }
        }

        [Fact]
        public void V3_facturer_le_bon_de_vente_en_facture_globale_cree_la_facture_et_son_inscription_au_grand_livre()
        {
            Connecter();
            Client(10154, "H16-10154", "Factures Auteuil");
            Produit(10154, "H16-P10154");
            SupprimerTransactions(10154);
            // The try only guards the accounting-period rows that the finally deletes. The client
            // and transaction rows are cleared by the next run's own deletes.
            try
            {
                // The client's receivable (1200 Comptes clients) and the current accounting period.
                Sql("delete from recevable where idrecevable = 10154;" +
                    "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                    "values (10154, 10154, 'Recevable H16', (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1);" +
                    "update client_s set idrecevable = 10154 where idclient = 10154;" +
                    "delete from exercice_periode where idexercice_periode = 10154; delete from exercice where idexercice = 10154;" +
                    // The sales slip: 2 rugs at 50 $.
                    "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10154, 1, @u, 10154, 2, now(), 1, 10154, 1);" +
                    "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), null, 1, 10154, 10154, 1, 2, 2, 50, 50, 'Tapis tressé');",
                    ("@u", Auth.Usager.Id));
                // The slip's id, used both to open its window and to check its type after billing.
                int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10154"));
                Connecter();
                var messages = new System.Collections.Generic.List<string>();
                SurFil(() => new frmTransaction2(idBon), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        // The billing-type choice is answered with "Facture globale" through the
                        // posted click. Returning true leaves the dialog to close itself.
                        if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                        messages.Add(Texte(d));
                        // The confirmation that mentions "facture globale" is recorded and
                        // answered Yes. It is the single message this test allows.
                        if (d.GetType().Name == "MessageBoxForm" && Texte(d).Contains("facture globale")) { Oui(d); return true; }
                        return false;
                    }, f);
                    // The company's user (its administrator) clicks « Facturation » on the slip.
                    Activer(f, "qitmFacturer");
                    minuterie.Dispose();
                });
                Assert.True(messages.Count == 1, string.Join(" // ", messages));
                // The slip is now an invoice; its line carries the invoice: 100 $ plus taxes.
                Assert.Equal(3, Convert.ToInt32(Scalaire("select type_transaction from transactions where idtransactions = @t", ("@t", idBon))));
                // Sub-total 100; 5 % = 5,00; 9,975 % = 9,975, rounded to 9,98. count(*) of 1 means
                // the slip's single line now points to the invoice.
                Assert.Equal("100.0000|5.0000|9.9800|1", Convert.ToString(Scalaire(
                    "select concat_ws('|', f.sous_total, f.taxe1, f.taxe2, count(*)) from transactions_facture f join transactions_detail d on d.idfacture = f.idtransactions_facture where f.idtransaction = @t group by f.idtransactions_facture", ("@t", idBon))));
                // Its entry in the client's ledger: the receivable takes the total (114,98 $), sales and each tax (to its account) their share.
                Assert.Equal("1200|114.9800,2300|5.0000,2310|9.9800,4000|100.0000", Convert.ToString(Scalaire(
                    "select group_concat(concat(g.numero, '|', d.montant) order by g.numero) from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client " +
                    "join comptes_gl g on g.idcomptes_gl = d.idcompte where i.idclient = 10154")));
            }
            finally
            {
                Sql("delete from exercice_periode where idexercice_periode = 10154; delete from exercice where idexercice = 10154;");
            }
        }

        // The slip of a client whose price agreements apply at billing, with two agreements on its product: one at a special
        // price of 30 $ and one whose special price is left at 0. The agreement is offered and applied at 30 $, not dropped.
        [Fact]
        public void V3_facturer_le_bon_applique_le_prix_special_positif_malgre_une_autre_entente_a_zero()
        {
            Connecter();
            Client(10190, "H16-10190", "Ententes Auteuil");
            Produit(10190, "H16-P10190");
            SupprimerTransactions(10190);
            // appliquer_rabais_facturation is set on the client. Agreement A gives the product a
            // special price of 30 and agreement B a special price of 0; both are linked to this
            // client.
            Sql("delete from recevable where idrecevable = 10190;" +
                "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                "values (10190, 10190, 'Recevable H16', (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1);" +
                "update client_s set idrecevable = 10190, appliquer_rabais_facturation = 1 where idclient = 10190;" +
                "delete from entente_prix_client_produit where idproduit = 10190; delete from entente_prix_client_client where idclient = 10190; delete from entente_prix_client where nom like 'Entente H16 10190%';" +
                "insert into entente_prix_client (nom, date) values ('Entente H16 10190 A', '2020-01-01'); insert into entente_prix_client_client (identente, idclient) values (last_insert_id(), 10190);" +
                "insert into entente_prix_client_produit (identente, idproduit, prix_special) values (last_insert_id(), 10190, 30);" +
                "insert into entente_prix_client (nom, date) values ('Entente H16 10190 B', '2020-01-01'); insert into entente_prix_client_client (identente, idclient) values (last_insert_id(), 10190);" +
                "insert into entente_prix_client_produit (identente, idproduit, prix_special) values (last_insert_id(), 10190, 0);" +
                // The sales slip: 2 rugs at 50 $.
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10190, 1, @u, 10190, 2, now(), 1, 10190, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), null, 1, 10190, 10190, 1, 2, 2, 50, 50, 'Tapis tressé');",
                ("@u", Auth.Usager.Id));
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10190"));
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                    messages.Add(Texte(d));
                    // The price-agreement prompt is answered Yes like the global-invoice
                    // confirmation, and both are recorded in messages.
                    if (d.GetType().Name == "MessageBoxForm" && (Texte(d).Contains("facture globale") || Texte(d).Contains("ententes de prix"))) { Oui(d); return true; }
                    return false;
                }, f);
                Activer(f, "qitmFacturer");
                minuterie.Dispose();
            });
            // The agreement is offered at 30 $ for the line, then the invoice carries 2 x 30 $.
            Assert.Contains(messages, m => m.Contains("ententes de prix") && m.Contains(30m.ToString("C", FrCa)));
            // The invoice totals 2 x 30 = 60, and the line's price has changed from 50 to 30.
            Assert.Equal("60.0000|30.00", Convert.ToString(Scalaire(
                "select concat_ws('|', f.sous_total, d.prix) from transactions_facture f join transactions_detail d on d.idfacture = f.idtransactions_facture where f.idtransaction = @t", ("@t", idBon))));
        }

        // The slip invoiced « Facture à forfait », its whole balance (« Facturer la balance »): 2 rugs at 60 $ billed as materials and
        // an 80 $ installation, on the company's receivable and its flat-rate accounts.
        [Fact]
        public void V3_la_facture_a_forfait_du_bon_inscrit_les_materiaux_et_l_installation_a_leurs_comptes_en_equilibre()
        {
            Connecter();
            Client(10171, "H16-10171", "Forfaits Vimont");
            Produit(10171, "H16-P10171");
            Produit(10172, "H16-P10172");
            SupprimerTransactions(10171);
            // facturation_forfaitaire is 1 for the rug and 2 for the installation. The assertions
            // below find their amounts on the 4020 and 4030 accounts respectively.
            Sql("update produit set facturation_forfaitaire = 1 where id = 10171; update produit set facturation_forfaitaire = 2 where id = 10172;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (10171, 1, @u, 10171, 2, now(), 1, 1, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values " +
                "(last_insert_id(), null, 1, 10171, 10171, 1, 2, 2, 60, 60, 'Tapis tressé'), (last_insert_id(), null, 2, 10172, 10172, 1, 1, 0, 80, 80, 'Pose du tapis');",
                ("@u", Auth.Usager.Id));
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10171"));
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    // "Facture à forfait" is chosen in the billing-type dialog.
                    if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureForfaitaire"); return true; }
                    if (d is frmFactureForfaitaire ff)
                    {
                        // In the flat-rate window, "Facturer la balance" and then the window's own
                        // Facturer item run from one posted call, in that order, inside its loop
                        // after the Tick handler returns.
                        ff.BeginInvoke((Action)(() => { ((Button)Champ(ff, "btnFacturerBalance")).PerformClick(); Activer(ff, "qitmFacturer"); }));
                        return true;
                    }
                    messages.Add(Texte(d));
                    return false;
                }, f);
                Activer(f, "qitmFacturer");
                minuterie.Dispose();
            });
            // No message of any kind is expected on this path.
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // Everything billed: the slip is an invoice, its flat-rate invoice of 200 $ plus taxes.
            Assert.Equal("3|200.0000|10.0000|19.9500", Convert.ToString(Scalaire(
                "select concat_ws('|', t.type_transaction, f.sous_total, f.taxe1, f.taxe2) from transactions t join transactions_facture f on f.idtransaction = t.idtransactions where t.idtransactions = @t", ("@t", idBon))));
            // Its entry (debit_credit 0 debit, 1 credit): the receivable debited, the taxes, 4020 Matériaux à forfait and 4030 Installations à forfait credited.
            const string lignes = "from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client join comptes_gl g on g.idcomptes_gl = d.idcompte where i.idclient = 10171";
            // A debit of 229,95 = 200 + 10,00 + 19,95 goes to 1200. Credits are 10,00 and 19,95 to
            // the tax accounts, 2 x 60 = 120 to 4020 and 80 to 4030.
            Assert.Equal("1200|0|229.9500,2300|1|10.0000,2310|1|19.9500,4020|1|120.0000,4030|1|80.0000",
                Convert.ToString(Scalaire("select group_concat(concat_ws('|', g.numero, d.debit_credit, d.montant) order by g.numero) " + lignes)));
            // Debits count positive and credits negative: 229,95 − (10 + 19,95 + 120 + 80) = 0, so
            // the entry balances.
            Assert.Equal(0m, Convert.ToDecimal(Scalaire("select sum(if(d.debit_credit = 0, abs(d.montant), -abs(d.montant))) " + lignes)));
        }

        // A sales slip of its own client (2 rugs at 50 $, on the company's receivable: 1200 Comptes clients, cash 1000 Encaisse)
        // with no payment yet, then 100 $ received in cash on it (Enregistrer paiement), invoiced first or not; the payment's ledger lines.
        static string PaiementSurBon(int id, bool facturer, System.Collections.Generic.List<string> messages)
        {
            // Both V5 tests share this setup. The id names the client, product, stock and slip
            // reference, so each test works on its own rows.
            Connecter();
            Client(id, "H16-" + id, "Paiements Vimont");
            Produit(id, "H16-P" + id);
            // Payments go first because SupprimerTransactions does not touch them. Their ledger
            // lines and details are deleted before the payments they reference.
            Sql("delete from transactions_paiement_gl where idpaiement in (select idpaiement from transactions_paiement where idclient = @c);" +
                "delete from transactions_paiement_detail where idpaiement in (select idpaiement from transactions_paiement where idclient = @c); delete from transactions_paiement where idclient = @c;", ("@c", id));
            SupprimerTransactions(id);
            Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (@c, 1, @u, @c, 2, now(), 1, 1, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), null, 1, @c, @c, 1, 2, 2, 50, 50, 'Tapis tressé');",
                ("@u", Auth.Usager.Id), ("@c", id));
            // The slip's id, found through the client, since the reference alone is not used to
            // look it up.
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = @c", ("@c", id)));
            Connecter();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                    messages.Add(Texte(d));
                    if (d.GetType().Name == "MessageBoxForm" && Texte(d).Contains("facture globale")) { Oui(d); return true; }
                    return false;
                }, f);
                // When facturer is true, the slip is invoiced before the payment through the same
                // global-invoice answers. Otherwise the payment is recorded on the slip as it
                // stands.
                if (facturer) Appeler(f, "qitmFacturer_MenuItemActivated", null, null);
                ((TextBox)Champ(f, "txtMontantPaiement")).Text = 100m.ToString("C", FrCa);
                ((ComboBox)Champ(f, "cmbModePaiement")).SelectedValue = 1;
                // The payment handler is called directly after the amount is typed as fr-CA
                // currency and the payment mode is chosen by its value 1.
                Appeler(f, "btnEnregistrerPaiement_Click", null, null);
                minuterie.Dispose();
            });
            // The payment on the invoice (1) or on the slip (0).
            Assert.Equal("100.0000|" + (facturer ? 1 : 0), Convert.ToString(Scalaire("select concat_ws('|', p.montant, d.idfacture is not null) from transactions_paiement p join transactions_paiement_detail d on d.idpaiement = p.idpaiement where p.idclient = @c", ("@c", id))));
            // Its ledger lines (debit_credit 0 debit, 1 credit; the amount signed for the account's side).
            return Convert.ToString(Scalaire(
                "select group_concat(concat_ws('|', c.numero, g.debit_credit, g.montant) order by c.numero) from transactions_paiement_gl g join comptes_gl c on c.idcomptes_gl = g.idcompte " +
                "join transactions_paiement p on p.idpaiement = g.idpaiement where p.idclient = @c", ("@c", id)));
        }

        [Fact]
        public void V5_le_paiement_enregistre_sur_la_facture_debite_l_encaisse_et_credite_le_compte_client()
        {
            var messages = new System.Collections.Generic.List<string>();
            // The slip is invoiced first, so the global-invoice confirmation is the single
            // expected message.
            string lignes = PaiementSurBon(10159, true, messages);
            Assert.True(messages.Count == 1, string.Join(" // ", messages));
            // Both accounts being assets: cash debited, the client's receivable credited.
            Assert.Equal("1000|0|100.0000,1200|1|-100.0000", lignes);
        }

        [Fact]
        public void V5_le_depot_sur_un_bon_de_vente_debite_l_encaisse_et_credite_les_depots_des_clients()
        {
            // Not yet invoiced: a deposit, on the company's receivable's deposit account.
            var messages = new System.Collections.Generic.List<string>();
            // The payment is recorded on the slip itself, which stays unbilled.
            string lignes = PaiementSurBon(10169, false, messages);
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // Cash (an asset) debited, the clients' deposits (2410, a liability) credited.
            Assert.Equal("1000|0|100.0000,2410|1|100.0000", lignes);
        }

        // A toolbar item clicked as the user does (the stand-in's strip item; the button part of a split button): a greyed item
        // can't be clicked (Mono's PerformClick would raise it all the same).
        static void Activer(Form f, string item)
        {
            // Champ is applied twice: first the toolbar member by its name, then that member's
            // Part, which is the ToolStripItem actually clicked.
            var partie = (ToolStripItem)Champ(Champ(f, item), "Part");
            // The failure message names the item's text, so a greyed item fails with its label
            // instead of being clicked anyway.
            Assert.True(partie.Enabled, "« " + partie.Text + " » est grisé");
            if (partie is ToolStripSplitButton b) b.PerformButtonClick(); else partie.PerformClick();
        }

        // The invoice of a sales slip paid twice in cash (60 $ and 40 $) is downgraded (« Rétrograder », Yes): the payments become
        // deposits, their lines moved from the receivable to 2410 Dépôts des clients (a liability) on its credit side; the client
        // transfer of the branch (a branch of its own, so that only these entries are pending there) then posts them.
        [Fact]
        public void V7_retrograder_une_facture_payee_deux_fois_credite_les_depots_de_leur_somme_et_le_transfert_les_passe()
        {
            // The same id serves as client, product, stock, slip reference and branch number.
            const int id = 10170;
            // The cleanup removes the branch's accounting entries and their archived copies,
            // details before headers. It then removes the client's payment rows and finally the
            // branch. It runs both before the seeding and in the finally.
            const string nettoyer = "delete from ecriture_comptable_detail where idecriture in (select idecriture_comptable from ecriture_comptable where idsuccursale = 10170);" +
                "delete from ecriture_comptable where idsuccursale = 10170; delete from ecriture_comptable_archive_detail where idecriture_comptable_archive in " +
                "(select idecriture_comptable_archive from ecriture_comptable_archive where idsuccursale = 10170); delete from ecriture_comptable_archive where idsuccursale = 10170;" +
                "delete from transactions_paiement_gl where idpaiement in (select idpaiement from transactions_paiement where idclient = 10170);" +
                "delete from transactions_paiement_detail where idpaiement in (select idpaiement from transactions_paiement where idclient = 10170);" +
                "delete from transactions_paiement where idclient = 10170; delete from succursale where numero = 10170;";
            Connecter();
            Client(id, "H16-" + id, "Rétrogradation Vimont");
            Produit(id, "H16-P" + id);
            SupprimerTransactions(id);
            var messages = new System.Collections.Generic.List<string>();
            try
            {
                // The branch is created with number 10170, and the slip records idsuccursale
                // 10170.
                Sql(nettoyer + "insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal, est_entrepot) values (10170, 'Succursale H16', '1 rue H16', 1, 'Laval', 1, 1, 'H7A 2A0', 0);" +
                    "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (@c, @c, @u, @c, 2, now(), 1, 1, 1);" +
                    "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), null, 1, @c, @c, 1, 2, 2, 50, 50, 'Tapis tressé');",
                    ("@u", Auth.Usager.Id), ("@c", id));
                int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = @c", ("@c", id)));
                // The user works at that branch.
                Connecter();
                // The same value is later selected as the branch in the transfer window.
                Auth.IdSuccursale = id;
                SurFil(() => new frmTransaction2(idBon), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                        messages.Add(Texte(d));
                        if (d.GetType().Name == "MessageBoxForm" && (Texte(d).Contains("facture globale") || Texte(d).Contains("rétrograder"))) { Oui(d); return true; }
                        return false;
                    }, f);
                    // The slip is invoiced first, through the same answers as in the other billing
                    // tests.
                    Appeler(f, "qitmFacturer_MenuItemActivated", null, null);
                    // The two payments of 60 $ and 40 $ are entered one after the other in the
                    // same boxes, each through the payment handler.
                    foreach (var montant in new[] { 60m, 40m })
                    {
                        ((TextBox)Champ(f, "txtMontantPaiement")).Text = montant.ToString("C", FrCa);
                        ((ComboBox)Champ(f, "cmbModePaiement")).SelectedValue = 1;
                        Appeler(f, "btnEnregistrerPaiement_Click", null, null);
                    }
                    // "Rétrograder" asks for confirmation, and the callback answers Yes to a
                    // message containing "rétrograder".
                    Activer(f, "qitmRetrograder");
                    minuterie.Dispose();
                });
                // Type 2 again: the invoice has been downgraded to a sales slip.
                Assert.Equal(2, Convert.ToInt32(Scalaire("select type_transaction from transactions where idtransactions = @t", ("@t", idBon))));
                // Cash debited, the clients' deposits credited: 2410 holds a credit of 100 $, the sum of the two payments.
                Assert.Equal("1000|0|40.0000,1000|0|60.0000,2410|1|40.0000,2410|1|60.0000", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', c.numero, g.debit_credit, g.montant) order by c.numero, g.montant) from transactions_paiement_gl g join comptes_gl c on c.idcomptes_gl = g.idcompte " +
                    "join transactions_paiement p on p.idpaiement = g.idpaiement where p.idclient = @c", ("@c", id))));
                // The transfer window runs on a second SurFil thread. The messages list is shared
                // with the first window, so the count below covers both windows.
                SurFil(() => new RENSATIX.Comptabilite.frmTransfertClient(), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        messages.Add(Texte(d));
                        if (d.GetType().Name == "MessageBoxForm" && Texte(d).StartsWith("Désirez-vous transférer")) { Oui(d); return true; }
                        return false;
                    }, f);
                    ((ComboBox)Champ(f, "cmbSuccursale")).SelectedValue = id;
                    ((RadioButton)Champ(f, "rdnEcritureDetaille")).Checked = true;
                    ((RadioButton)Champ(f, "rdnTransfererSelonDate")).Checked = true;
                    ((ControlesRensatix.ChoixDate)Champ(f, "dtpInscription")).Date = DateTime.Today;
                    ((TabControl)Champ(f, "customTabCtrl1")).SelectedTab = (TabPage)Champ(f, "tabGrandLivre");
                    // DoEvents lets the tab change and the selections settle before the Transférer
                    // item is clicked.
                    Application.DoEvents();
                    Activer(f, "qitmTransferer");
                    minuterie.Dispose();
                });
                // The expected count is three recorded messages in all, across the billing window
                // and the transfer window.
                Assert.True(messages.Count == 3, string.Join(" // ", messages));
                // Both payments are now in the ledger.
                Assert.Equal("1,1", Convert.ToString(Scalaire("select group_concat(inscrit_au_gl) from transactions_paiement where idclient = @c", ("@c", id))));
            }
            finally
            {
                // The cleanup order is branch entries and payments first, then the client's
                // transactions, then a new sign-in.
                Sql(nettoyer);
                SupprimerTransactions(id);
                Connecter();
            }
        }

        [Fact]
        public void V3_la_facturation_est_refusee_quand_la_categorie_d_une_ligne_n_a_pas_de_compte_de_ventes()
        {
            Connecter();
            Client(10158, "H16-10158", "Refus Fabreville");
            Produit(10158, "H16-P10158");
            SupprimerTransactions(10158);
            // The product's category has no sales account.
            Sql("update categories set idcompte_gl_vente = 0 where idcategories = 10158;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10158, 1, @u, 10158, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), null, 1, 10158, 10158, 1, 2, 2, 50, 50, 'Tapis tressé');",
                ("@u", Auth.Usager.Id));
            // The slip's id, used to open its window and to check afterwards that nothing about it
            // changed.
            int idBon = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10158"));
            // The session's categories are read after the change.
            Connecter();
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    // The global invoice is chosen, and every other dialog is recorded and closed
                    // without being answered Yes.
                    if (d is frmChoixFacturation c) { Cliquer(c, "btnFactureGlobale"); return true; }
                    messages.Add(Texte(d));
                    return false;
                }, f);
                Appeler(f, "qitmFacturer_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // Exactly one message is expected, and the next two assertions check its text.
            Assert.True(messages.Count == 1, string.Join(" // ", messages));
            Assert.StartsWith("Les catégories ci-dessous ne sont pas associées à un compte de grand livre", messages[0]);
            // The message ends with a line break followed by the category's French description,
            // "Tapis H16", which Produit gave the category.
            Assert.EndsWith("\nTapis H16", messages[0]);
            // Nothing written: still a sales slip, no invoice, no ledger entry.
            Assert.Equal("2|0|0", Convert.ToString(Scalaire("select concat_ws('|', type_transaction, (select count(*) from transactions_facture where idtransaction = @t), " +
                "(select count(*) from inscription_client where idclient = 10158)) from transactions where idtransactions = @t", ("@t", idBon))));
        }

        [Fact]
        public void V12_l_historique_d_inventaire_filtre_les_mouvements_du_produit_par_date_et_provenance()
        {
            Connecter();
            // A second product is created so that its movement checks the filter keeps to the
            // product typed.
            Produit(10155, "H16-P10155");
            Produit(10156, "H16-P10156");
            // Sold on a slip 5 days ago, adjusted the same day, sold 60 days ago, and another product sold today.
            Sql("delete from mouvementinv where idproduit in (10155, 10156);" +
                "insert into mouvementinv (idproduit, idstock, idusager, numsucc, datemouvement, notransaction, commentaire, valeurmodifie, provenance, actionposee, enmain, reserve, commande, cout) values " +
                "(10155, 10155, @u, 1, now() - interval 5 day, '10155', 'Vendu H16', -2, 10, 1, 8, 0, 0, 12)," +
                "(10155, 10155, @u, 1, now() - interval 5 day, '10155-A', 'Ajusté H16', 1, 2, 1, 9, 0, 0, 12)," +
                "(10155, 10155, @u, 1, now() - interval 60 day, '10154', 'Ancien H16', -1, 10, 1, 10, 0, 0, 12)," +
                "(10156, 10156, @u, 1, now(), '10156', 'Autre H16', -1, 10, 1, 3, 0, 0, 12);", ("@u", Auth.Usager.Id));
            // Only one of the four movements passes the filters: the sale on a slip 5 days ago.
            // The adjustment has another provenance, the sale 60 days ago is before the start date
            // 30 days back, and the last movement belongs to product 10156.
            string[] lignes = null;
            SurFil(() => new menu(), m =>
            {
                // This ribbon handler opens the inventory history window, found next as the menu's
                // only frmHistorique child.
                Appeler(m, "qRibbonItem1_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmHistorique>().Single();
                ((TextBox)Champ(f, "txtProduit")).Text = "H16-P10155";
                ((ControlesRensatix.ChoixDate)Champ(f, "dtpDu")).Date = DateTime.Today.AddDays(-30);
                ((ComboBox)Champ(f, "cmbProvenance")).SelectedItem = "Bon de vente";
                // The generate handler reads the product, the start date and the provenance set
                // just above.
                Appeler(f, "btnGenererHistorique_Click", null, EventArgs.Empty);
                var grille = (DataGridView)Champ(f, "dgvMouvement");
                // Columns are picked by index; the expected string shows what each holds for this
                // row.
                lignes = grille.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", new[] { 1, 3, 7, 8, 9, 10, 11, 12 }.Select(c => Convert.ToString(r.Cells[c].Value)))).ToArray();
            });
            // The quantity and on-hand values go through Methodes.DecimalToString, so the expected
            // -2 and 8 follow the same formatting as the grid.
            Assert.Equal(new[] { "H16-P10155|Tapis tressé|10155|Vendu H16|" + Methodes.DecimalToString(-2m) + "|Bon de vente|M|" + Methodes.DecimalToString(8m) }, lignes);
        }
    }
}
