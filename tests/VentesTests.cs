/*
 * Drives the sales windows of the program through their own handlers and checks the rows they
 * write to the database. Each test first deletes and reinserts its own clients, transactions,
 * reservations and stock under fixed ids, then opens a window on a separate STA thread through
 * SurFil. A form-thread timer from Repondre answers the modal dialogs that window raises. When the
 * window has closed, SQL assertions read back what was saved. Helpers Client and Soumission build
 * the rows; Lignes flattens a grid so its contents can be compared as text.
 */
using System;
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
    // 004, sales tab: direct invoice, reversal of an invoice, multiple quotes, price lists, installations and
    // reservation priorities, each opened as its caller opens it, on rows the test inserts (ids 9450-9499).
    public class VentesTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a fresh instance for every test and disposes it afterwards, so clearing the
        /// signed-in user here means no test inherits the session that Connecter set up for the one
        /// before.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// The click is queued with BeginInvoke rather than run at once. The timer tick that calls
        /// this therefore returns before the button's handler starts, and any message box the
        /// handler opens runs its own loop without freezing the timer that has to answer it.
        /// </summary>
        static void Cliquer(Control c, string bouton) => c.BeginInvoke((Action)(() => ((Button)Champ(c, bouton)).PerformClick()));

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // The window's exception is captured here and rethrown on the test thread after Join,
            // because an exception left on the worker thread would not fail the xUnit test.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var f = creer();
                    // Shown fires once the window is on screen. DoEvents first lets pending layout
                    // and load messages run before the callback touches controls. The finally
                    // block closes and disposes the form even when the callback throws, which ends
                    // Application.Run and lets the thread finish.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    // Application.Run gives this thread its own message loop, so the window's
                    // events and any timers it creates are handled on this STA thread, not on the
                    // test thread.
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // WinForms controls and their modal dialogs need a single-threaded apartment; the
            // default thread apartment would not host them.
            fil.SetApartmentState(ApartmentState.STA);
            // As a background thread, a window that never closes cannot keep the test process
            // alive after the timeout below has failed the test.
            fil.IsBackground = true;
            fil.Start();
            // If the thread has not ended within 60 seconds, the window or one of its dialogs is
            // assumed to be waiting for input, and the test fails with a timeout.
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The original exception is wrapped as the inner exception, so its stack trace from
            // the window thread stays available.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers the modal windows it opens: each visible window other than the given ones goes to repondre.
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            // The timer runs on the thread that creates it, which must be the window's thread.
            // Every 100 ms it checks for newly shown dialogs, including ones opened while a
            // handler further up the stack is still blocked in a modal loop.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // The list is copied with ToList before any window is closed, because closing a
                // form removes it from Application.OpenForms during the enumeration. MDI children
                // and the forms passed in sauf are skipped, so the main window and its documents
                // are never closed by mistake.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !sauf.Contains(o) && !(o.IsMdiChild)).ToList())
                    if (!repondre(f)) f.Close();
            };
            minuterie.Start();
            // The caller keeps the timer so it can Dispose it once the triggering call returns;
            // otherwise the timer would go on closing windows the rest of the callback still
            // needs.
            return minuterie;
        }

        // The session's parameters (Singleton.GetInstance.Parametre, internal to the program).
        static Parametre ParametreDeSession()
        {
            // The Singleton type is looked up by name in the assembly that holds Langue, because
            // the type is not public to the test project.
            var t = typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton");
            // GetInstance is read as a static property, with non-public binding flags allowed, and
            // null is passed because no instance is needed.
            var instance = t.GetProperty("GetInstance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            // The Parametre property is then read from that instance. The test works on the object
            // returned here, so the values it sets are the ones held by the session's instance.
            return (Parametre)t.GetProperty("Parametre", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(instance);
        }

        /// <summary>
        /// Any existing client with this id is deleted before the insert, so a rerun after a failed
        /// run does not hit a duplicate key. The other columns are fixed: address, foreign keys 1
        /// and active. The id is returned unchanged so a call can sit inside an expression.
        /// </summary>
        static int Client(int id, string numero, string nom)
        {
            Sql("delete from client_s where idclient = @id; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (@id, @n, @nom, '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1)", ("@id", id), ("@n", numero), ("@nom", nom));
            return id;
        }

        [Fact]
        public void V6_la_facture_directe_confirme_le_client_et_ouvre_la_facture_a_son_nom()
        {
            Connecter();
            new GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            Client(9450, "H2-9450", "Comptoir Laval");
            Client(9451, "H2-9451", "Tapis Rosemont");
            // The direct invoice writes its transaction as it opens.
            Sql("delete from transactions where idclient in (9450, 9451)");
            // Collects the title of every MessageBoxForm the timer sees. The assertion below
            // expects exactly one, "Attention", from the refusal of the unknown number.
            var titres = new System.Collections.Generic.List<string>();
            string nomAffiche = null;
            frmTransaction2 facture = null;
            string clientFacture = null;
            // The menu window opens on its own thread. The direct invoice is started from its
            // handler and inspected before SurFil closes the menu.
            SurFil(() => new menu(), m =>
            {
                // The counter client held in the parameters.
                ParametreDeSession().NoClientAcomba = "H2-9450";
                // Tracks whether the unknown number has already been tried. This keeps the refusal
                // to one attempt even though the timer sees the confirm dialog again every 100 ms
                // while it stays open.
                bool inconnu = false;
                var minuterie = Repondre(f =>
                {
                    if (f is frmConfirmerClient c)
                    {
                        // The dialog's number box is the field the user would type into; the label
                        // read on the next line shows the name of the client the dialog currently
                        // holds.
                        var numero = (TextBox)Champ(c, "txtNumero");
                        // Only the first value is kept. It is the name shown for the counter
                        // client set in the parameters (H2-9450, Comptoir Laval), and it must be
                        // read before the number is changed.
                        nomAffiche = nomAffiche ?? ((Label)Champ(c, "lblNom")).Text;
                        // An unknown number is refused (message), then the user types another client's number.
                        // (The click is posted: its message box must not block this timer.)
                        if (!inconnu) { inconnu = true; numero.Text = "H2-INCONNU"; Cliquer(c, "btnConfirmer"); }
                        else if (titres.Count > 0 && numero.Text != "H2-9451") { numero.Text = "H2-9451"; Cliquer(c, "btnConfirmer"); }
                        // Returning true tells Repondre to leave the confirm dialog open; the
                        // dialog closes itself when a valid number is confirmed.
                        return true;
                    }
                    // Message boxes are noted and then closed by Repondre, since returning false
                    // here dismisses them; any other window is closed the same way.
                    if (f.GetType().Name == "MessageBoxForm") titres.Add(f.Text);
                    return false;
                }, m);
                // The handler is invoked by name with a null sender and arguments, as the menu
                // item would call it. It returns only after the confirm dialog closes, while the
                // timer answers it in the meantime.
                Appeler(m, "qbtnFactureDirecte_ItemActivated", null, null);
                minuterie.Dispose();
                // Lets the invoice window that the handler opened finish showing and loading
                // before its MDI child and client field are read.
                Application.DoEvents();
                facture = m.MdiChildren.OfType<frmTransaction2>().FirstOrDefault();
                // The invoice's client field shows the number confirmed last, so the expected
                // value is H2-9451 and not the counter client's number.
                clientFacture = facture == null ? null : ((Control)Champ(facture, "txtClient")).Text;
            });
            Assert.Equal("Comptoir Laval", nomAffiche);
            Assert.Equal(new[] { "Attention" }, titres);
            Assert.NotNull(facture);
            Assert.Equal("H2-9451", clientFacture);
        }

        [Fact]
        public void V6_une_ligne_sans_produit_de_la_facture_directe_s_inscrit_aux_descriptions_facturees_en_equilibre()
        {
            Connecter();
            new GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            Client(9457, "H2-9457", "Livraisons Laval");
            // Child rows are deleted before their parents: ledger details, ledger entries, invoice
            // rows, lines, then the transactions, so that no reference is left pointing at a
            // removed row.
            Sql("delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = 9457);" +
                "delete from inscription_client where idclient = 9457;" +
                "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 9457);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9457);" +
                "delete from transactions where idclient = 9457;");
            var messages = new System.Collections.Generic.List<string>();
            SurFil(() => new menu(), m =>
            {
                // (Only the windows of this thread: the windows other tests leave open are not this job's.)
                var minuterie = FacturationTests.Repondre(f =>
                {
                    // The confirm dialog is answered with this client's number and a posted click,
                    // so the invoice opens for client 9457.
                    if (f is frmConfirmerClient c) { ((TextBox)Champ(c, "txtNumero")).Text = "H2-9457"; Cliquer(c, "btnConfirmer"); return true; }
                    // Every other window except a plain Form has its text recorded. An empty list
                    // at the end means saving raised no error or warning box.
                    if (f.GetType() != typeof(Form)) messages.Add(FacturationTests.Texte(f));
                    return false;
                }, m);
                Appeler(m, "qbtnFactureDirecte_ItemActivated", null, null);
                Application.DoEvents();
                // Single fails the test if the handler opened no invoice window or more than one.
                var facture = m.MdiChildren.OfType<frmTransaction2>().Single();
                // A line with no product: a description, 2 at 20 $.
                ((Control)Champ(facture, "txtDescription")).Text = "Frais de livraison";
                ((Control)Champ(facture, "txtQte")).Text = "2";
                ((Control)Champ(facture, "txtPrix")).Text = "20";
                ((Button)Champ(facture, "btnEnregistrerLigneDetail")).PerformClick();
                // Lets the grid and totals refresh after the line is recorded, before the invoice
                // is saved.
                Application.DoEvents();
                // Then « Enregistrer », before the window is closed.
                Appeler(facture, "qitmEnregistrer_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // Joining the messages into the failure text shows what was raised if any window
            // appeared.
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // Only lines with no product are read. The values carry the column scales, 2.0000 for
            // the quantity and 20.00 for the price, as concat_ws prints them.
            Assert.Equal("2.0000|20.00|Frais de livraison", Convert.ToString(Scalaire(
                "select group_concat(concat_ws('|', d.qte_vendue, d.prix, d.description)) from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9457 and d.idproduit is null")));
            // The invoice's entry (debit_credit 0 debit, 1 credit): the receivable debited, the taxes and 4010 Descriptions facturées credited.
            const string lignes = "from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client join comptes_gl g on g.idcomptes_gl = d.idcompte where i.idclient = 9457";
            // 45.99 debited to the receivable equals the 40.00 of sales (2 × 20) plus the 2.00 and
            // 3.99 of taxes credited. Rows are ordered by account number so the string does not
            // depend on insert order.
            Assert.Equal("1200|0|45.9900,2300|1|2.0000,2310|1|3.9900,4010|1|40.0000",
                Convert.ToString(Scalaire("select group_concat(concat_ws('|', g.numero, d.debit_credit, d.montant) order by g.numero) " + lignes)));
            // Debits are counted positive and credits negative whatever the sign stored in
            // montant, so a sum of zero shows the entry balances.
            Assert.Equal(0m, Convert.ToDecimal(Scalaire("select sum(if(d.debit_credit = 0, abs(d.montant), -abs(d.montant))) " + lignes)));
        }

        /// <summary>
        /// Each row becomes its cell values joined by "|". A null cell becomes an empty string
        /// through Convert.ToString, which is why a list with no folder starts with "|".
        /// </summary>
        static string[] Lignes(DataGridView g) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();

        // A quote of the client with one line (2 x 50 $), as frmTransaction2 writes them; its id is the database's.
        static int Soumission(int reference, int idClient)
        {
            // All of this client's transactions are removed first. The select at the end can then
            // return the new quote's id by client alone, since it is the only transaction left.
            Sql("delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = @c);" +
                "delete from transactions where idclient = @c;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                "values (@r, 1, @u, @c, @t, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 1, 2, 0, 50, 50, 'Tapis de projet');",
                ("@r", reference), ("@u", Auth.Usager.Id), ("@c", idClient), ("@t", (int)Transaction.TypeDeTransaction.soumission));
            // The id comes from the database instead of last_insert_id, because the Sql call does
            // not return it.
            return Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = @c", ("@c", idClient)));
        }

        [Fact]
        public void V8_la_soumission_multiple_enregistre_le_projet_avec_la_soumission_modele_et_son_client()
        {
            Connecter();
            Client(9452, "H2-9452", "Projet Brossard");
            Sql("update client_s set type_client = 1 where idclient = 9452"); // a company: the list shows its name alone
            // The quote's reference is 9452, which is the value the form shows as its model below.
            int idSoumission = Soumission(9452, 9452);
            Sql("delete from projet_multiple_client where idclient = 9452; delete from projet_multiple where num = 'H2-P9452';");
            string modele = null;
            string[] soumissions = null;
            // The project window is opened as the multiple quote opens it, on this quote as the
            // model, with no follow-up action after saving.
            SurFil(() => new frmProjetGestion(frmProjetGestion.AppelePar.soumissionMultiple, idSoumission, frmProjetGestion.ActionApresEnregistrement.aucun), f =>
            {
                modele = ((TextBox)Champ(f, "txtModele")).Text;
                ((TextBox)Champ(f, "txtNumero")).Text = "H2-P9452";
                ((TextBox)Champ(f, "txtNom")).Text = "Condos Brossard";
                ((Button)Champ(f, "btnEnregistrer")).PerformClick();
                // Saved again under another name: the same project is updated, its quote is not linked twice.
                ((TextBox)Champ(f, "txtNom")).Text = "Condos Brossard phase 2";
                ((Button)Champ(f, "btnEnregistrer")).PerformClick();
                // Read after both saves, so the grid shows the quotes linked to the saved project.
                soumissions = Lignes((DataGridView)Champ(f, "dgvSoumissions"));
            });
            Assert.Equal("9452", modele);
            // A single row with the later name shows that the second save updated the project
            // instead of inserting another.
            Assert.Equal("Condos Brossard phase 2|" + idSoumission, Convert.ToString(Scalaire("select group_concat(concat(nom, '|', idmodele)) from projet_multiple where num = 'H2-P9452'")));
            // One pairing of client 9452 with the quote means the quote was linked only once, even
            // though the project was saved twice.
            Assert.Equal("9452|" + idSoumission, Convert.ToString(Scalaire("select group_concat(concat(c.idclient, '|', c.idtransaction)) from projet_multiple_client c join projet_multiple p on p.id = c.idprojetmultiple where p.num = 'H2-P9452'")));
            Assert.Single(soumissions);
            // The row begins with the client's id and its name alone, since type_client 1 shows no
            // contact name.
            Assert.StartsWith("9452|Projet Brossard|", soumissions[0]);
            // 100 is the quote's total, 2 × 50, formatted as currency in the current culture as
            // the grid shows it.
            Assert.Contains(100m.ToString("C"), soumissions[0]);
        }

        [Fact]
        public void V8_une_soumission_modele_sans_ligne_montre_le_projet_a_zero()
        {
            Connecter();
            Client(9453, "H2-9453", "Projet Laval");
            int idSoumission = Soumission(9453, 9453);
            // The quote's only line is deleted, leaving a model with no lines, and any project
            // left by an earlier run is removed.
            Sql("delete from transactions_detail where idtransaction = @t; delete from projet_multiple_client where idclient = 9453; delete from projet_multiple where num = 'H2-P9453';", ("@t", idSoumission));
            string[] soumissions = null;
            SurFil(() => new frmProjetGestion(frmProjetGestion.AppelePar.soumissionMultiple, idSoumission, frmProjetGestion.ActionApresEnregistrement.aucun), f =>
            {
                ((TextBox)Champ(f, "txtNumero")).Text = "H2-P9453";
                ((TextBox)Champ(f, "txtNom")).Text = "Condos Laval";
                ((Button)Champ(f, "btnEnregistrer")).PerformClick();
                soumissions = Lignes((DataGridView)Champ(f, "dgvSoumissions"));
            });
            Assert.Single(soumissions);
            // With no lines, the quote's total shows as zero currency and not as an empty cell.
            Assert.Contains(0m.ToString("C"), soumissions[0]);
        }

        [Fact]
        public void V13_la_liste_de_prix_montre_les_listes_par_dossier_et_filtre_par_nom()
        {
            Connecter();
            // A folder and two lists are inserted: one list inside the folder and one with no
            // folder, so the grid shows both cases.
            Sql("delete from liste_de_prix where idliste_prix in (9450, 9451); delete from dossier_liste_prix where iddossier = 9450;" +
                "insert into dossier_liste_prix (iddossier, nom_dossier) values (9450, 'H2 Fournisseurs');" +
                "insert into liste_de_prix (idliste_prix, nom, extension, date_creation, idusager, iddossier) values (9450, 'H2 tarif Berbère', 'pdf', '2026-03-01', @u, 9450)," +
                " (9451, 'H2 comptoir', 'xlsx', '2026-03-02', @u, null);", ("@u", Auth.Usager.Id));
            string[] toutes = null, filtrees = null;
            SurFil(() => new menu(), m =>
            {
                // Price lists kept in the database (not the folder mode of the parameters).
                Appeler(m, "btnListePrix_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmListeDePrix>().Single();
                var grille = (DataGridView)Champ(f, "dgvListes");
                toutes = Lignes(grille);
                ((TextBox)Champ(f, "txtRecherche")).Text = "H2 tarif";
                // Setting the search text filters the grid through its change event without a
                // button press, so the grid is read again right away.
                filtrees = Lignes(grille);
            });
            Assert.Contains("H2 Fournisseurs|H2 tarif Berbère|pdf|" + new DateTime(2026, 3, 1).ToShortDateString(), toutes);
            // The list with no folder starts with an empty first cell, as Lignes renders null.
            Assert.Contains("|H2 comptoir|xlsx|" + new DateTime(2026, 3, 2).ToShortDateString(), toutes);
            // Only the list whose name contains "H2 tarif" remains after filtering.
            Assert.Equal(new[] { "H2 Fournisseurs|H2 tarif Berbère|pdf|" + new DateTime(2026, 3, 1).ToShortDateString() }, filtrees);
        }

        [Fact]
        public void V7_renverser_une_facture_la_marque_renversee_et_cree_sa_note_de_credit()
        {
            Connecter();
            Client(9453, "H2-9453", "Renversement Inc");
            // The company's books: sales without a product category go to 4010 Descriptions facturées, the client's receivable to 1200 Comptes clients.
            try
            {
                // A receivable of its own, pointing at account 1200, is given to the client so
                // that the reversal's credit lands on 1200.
                Sql("delete from recevable where idrecevable = 9453;" +
                    "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif, idgroupe_taxe_defaut, idterme_paiement_defaut) " +
                    "values (9453, 9453, 'Recevable H2', (select idcomptes_gl from comptes_gl where numero = '1200'), 1, 1, 1, 1);" +
                    "update client_s set idrecevable = 9453 where idclient = 9453;");
                // The exercise and period 9450 are deleted before the run and again in the finally
                // block, so the run leaves none of them behind whatever the assertions do.
                Sql("delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = 9453);" +
                    "delete from inscription_client where idclient = 9453;" +
                    "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 9453);" +
                    "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9453);" +
                    "delete from transactions where idclient = 9453;" +
                    "delete from exercice_periode where idexercice_periode = 9450; delete from exercice where idexercice = 9450;" +
                    // An invoice of the client: one line, 2 x 50 $.
                    "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                    "values (9453, 1, @u, 9453, @t, now(), 1, 9453); set @tr = last_insert_id();" +
                    "insert into transactions_facture (idtransaction, numero, date, sous_total, type, renverse) values (@tr, 'H2-F9453', now(), 100, 0, 0);" +
                    "insert into transactions_detail (idtransaction, idfacture, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (@tr, @f := last_insert_id(), 1, 2, 2, 50, 50, 'Tapis facturé');" +
                    // Its entry in the client's ledger, as invoicing writes it (default currency: no exchange rate).
                    "insert into inscription_client (numero, idclient, idfacture, idperiode, idterme_paiement, idfacture_a, idrecevable, date, type, idsuccursale, exchange_rate) " +
                    "values (9453, 9453, @f, 9450, 1, 9453, 9453, now(), 2, 1, null);",
                    ("@u", Auth.Usager.Id), ("@t", (int)Transaction.TypeDeTransaction.facture));
                // The invoice is the only transaction of this client after the cleanup, so it can
                // be selected by client alone.
                int idFacture = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9453"));
                string message = null;
                // The invoice window is opened on the invoice's id, and reversal is started from
                // its menu handler.
                SurFil(() => new frmTransaction2(idFacture), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        // The reversal dialog's message is kept for the check that it names the
                        // invoice number, then Renverser is clicked through a posted click.
                        if (d is frmMsgRenverserFacture r) { message = ((Label)Champ(r, "lblMessage")).Text; Cliquer(r, "btnRenverser"); return true; }
                        return false;
                    }, f);
                    Appeler(f, "qitmRenverserFacture_MenuItemActivated", null, null);
                    minuterie.Dispose();
                });
                Assert.Contains("H2-F9453", message);
                // The original invoice is flagged as reversed by renverse = 1.
                Assert.Equal(1, Convert.ToInt32(Scalaire("select renverse from transactions_facture where numero = 'H2-F9453'")));
                // The credit note: a direct invoice of the same client, with its own invoice number and the line negated.
                Assert.Equal("4|-2.0000|50.00|Tapis facturé", Convert.ToString(Scalaire(
                    "select group_concat(concat(t.type_transaction, '|', d.qte_vendue, '|', d.prix, '|', d.description)) from transactions t join transactions_detail d on d.idtransaction = t.idtransactions " +
                    "join transactions_facture f on f.idtransactions_facture = d.idfacture where t.idclient = 9453 and t.idtransactions <> @id", ("@id", idFacture))));
                // The credit note's subtotal is −100, which is −(2 × 50) and offsets the original
                // 100.
                Assert.Equal(-100m, Convert.ToDecimal(Scalaire("select f.sous_total from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 9453 and t.idtransactions <> @id", ("@id", idFacture))));
                // Its entry in the client's ledger is a credit (type 3) that takes the 100 $ back from sales and from the receivable.
                Assert.Equal("1200|-100.0000,4010|-100.0000", Convert.ToString(Scalaire(
                    "select group_concat(concat(g.numero, '|', d.montant) order by g.numero) from inscription_client i join inscription_client_detail d on d.idinscription_client = i.idinscription_client " +
                    "join comptes_gl g on g.idcomptes_gl = d.idcompte where i.idclient = 9453 and i.type = 3")));
            }
            finally
            {
                Sql("delete from exercice_periode where idexercice_periode = 9450; delete from exercice where idexercice = 9450;");
            }
        }

        [Fact]
        public void V7_renverser_une_installation_escomptee_credite_son_prix_escompte_une_seule_fois()
        {
            Connecter();
            Client(9456, "H2-9456", "Renversement Pose");
            // An installation category (no reservation) and its product, with a stock row.
            Sql("delete from stock where id = 9456; delete from produit where id = 9456; delete from categories where idcategories = 9456;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence, retour, idcompte_gl_vente) " +
                "values (9456, 'H2-POSE', 'Pose H2', 'Installation H2', 3, 1, 0, (select idcomptes_gl from comptes_gl where numero = '4000'));" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9456, 'H2-POSE', 'Pose de tapis', 'Rug installation', 1, 9456, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (9456, 9456, 0, now(), now(), 100, 1);");
            try
            {
                // Return rows tied to the client's lines are deleted before the lines themselves,
                // because they reference those lines.
                Sql("delete from inscription_client_detail where idinscription_client in (select idinscription_client from inscription_client where idclient = 9456);" +
                    "delete from inscription_client where idclient = 9456;" +
                    "delete from transactions_retour where idlignetransaction_livre in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9456);" +
                    "delete from transactions_facture where idtransaction in (select idtransactions from transactions where idclient = 9456);" +
                    "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9456);" +
                    "delete from transactions where idclient = 9456;" +
                    "delete from exercice_periode where idexercice_periode = 9450; delete from exercice where idexercice = 9450;" +
                    // An invoice of the client: one installation, 1 x 100 $ less 15 %.
                    "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) " +
                    "values (9456, 1, @u, 9456, @t, now(), 1, 1); set @tr = last_insert_id();" +
                    "insert into transactions_facture (idtransaction, numero, date, sous_total, type, renverse) values (@tr, 'H2-F9456', now(), 85, 0, 0);" +
                    "insert into transactions_detail (idtransaction, idfacture, idproduit, idstock, ligne, qte_vendue, qte_expedie, prix, escompte, prix_regulier, description) " +
                    "values (@tr, @f := last_insert_id(), 9456, 9456, 1, 1, 1, 100, 0.15, 100, 'Pose de tapis');" +
                    "insert into inscription_client (numero, idclient, idfacture, idperiode, idterme_paiement, idfacture_a, idrecevable, date, type, idsuccursale, exchange_rate) " +
                    "values (9456, 9456, @f, 9450, 1, 9456, 1, now(), 2, 1, null);",
                    ("@u", Auth.Usager.Id), ("@t", (int)Transaction.TypeDeTransaction.facture));
                Connecter(); // the session's categories are read after the rows exist
                int idFacture = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9456"));
                // The reversal is driven the same way as the previous test, and only the credit
                // line is checked.
                SurFil(() => new frmTransaction2(idFacture), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        if (d is frmMsgRenverserFacture r) { Cliquer(r, "btnRenverser"); return true; }
                        return false;
                    }, f);
                    Appeler(f, "qitmRenverserFacture_MenuItemActivated", null, null);
                    minuterie.Dispose();
                });
                // The credit line takes the installation back at its discounted price, 85 $, and the discount is not applied again.
                Assert.Equal("-1.0000|85.00|0.0000", Convert.ToString(Scalaire(
                    "select group_concat(concat(d.qte_vendue, '|', d.prix, '|', ifnull(d.escompte, 0))) from transactions t join transactions_detail d on d.idtransaction = t.idtransactions " +
                    "where t.idclient = 9456 and t.idtransactions <> @id", ("@id", idFacture))));
                // The credit note's subtotal matches the discounted price, −85, not the regular
                // 100.
                Assert.Equal(-85m, Convert.ToDecimal(Scalaire("select f.sous_total from transactions_facture f join transactions t on t.idtransactions = f.idtransaction where t.idclient = 9456 and t.idtransactions <> @id", ("@id", idFacture))));
            }
            finally
            {
                Sql("delete from exercice_periode where idexercice_periode = 9450; delete from exercice where idexercice = 9450;");
            }
        }

        [Fact]
        public void V14_les_installations_d_un_poseur_sur_la_periode_sans_les_refusees()
        {
            Connecter();
            Client(9454, "H2-9454", "Pose Longueuil");
            // The installer is a supplier reached through a routing row. Its three requests are
            // tied to a sales slip of type 2.
            Sql("delete from transactions_demande_installation where idfournisseur = 9454; delete from routage where idroutage = 9454; delete from fournisseur_s where idfournisseur = 9454;" +
                "delete from transactions where idclient = 9454;" +
                // An installer (a service supplier used by the routing) and a sales slip of the client.
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, type_fournisseur, actif, nom_affichage) values (9454, 'H2-F9454', 'Poseurs H2', '', '', '', 0, 1, 'Poseurs H2');" +
                "insert into routage (idroutage, idfournisseur_service) values (9454, 9454);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (9454, 1, @u, 9454, 2, now(), 1, 1);" +
                "set @t = last_insert_id();" +
                // Accepted in the period, refused in the period, and accepted after the period.
                "insert into transactions_demande_installation (numero, idtransaction, datedebut, datefin, commentaire, statut, idusager_creation, date_creation, idfournisseur) values " +
                "('H2-I1', @t, date_add(curdate(), interval 2 day), date_add(curdate(), interval 2 day) + interval 3 hour, 'Salon', 2, @u, now(), 9454)," +
                "('H2-I2', @t, date_add(curdate(), interval 3 day), date_add(curdate(), interval 3 day) + interval 3 hour, 'Refusée', 3, @u, now(), 9454)," +
                "('H2-I3', @t, date_add(curdate(), interval 60 day), date_add(curdate(), interval 60 day) + interval 3 hour, 'Plus tard', 2, @u, now(), 9454);",
                ("@u", Auth.Usager.Id));
            string[] demandes = null;
            SurFil(() => new menu(), m =>
            {
                // The installation search opens as an MDI child of the menu, and Single ensures
                // there is exactly one.
                Appeler(m, "qitmInstallation_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmRechercheInstallation>().Single();
                // The period is the next 30 days; the user picks the installer and searches.
                ((ComboBox)Champ(f, "cmbFournisseur")).SelectedValue = 9454;
                ((Button)Champ(f, "btnRechercher")).PerformClick();
                demandes = Lignes((DataGridView)Champ(f, "dgvDemandes"));
            });
            var debut = DateTime.Today.AddDays(2);
            // Only H2-I1 matches: H2-I2 has status 3 and is shown as refused, and H2-I3 is 60 days
            // out, past the 30-day period. Dates use the current culture's short "g" format.
            Assert.Equal(new[] { string.Join("|", "H2-I1", debut.ToString("g"), debut.AddHours(3).ToString("g"), "Accepté", "Salon") }, demandes);
        }

        [Fact]
        public void V2_la_priorite_d_une_ligne_monte_devant_l_autre_reservation_du_meme_stock()
        {
            Connecter();
            Client(9455, "H2-9455", "Priorités Inc");
            Sql("delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9455);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9455); delete from transactions where idclient = 9455;");
            // Two sales slips reserve the same stock (9455) in branch 1: the first has priority 1, the second priority 2.
            var lignes = new int[2];
            // Each pass creates one slip, one line of 3 on stock 9455 and one reservation with
            // ordre n + 1, then records the line's id for the assertions.
            for (int n = 0; n < 2; n++)
            {
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, 9455, 2, now(), 1, 1);" +
                    "insert into transactions_detail (idtransaction, idstock, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 9455, 1, 3, 0, 10, 10, 'Tapis réservé');" +
                    "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (last_insert_id(), 1, now(), @o, 3, 0);",
                    ("@r", 9455 + n), ("@u", Auth.Usager.Id), ("@o", n + 1));
                lignes[n] = Convert.ToInt32(Scalaire("select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.reference = @r and t.idclient = 9455", ("@r", 9455 + n)));
            }
            // As frmTransaction2 opens it on the selected line of the second slip.
            int idDeuxieme = Convert.ToInt32(Scalaire("select idtransactions from transactions where reference = 9456 and idclient = 9455"));
            var transaction = new GetDatabase().GetFacturation.GetTransactionParId(idDeuxieme);
            var detail = new GetDatabase().GetFacturation.GetLstDetailParTransac(idDeuxieme).Single();
            string[] avant = null;
            // The priority window is opened with the second slip's line, its seller and its
            // transaction, as the invoice window passes them.
            SurFil(() => new frmModifierPriorite(detail, transaction.IdUsagerVendeur, transaction), f =>
            {
                var grille = (DataGridView)Champ(f, "dgvPriorite");
                // The second column of each row holds the slip's reference, so the grid is read in
                // priority order before the move.
                avant = grille.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[1].Value)).ToArray();
                grille.ClearSelection();
                // Selecting the second row, the second slip's reservation, then clicking Monter
                // moves it above the first.
                grille.Rows[1].Selected = true;
                ((Button)Champ(f, "btnMonter")).PerformClick();
                ((Button)Champ(f, "btnEnregistrer")).PerformClick();
            });
            Assert.Equal(new[] { "9455", "9456" }, avant);
            // After saving, the two orders have swapped: the first slip is now 2 and the second is
            // 1.
            Assert.Equal(2, Convert.ToInt32(Scalaire("select ordre from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[0]))));
            Assert.Equal(1, Convert.ToInt32(Scalaire("select ordre from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[1]))));
        }

        [Fact]
        public void V2_apres_le_retrait_d_une_reservation_les_autres_gardent_leur_priorite()
        {
            Connecter();
            Client(9458, "H2-9458", "Réservations Inc");
            Sql("delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9458);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9458); delete from transactions where idclient = 9458;");
            // Two sales slips reserve stock 9458 in branch 1: the second was moved up to priority 1, the first stands at 3
            // (the reservation at 2 was just removed).
            var lignes = new int[2];
            for (int n = 0; n < 2; n++)
            {
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, 9458, 2, now(), 1, 1);" +
                    "insert into transactions_detail (idtransaction, idstock, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 9458, 1, 3, 0, 10, 10, 'Tapis réservé');" +
                    "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (last_insert_id(), 1, now(), @o, 3, 0);",
                    ("@r", 9458 + n), ("@u", Auth.Usager.Id), ("@o", n == 0 ? 3 : 1));
                lignes[n] = Convert.ToInt32(Scalaire("select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.reference = @r and t.idclient = 9458", ("@r", 9458 + n)));
            }
            // As the preparation and delivery screens renumber the stock's reservations after removing one.
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // Renumbering stock 9458 in branch 1 for reservations on inventory closes the gap
                // while keeping relative order: 1 stays 1 and 3 becomes 2.
                new GetDatabase2().GetPriorite.ResequencerOrdre(c.MySqlCommande, 9458, 1, Transaction.Priorite.ReserveSur.inventaire);
            }
            Assert.Equal(2, Convert.ToInt32(Scalaire("select ordre from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[0]))));
            Assert.Equal(1, Convert.ToInt32(Scalaire("select ordre from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[1]))));
        }

        [Fact]
        public void V9_la_preparation_qui_prend_aussi_la_reservation_d_une_autre_succursale_se_fait_dans_sa_transaction()
        {
            Connecter();
            Client(9459, "H2-9459", "Préparation Inc");
            Sql("delete from transactions_priorite_originale where idlivraison = 9459;" +
                "delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9459);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9459); delete from transactions where idclient = 9459;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (9459, 1, @u, 9459, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, idstock, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 9459, 1, 5, 0, 10, 10, 'Tapis réservé'); set @d = last_insert_id();" +
                // The line holds 3 in stock of its branch (1) and 4 in branch 2.
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (@d, 1, now(), 1, 3, 0), (@d, 2, now(), 1, 4, 0);",
                ("@u", Auth.Usager.Id));
            int idDetail = Convert.ToInt32(Scalaire("select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9459"));
            // The form is built without running its constructor, so no window or controls exist.
            // Only the field set next is given a value, and the called method is expected to need
            // nothing more.
            var bon = (frmBonPreparation)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmBonPreparation));
            typeof(frmBonPreparation).GetField("idLivraison", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bon, 9459);
            // As the preparation slip saves 5 prepared from a location of branch 1, in its transaction.
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // All reads and writes go through one command bound to this transaction, so the
                // preparation's changes are committed together as the slip would commit them.
                using (var t = c.MySqlCommande.Connection.BeginTransaction())
                {
                    c.MySqlCommande.Transaction = t;
                    var detail = new GetDatabase2().GetFacturation.GetDetailParId(c.MySqlCommande, idDetail);
                    // The 5 prepared are taken from a location in branch 1, for delivery 9459.
                    bon.SupprimerPriorite(c.MySqlCommande, detail, new Localisation { IdSuccursale = 1, TypeDeLocalisation = Localisation.Type.localisation }, 9459, 5);
                    t.Commit();
                }
            }
            // The slip keeps the 5 it took (3 + 2) to give back later; branch 2 keeps 2.
            Assert.Equal(5m, Convert.ToDecimal(Scalaire("select quantite from transactions_priorite_originale where idlivraison = 9459")));
            // Branch 1's 3 are used up and branch 2 keeps 4 − 2 = 2, so the line's reservations
            // now total 2.
            Assert.Equal(2m, Convert.ToDecimal(Scalaire("select sum(quantite) from transactions_priorite where idtransactions_detail = @d", ("@d", idDetail))));
        }

        [Fact]
        public void V9_deux_lignes_du_meme_stock_preparees_a_la_meme_localisation_gardent_chacune_leur_ligne()
        {
            Connecter();
            Client(9462, "H2-9462", "Deux lignes Inc");
            // Stock 9462 has 10 on hand in one location of branch 1; one sales slip has two lines of it, 3 and 2, each reserved on inventory.
            Sql("delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9462);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9462); delete from transactions where idclient = 9462;" +
                "delete from localisationstock where idstock = 9462 or idlocalisation = 9462; delete from localisation where id = 9462;" +
                "delete from stock where id = 9462; delete from produit where id = 9462;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) " +
                "values (9462, 'H2-RES-9462', 'Tapis en deux lignes', 'Two-line rug', 1, 1, 1, 10, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception) values (9462, 9462, 1, 25, 10, now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (9462, 1, 'H2-A9462', 0);" +
                "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9462, 9462, 10, curdate());" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (9462, 1, @u, 9462, 2, now(), 1, 1); set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idstock, idproduit, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (@t, 9462, 9462, 1, 3, 0, 25, 25, 'Tapis en deux lignes');" +
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (last_insert_id(), 1, now(), 1, 3, 0);" +
                "insert into transactions_detail (idtransaction, idstock, idproduit, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (@t, 9462, 9462, 2, 2, 0, 25, 25, 'Tapis en deux lignes');" +
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (last_insert_id(), 1, now(), 2, 2, 0);",
                ("@u", Auth.Usager.Id));
            // As before, the form is created without its constructor; only the branch field is
            // set, branch 1, the location's branch.
            var bon = (frmBonPreparation)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(frmBonPreparation));
            typeof(frmBonPreparation).GetField("idSuccursale", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(bon, 1);
            // As the slip's import and "deliver all" do: the lines' rows are planned one after the other into one list.
            var lignes = new System.Collections.Generic.List<RENSATIX.VirtualMode.VmLivraison>();
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                var idTransaction = Convert.ToInt32(Scalaire("select idtransactions from transactions where reference = 9462 and idclient = 9462"));
                foreach (var detail in new GetDatabase2().GetFacturation.GetLstDetailParTransac(c.MySqlCommande, idTransaction).OrderBy(d => d.Ligne))
                {
                    // The list is passed in the arguments array and read back from args[3] after
                    // the call, so any list the method assigns to that parameter replaces the
                    // local one.
                    var args = new object[] { c.MySqlCommande, detail, detail.ToVmLivraison(), lignes };
                    Appeler(bon, "GetDetailAutomatique", args);
                    lignes = (System.Collections.Generic.List<RENSATIX.VirtualMode.VmLivraison>)args[3];
                }
            }
            // Each line has its own row at the location, with its own quantity.
            Assert.Equal("1:3|2:2", string.Join("|", lignes.Select(l => l.Ligne + ":" + l.QteALiv.GetValueOrDefault().ToString("0"))));
        }

        [Fact]
        public void V2_au_retrait_d_une_reservation_la_ligne_en_attente_passe_sur_l_inventaire_disponible()
        {
            Connecter();
            Client(9460, "H2-9460", "Attente Inc");
            // Stock 9460 has 5 on hand in branch 1; two sales slips wait for it (reserve_sur aucun): 3 for the first, 2 for the second.
            Sql("delete from transactions_priorite where idtransactions_detail in (select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 9460);" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9460); delete from transactions where idclient = 9460;" +
                "delete from mouvementinv where idstock = 9460; delete from localisationstock where idstock = 9460 or idlocalisation = 9460; delete from localisation where id = 9460;" +
                "delete from stock where id = 9460; delete from produit where id = 9460;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) " +
                "values (9460, 'H2-RES-9460', 'Tapis en attente', 'Pending rug', 1, 1, 1, 10, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception) values (9460, 9460, 1, 25, 10, now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (9460, 1, 'H2-A9460', 0);" +
                "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9460, 9460, 5, curdate());");
            var lignes = new int[2];
            for (int n = 0; n < 2; n++)
            {
                // The quantity 3 − n gives 3 to the first slip and 2 to the second.
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, 9460, 2, now(), 1, 1);" +
                    "insert into transactions_detail (idtransaction, idstock, idproduit, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description) values (last_insert_id(), 9460, 9460, 1, @q, 0, 25, 25, 'Tapis en attente');",
                    ("@r", 9460 + n), ("@u", Auth.Usager.Id), ("@q", 3 - n));
                lignes[n] = Convert.ToInt32(Scalaire("select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.reference = @r and t.idclient = 9460", ("@r", 9460 + n)));
            }
            // Both lines are put back waiting (reserve_sur aucun) with orders 1 and 2 before each
            // check, so the two checks start from the same state.
            string attente = "delete from transactions_priorite where idtransactions_detail in (@a, @b);" +
                "insert into transactions_priorite (idtransactions_detail, idsuccursale, date, ordre, quantite, reserve_sur) values (@a, 1, now(), 1, 3, @aucun), (@b, 1, now(), 2, 2, @aucun);";
            var valeurs = new (string, object)[] { ("@a", lignes[0]), ("@b", lignes[1]), ("@aucun", (int)Transaction.Priorite.ReserveSur.aucun) };
            Func<int> reserveSurDuPremier = () => Convert.ToInt32(Scalaire("select reserve_sur from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[0])));
            // The second slip has reference 9461, which is 9460 + 1.
            int idDeuxieme = Convert.ToInt32(Scalaire("select idtransactions from transactions where reference = 9461 and idclient = 9460"));

            // The second slip's line is removed, as frmTransaction2 does: the first one's 3 now fit in the 5 on hand.
            Sql(attente, valeurs);
            // Removing the second line's reservation for stock 9460 in branch 1 leaves the first
            // line's 3 within the 5 on hand, so it moves to inventory.
            new GetDatabase().GetFacturation.GetLstDetailParTransac(idDeuxieme).Single().DeletePriorite(9460, 1);
            // reserve_sur is compared with the enum value, not a number written here.
            Assert.Equal((int)Transaction.Priorite.ReserveSur.inventaire, reserveSurDuPremier());

            // The same through the caller's command (frmTransaction2 saving a line, Methodes.PriorisationEtQuantites).
            Sql(attente, valeurs);
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // The same removal through the caller's open command, with 9461 passed as the
                // slip's reference.
                new GetDatabase().GetFacturation.GetLstDetailParTransac(idDeuxieme).Single().DeletePriorite2(c.MySqlCommande, 9460, 1, 9461);
            }
            Assert.Equal((int)Transaction.Priorite.ReserveSur.inventaire, reserveSurDuPremier());
            // The first line keeps priority 1 after being moved onto inventory.
            Assert.Equal(1, Convert.ToInt32(Scalaire("select ordre from transactions_priorite where idtransactions_detail = @d", ("@d", lignes[0]))));
        }
    }
}
