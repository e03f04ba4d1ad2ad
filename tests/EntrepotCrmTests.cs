/*
 * Drives warehouse, CRM and settings forms of RENSATIX end to end against the database. Each test
 * deletes and re-inserts its own rows, opens a form on a dedicated STA thread through SurFil,
 * works its controls and handlers from the form's Shown event, then checks what the screen showed
 * and what the tables now hold. Repondre and Messages run a WinForms timer on that same thread, so
 * a message box raised by a handler is answered or recorded and closed instead of blocking the
 * test. Most values are captured into locals inside the callback and asserted after SurFil
 * returns. An assertion that fails inside the callback still fails the test, because SurFil
 * rethrows it. Each test starts with Connecter, and Dispose clears the logged-in user afterwards.
 */
using System;
using System.Collections.Generic;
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
    // 004, warehouse, CRM and settings jobs of the first commit: delivery processing, return to the warehouse, agenda,
    // direct transfer, service call, client follow-ups, reminders, data tables; each form opened as its
    // menu item opens it and driven through its toolbar, on rows the test inserts (ids 10400-10449).
    public class EntrepotCrmTests : IDisposable
    {
        /// <summary>
        /// xUnit builds one instance of the class per test and disposes it afterwards. Clearing
        /// Auth.Usager here means no test inherits the user that another test's Connecter set.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// Most assertions compare one concat or group_concat string, so a single call checks
        /// several columns, or all matching rows, at once. Convert.ToString turns a null or DBNull
        /// result into an empty string, so a missing row compares as "" and does not throw.
        /// </summary>
        static string Valeur(string sql, params (string, object)[] valeurs) => Convert.ToString(Scalaire(sql, valeurs));

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // Shared between the form thread, which writes it, and the calling thread, which reads
            // it only after Join returns.
            Exception erreur = null;
            // The form gets its own thread and message loop so that a modal dialog it opens blocks
            // that thread, not the test runner.
            var fil = new Thread(() =>
            {
                try
                {
                    // The form is created on the new thread, so its handle and controls belong to
                    // this thread, and so does any timer that surAffichage creates.
                    var f = creer();
                    // Shown fires once the form is visible. DoEvents first lets pending load and
                    // layout messages run, so controls are filled before the callback touches
                    // them. Whether the callback succeeds or throws, the form is closed under a
                    // Repondre that closes every other window (closing confirmations included) but
                    // not the form itself, and closing the form ends Application.Run.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { using (Repondre(d => false, f)) { f.Close(); f.Dispose(); } } };
                    // Blocks this thread until the form closes.
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // WinForms controls and dialogs need a single-threaded apartment.
            fil.SetApartmentState(ApartmentState.STA);
            // A background thread cannot keep the test process alive if its window never closes.
            fil.IsBackground = true;
            fil.Start();
            // Waits at most 60 seconds. A window that is still open after that, usually because a
            // dialog was not answered, becomes a TimeoutException.
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The exception from the form thread is rethrown on the test thread with the same
            // message. The original exception and its stack stay reachable as InnerException.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers each modal window it opens once (repondre), and closes the ones it doesn't answer.
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            // Forms already offered to repondre. Each dialog is offered once, on the first tick
            // that sees it.
            var vues = new HashSet<Form>();
            // Forms that repondre handled. The timer leaves them alone from then on, so the
            // handler must close them itself.
            var repondues = new HashSet<Form>();
            // A System.Windows.Forms.Timer ticks through the message loop of the thread that
            // created it. Modal dialogs pump that same loop, so ticks keep coming while a handler
            // waits inside ShowDialog. This is also why it has to be created on the form's thread,
            // from inside the SurFil callback.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            // On the first sighting, repondre(f) decides: true means it handled the dialog, false
            // means the timer closes it. A dialog seen before but not handled is closed again on
            // later ticks.
            minuterie.Tick += (s, e) =>
            {
                // Only visible forms of this thread are considered; InvokeRequired filters out
                // forms belonging to other threads. The forms in sauf (the one under test), MDI
                // children and dialogs already handled are skipped. ToList takes a snapshot,
                // because closing a form changes Application.OpenForms while it is being
                // enumerated.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !repondues.Contains(o)).ToList())
                {
                    // vues.Add returns false for a dialog already seen, and the && then skips
                    // repondre, so a second sighting falls straight to Close.
                    if (vues.Add(f) && repondre(f)) repondues.Add(f);
                    else f.Close();
                }
            };
            // The timer runs until the caller disposes it, usually at the end of a using block.
            minuterie.Start();
            // Returned so the caller can dispose it once the action that may raise dialogs has
            // finished.
            return minuterie;
        }

        // The texts of the message boxes (other windows by their type), each closed.
        static System.Windows.Forms.Timer Messages(List<string> textes, params Form[] sauf) =>
            Repondre(d => { textes.Add(d.Text + ": " + (d.GetType().Name == "MessageBoxForm" ? Champ(d, "msgbox_text") : d.GetType().Name)); return false; }, sauf);

        /// <summary>
        /// Suspends deliveries on the agenda for a period, checks that an empty save is refused,
        /// then reloads the saved period from its grid row, adds a suspended pickup and saves it
        /// again as the same row.
        /// </summary>
        [Fact]
        public void W4_la_periode_enregistree_suspend_les_types_choisis_et_se_modifie_depuis_la_liste()
        {
            Connecter();
            // Leftovers from an earlier run are removed first. The form stores the comment in
            // capitals, so rows are found by 'H21'.
            Sql("delete from agenda_bloquer where commentaire like '%H21%'");
            var messages = new List<string>();
            // Filled on the form thread and asserted after the window has closed.
            string suspendu = null, commentaireAffiche = null;
            try
            {
                SurFil(() => new frmGestionAgenda(), f =>
                {
                    // Each save runs under its own Messages timer, so whatever message box it
                    // raises is recorded in messages and closed. The timer is disposed right
                    // after, so it does not catch later dialogs.
                    void Enregistrer() { var m = Messages(messages, f); Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null); m.Dispose(); }
                    // The period's start and end pickers. Setting their Date below stands in for
                    // the user's choice.
                    var du = (ControlesRensatix.ChoixDate)Champ(f, "dtpDu");
                    var au = (ControlesRensatix.ChoixDate)Champ(f, "dtpAu");
                    // Nothing suspended and no comment: refused, nothing written.
                    Enregistrer();
                    // A period from 10 to 12 March 2090. The final database assert expects exactly
                    // these two dates.
                    du.Date = new DateTime(2090, 3, 10);
                    au.Date = new DateTime(2090, 3, 12);
                    ((CheckBox)Champ(f, "chkSuspendreLivraison")).Checked = true;
                    ((CheckBox)Champ(f, "chkLivraison")).Checked = true;
                    ((TextBoxBase)Champ(f, "txtCommentaire")).Text = "  fermé pour inventaire h21 ";
                    // A type is now suspended and a comment is set, so this save must pass without
                    // a message. The single expected message comes from the first, empty save.
                    Enregistrer();
                    // The period is listed; a double-click on its row loads it, the pickup is suspended too and saved again.
                    var liste = (List<AgendaBloquer>)Champ(f, "lstAffAgenda");
                    // The index in the list lstAffAgenda is used as the grid row index, which
                    // requires the grid to show the list in the same order. Contains("H21") is
                    // case-sensitive, and it matches because the stored comment is in capitals
                    // although "h21" was typed.
                    int i = liste.FindIndex(a => a.Commentaire.Contains("H21"));
                    var grille = (DataGridView)Champ(f, "dgvAgenda");
                    // The delivery column of the period's row shows SUSPENDU when deliveries are
                    // suspended.
                    suspendu = Convert.ToString(grille.Rows[i].Cells["ColLivraison"].Value);
                    // The displayed comment is trimmed and in capitals. The typed text had leading
                    // and trailing spaces and lower case.
                    commentaireAffiche = Convert.ToString(grille.Rows[i].Cells["ColCommentaire"].Value);
                    // Only that row is selected before the double-click, so the handler loads this
                    // period.
                    grille.ClearSelection();
                    grille.Rows[i].Selected = true;
                    // The double-click handler receives the grid as sender and row i, column 0.
                    Appeler(f, "dgvAgenda_CellDoubleClick", grille, new DataGridViewCellEventArgs(0, i));
                    ((CheckBox)Champ(f, "chkSuspendreCueillette")).Checked = true;
                    // This third save is for the loaded period. The final query expects a single
                    // row, with both delivery and pickup suspended.
                    Enregistrer();
                });
                // Exactly one message, from the first save. The later two saves raised none.
                Assert.Equal(new[] { "Attention: Vous devez suspendre au moins un type à l'horaire ou bien saisir un commentaire" }, messages);
                Assert.Equal("SUSPENDU", suspendu);
                // The comment is stored trimmed and in capitals, and the grid shows it the same
                // way.
                Assert.Equal("FERMÉ POUR INVENTAIRE H21", commentaireAffiche);
                // One row: the dates of the period, the comment trimmed in capitals for deliveries, deliveries and pickups suspended.
                Assert.Equal("2090-03-10|2090-03-12|FERMÉ POUR INVENTAIRE H21|0|1|0|0|0|1|1|0", Valeur(
                    "select group_concat(concat(date(du), '|', date(au), '|', commentaire, '|', commentaire_installation, '|', commentaire_livraison, '|', commentaire_cueillette, '|', " +
                    "commentaire_rendez_vous, '|', suspendre_installation, '|', suspendre_livraison, '|', suspendre_cueillette, '|', suspendre_rendez_vous)) from agenda_bloquer where commentaire like '%H21%'"));
            }
            finally { Sql("delete from agenda_bloquer where commentaire like '%H21%'"); }
        }

        /// <summary>
        /// Adds a service-call type from the data tables screen, edits it after selecting its row,
        /// and checks that the service-call form then offers it in its call-type list.
        /// </summary>
        [Fact]
        public void P5_le_type_d_appel_de_service_ajoute_aux_tables_se_modifie_et_s_offre_a_l_appel_de_service()
        {
            Connecter();
            // Earlier rows of this test are found by their English description.
            Sql("delete from typeentite where descriptionan like '%h21%'");
            object idAffiche = null;
            var typesOfferts = new List<string>();
            try
            {
                // The data tables form, opened with Onglet.na and false. The grid dgvAppelService
                // lists the service-call types.
                SurFil(() => new frmTablesDonnees(frmTablesDonnees.Onglet.na, false), f =>
                {
                    var grille = (DataGridView)Champ(f, "dgvAppelService");
                    var fr = (TextBox)Champ(f, "txtFrancais");
                    var an = (TextBox)Champ(f, "txtAnglais");
                    // On the first tab (service-call types), nothing selected: a new type.
                    fr.Text = " Infiltration h21 ";
                    an.Text = "Leak h21";
                    // No row is selected, so this save adds a type.
                    Appeler(f, "qbtnEnregistrer_MenuItemActivated", null, null);
                    // Single throws if the new type appears in no row or in several, so this line
                    // also checks that exactly one was added.
                    var ligne = grille.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells[1].Value) == "Infiltration h21");
                    // The first cell holds the id. The final assert compares it with the id stored
                    // in typeentite.
                    idAffiche = ligne.Cells[0].Value;
                    // The user selects it: its descriptions fill the boxes; the French one is changed and saved.
                    grille.CurrentCell = ligne.Cells[1];
                    Assert.Equal("Infiltration h21", fr.Text);
                    fr.Text = "Infiltration d'eau h21";
                    // With the row selected, the save updates that type. The same row object then
                    // shows the new description.
                    Appeler(f, "qbtnEnregistrer_MenuItemActivated", null, null);
                    Assert.Equal("Infiltration d'eau h21", Convert.ToString(ligne.Cells[1].Value));
                });
                // A single row, of type 1, with both descriptions. A duplicate insert would have
                // made group_concat list two rows.
                Assert.Equal($"{idAffiche}|1|Infiltration d'eau h21|Leak h21", Valeur("select group_concat(concat(id, '|', type, '|', descriptionfr, '|', descriptionan)) from typeentite where descriptionan like '%h21%'"));
                // The service-call screen offers it as a call type.
                SurFil(() => new frmAppelService(), f => typesOfferts.AddRange(((ComboBox)Champ(f, "cbTypeAppel")).Items.Cast<object>().Select(Convert.ToString)));
                // At least one offered type mentions h21.
                Assert.Contains(typesOfferts, t => t.Contains("h21"));
            }
            finally { Sql("delete from typeentite where descriptionan like '%h21%'"); }
        }

        /// <summary>
        /// Saves a service call for a prepared client, call type and transaction. It checks that an
        /// empty save names the missing fields, that the call takes the number held in the
        /// parameters, that the counter moves on by one, and that the transaction's follow-up
        /// mentions the call.
        /// </summary>
        [Fact]
        public void C3_l_appel_de_service_enregistre_prend_le_numero_suivant_et_se_note_au_suivi_de_la_transaction()
        {
            Connecter();
            // Dependent rows are deleted before their parents: calls, follow-ups and transactions,
            // then the call type and the client. The client, the call type 10400 (type 1) and a
            // transaction with reference 10400 are then inserted, the transaction being sold by
            // the logged-in user.
            Sql("delete from appelservice where client = 'H21-10400'; delete from suivi_transaction where idtransaction in (select idtransactions from transactions where idclient = 10400);" +
                "delete from transactions where idclient = 10400; delete from typeentite where id = 10400; delete from client_s where idclient = 10400;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (10400, 'H21-10400', 'Appels Verdun', '4 rue du Test', 'Verdun', 'H4G 1A1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (10400, 1, 'Fuite H21', 'Leak H21', 0, '');" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10400, 1, @u, 10400, 2, now(), 1, 1);",
                ("@u", Auth.Usager.Id));
            // The next call number is read before the form opens. The saved call must carry it,
            // and parametre must hold it plus one afterwards.
            int numeroAttendu = Convert.ToInt32(Scalaire("select noappelservice from parametre where numero = 1"));
            var messages = new List<string>();
            string numeroAffiche = null, nomClient = null;
            try
            {
                SurFil(() => new frmAppelService(), f =>
                {
                    // Each save runs under its own Messages timer, so any message it shows is
                    // recorded and closed.
                    void Enregistrer() { var m = Messages(messages, f); Appeler(f, "qASEnregistrer_MenuItemActivated", null, null); m.Dispose(); }
                    // Without type, client and representative: the missing fields are named, nothing is saved.
                    Enregistrer();
                    var type = (ComboBox)Champ(f, "cbTypeAppel");
                    // The item with id 10400 is chosen. First throws if the form did not load this
                    // type, which fails the test here.
                    type.SelectedItem = type.Items.OfType<TypeEntite>().First(t => t.Id == 10400);
                    ((TextBox)Champ(f, "txtClient")).Text = "H21-10400";
                    // Setting Text does not raise Validating, which only fires on a focus change.
                    // The handler is called directly, and it looks up the client and fills lblNom.
                    Appeler(f, "txtClient_Validating", null, null);
                    // Read right after validation. It is trimmed before being compared.
                    nomClient = ((Label)Champ(f, "lblNom")).Text;
                    ((TextBox)Champ(f, "txtRepresentant")).Text = Auth.Usager.NomUsager;
                    // The representative is validated the same way, from the user's login name.
                    Appeler(f, "txtRepresentant_Validating", null, null);
                    ((TextBox)Champ(f, "txtReference")).Text = "10400";
                    ((TextBox)Champ(f, "txtReclamation")).Text = "Tapis décollé";
                    ((TextBox)Champ(f, "txtDescription")).Text = "Le tapis du salon se décolle";
                    // The second save, with type, client, representative, reference, claim and
                    // description filled in.
                    Enregistrer();
                    // The number shown after the save, compared with the number read from
                    // parametre beforehand.
                    numeroAffiche = ((TextBox)Champ(f, "txtNumero")).Text;
                });
                // Only the empty save raised a message.
                Assert.Single(messages);
                Assert.Contains("Client", messages[0]);
                // The name comes from the client lookup done at validation.
                Assert.Equal("Appels Verdun", nomClient.Trim());
                // The form shows the number that parametre held before the save.
                Assert.Equal(numeroAttendu.ToString(), numeroAffiche);
                // The call: the number the parameters held (now the next one), client, linked transaction, type, open, the representative who opened it.
                Assert.Equal($"{numeroAttendu}|10400|Tapis décollé|10400|0|{Auth.Usager.Id}|{Auth.Usager.Id}|Le tapis du salon se décolle", Valeur(
                    "select group_concat(concat(numero, '|', reference, '|', reclamation, '|', typeappel, '|', statut, '|', representant, '|', ouvertpar, '|', description)) from appelservice where client = 'H21-10400'"));
                // Saving advanced the counter by exactly one. For example, 57 before the save
                // gives a call numbered 57 and a counter of 58.
                Assert.Equal(numeroAttendu + 1, Convert.ToInt32(Scalaire("select noappelservice from parametre where numero = 1")));
                // The transaction's follow-up tells of the call by its number.
                Assert.Contains("# " + numeroAttendu, Valeur("select group_concat(s.commentaire) from suivi_transaction s join transactions t on t.idtransactions = s.idtransaction where t.idclient = 10400"));
            }
            finally { Sql("delete from typeentite where id = 10400"); }
        }
    

        /// <summary>
        /// Lists three due reminders, postpones the first to tomorrow 9:00, deletes the second
        /// after a Yes, and presses Supprimer once more with nothing selected. Only the third stays
        /// listed, and the database keeps the postponed one at its new date.
        /// </summary>
        [Fact]
        public void R3_le_rappel_reporte_quitte_la_liste_jusqu_a_sa_date_et_le_rappel_supprime_disparait()
        {
            Connecter();
            // Three reminders for the user on one new transaction, due 2 hours, 1 hour and 30
            // minutes ago, so all three are already due when the form opens. Each row takes its
            // transaction id from last_insert_id().
            Sql("delete from transactions_rappel where commentaire like 'H21 %'; delete from transactions where idclient = 10401; delete from client_s where idclient = 10401;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (10401, 'H21-10401', 'Rappels Anjou', '5 rue du Test', 'Anjou', 'H1K 1A1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10401, 1, @u, 10401, 1, now(), 1, 1);" +
                "insert into transactions_rappel (idtransaction, idusager, date, commentaire, idlignetransaction, idenvoye_par, datecreation) values " +
                "(last_insert_id(), @u, now() - interval 2 hour, 'H21 rappeler le client', null, @u, now()), (last_insert_id(), @u, now() - interval 1 hour, 'H21 confirmer la pose', null, @u, now()), " +
                "(last_insert_id(), @u, now() - interval 30 minute, 'H21 garder le suivi', null, @u, now());",
                ("@u", Auth.Usager.Id));
            // Tomorrow at 9:00. The final assert formats it to the minute.
            var demain = DateTime.Today.AddDays(1).AddHours(9);
            var affiches = new List<string>();
            var restants = new List<string>();
            var questions = new List<string>();
            try
            {
                // The reminders form, opened with true and null.
                SurFil(() => new RENSATIX.CRM.frmRappel(true, null), f =>
                {
                    var grille = (DataGridView)Champ(f, "dgvRappels");
                    // Read anew on each call, because the list is rebuilt after a postponement or
                    // a deletion. It holds Transaction.Rappel entries among other objects, which
                    // is why OfType and the type pattern are used.
                    List<object> Liste() => (List<object>)Champ(f, "lstRappels");
                    // The index in lstRappels is used as the grid row, with the column of the
                    // reminder's text.
                    void Choisir(string commentaire) =>
                        Appeler(f, "dgvRappels_CellClick", grille, new DataGridViewCellEventArgs(grille.Columns["ColDetailsRappel"].Index, Liste().FindIndex(o => o is Transaction.Rappel r && r.Commentaire == commentaire)));
                    // Recorded before any change, as "comment|transaction reference".
                    affiches.AddRange(Liste().OfType<Transaction.Rappel>().Where(r => r.Commentaire.StartsWith("H21")).Select(r => r.Commentaire + "|" + r.ReferenceTransaction));
                    // (A click on the reminder's text selects it; one on its reference would open the transaction.)
                    // The first is postponed to tomorrow 9:00 (date picker, "Reporter").
                    Choisir("H21 rappeler le client");
                    ((DateTimePicker)Champ(f, "dtpDate")).Value = demain;
                    // Postpones the selected reminder to the date of dtpDate.
                    Appeler(f, "btnReporter_Click", null, null);
                    // The second is deleted; the question is answered yes.
                    Choisir("H21 confirmer la pose");
                    // The confirmation is recorded, answered Yes and closed by the handler itself.
                    // Returning true keeps the timer from touching it again.
                    using (Repondre(d => { questions.Add(Convert.ToString(Champ(d, "msgbox_text"))); d.DialogResult = DialogResult.Yes; d.Close(); return true; }, f))
                        Appeler(f, "btnSupprimer_Click", null, null);
                    // "Supprimer" again, with nothing selected since: the reminder is asked for, none other goes.
                    using (Repondre(d => { questions.Add(Convert.ToString(Champ(d, "msgbox_text"))); d.DialogResult = DialogResult.Yes; d.Close(); return true; }, f))
                        Appeler(f, "btnSupprimer_Click", null, null);
                    // Read after both deletions. The postponed reminder is no longer due, so it
                    // has left the list.
                    restants.AddRange(Liste().OfType<Transaction.Rappel>().Where(r => r.Commentaire.StartsWith("H21")).Select(r => r.Commentaire));
                });
                // The due reminders were listed with their transaction's reference.
                Assert.Equal(new[] { "H21 rappeler le client|10401", "H21 confirmer la pose|10401", "H21 garder le suivi|10401" }, affiches);
                // The first Supprimer asked for confirmation. The second, with no reminder
                // selected any more, only asked for one to be selected.
                Assert.Equal(new[] { "Désirez-vous supprimer ce rappel?", "Veuillez sélectionner le rappel à supprimer dans la liste des rappels." }, questions);
                // Only the untouched reminder is still listed.
                Assert.Equal(new[] { "H21 garder le suivi" }, restants);
                // In the database: the postponed one at its new date, the deleted one gone, the third kept.
                Assert.Equal("H21 garder le suivi,H21 rappeler le client|" + demain.ToString("yyyy-MM-dd HH:mm"), Valeur(
                    "select group_concat(concat(commentaire, if(commentaire like '%garder%', '', concat('|', date_format(date, '%Y-%m-%d %H:%i')))) order by commentaire) from transactions_rappel where commentaire like 'H21 %'"));
            }
            finally { Sql("delete from transactions_rappel where commentaire like 'H21 %'"); }
        }
    

        /// <summary>
        /// Returns 2 of 5 delivered rugs to the warehouse from a delivery found by its sales slip.
        /// The return shelf is chosen with Relocaliser tout, and the test checks the return notice,
        /// its recipients, the relocated stock and its inventory movement.
        /// </summary>
        [Fact]
        public void W2_le_retour_a_l_entrepot_d_une_livraison_relocalise_la_quantite_et_avise_le_groupe_des_retours()
        {
            Connecter();
            // Dependent rows are deleted before their parents. The test then inserts a client, a
            // category, a product and its stock, two shelves (10402 H21-A and 10403 H21-RETOUR),
            // and the stock on the first shelf with quantity 0. Last come a transaction whose line
            // sold and shipped 5, delivery 10402 numbered 10402-1, and its location row for the 5
            // delivered. @t holds the transaction id across the statements of the batch.
            Sql("delete from notification_retour_produit_localisation where idlocalisation_stock in (select id from localisationstock where idstock = 10402);" +
                "delete from notification_retour_produit where idlivraison = 10402; delete from notification_retour_usager where idnotification_retour in (select idnotification_retour from notification_retour where client = 'Retours Lachine');" +
                "delete from notification_retour where client = 'Retours Lachine';" +
                "delete from livraisons_localisation where idlivraison = 10402; delete from livraison_traite where idlivraison = 10402; delete from livraisons where idlivraisons = 10402;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10402); delete from transactions where idclient = 10402;" +
                "delete from localisationstock where idstock = 10402; delete from localisation where id in (10402, 10403); delete from mouvementinv where idstock = 10402;" +
                "delete from stock where id = 10402; delete from produit where id = 10402; delete from categories where idcategories = 10402; delete from client_s where idclient = 10402;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (10402, 'H21-10402', 'Retours Lachine', '6 rue du Test', 'Lachine', 'H8S 1A1', 1, 1, 1, 1, 1, 0, 1, 1);" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan) values (10402, 'H21', 0, 0, 0, 'Tapis H21', 'Rugs H21');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10402, 'H21-TAPIS', 'Tapis livré', 'Delivered rug', 1, 10402, 1, now(), now());" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, coutachat, prixdetail, idsuccursale) values (10402, 10402, 1, now(), now(), 20, 50, 1);" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10402, 1, 'H21-A', 0), (10403, 1, 'H21-RETOUR', 0);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (10402, 10402, 10402, 0);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10402, 1, @u, 10402, 2, now(), 1, 1);" +
                "set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (@t, 10402, 10402, 1, 5, 5, 20, 50, 50, 'Tapis livré');" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idsuccursale) values (10402, '10402-1', @t, now(), 0, 1, 1);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (10402, last_insert_id(), 10402, 5);",
                ("@u", Auth.Usager.Id));
            // The transaction id is generated, so it is read back. The line id is then found
            // through it.
            int idTransaction = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10402"));
            // The delivery search marks the line with this id, and the notice's product must point
            // to it.
            int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t", ("@t", idTransaction)));
            string client = null, livraison = null, localisation = null;
            try
            {
                // The stock return form.
                SurFil(() => new frmRetourStock(), f =>
                {
                    // The user types the sales slip's reference: its client and sales rep fill in.
                    var reference = (TextBox)Champ(f, "txtReference");
                    // The sales slip's reference, typed as the user would.
                    reference.Text = "10402";
                    // Called directly, because setting Text does not raise Validating. It fills
                    // the client and the sales rep from the transaction.
                    Appeler(f, "txtReference_Validating", null, null);
                    client = ((TextBox)Champ(f, "txtClient")).Text;
                    // "Search the delivery" (the reference is taken as the start of the delivery numbers): the delivered line is ticked and selected.
                    using (Repondre(d =>
                    {
                        // Only the delivery search is handled. Any other window that opens during
                        // the search is closed by the timer.
                        if (!(d is frmRechercheLivraison r)) return false;
                        // If the search form has not filled its list yet, RemplirTbl is invoked so
                        // that the line can be marked.
                        if (Champ(r, "lstLivraisons") == null) Appeler(r, "RemplirTbl");
                        ((List<frmRechercheLivraison.VMLivraison>)Champ(r, "lstLivraisons")).Single(l => l.IdLigneTransaction == idLigne && l.TypeDeLigne == frmRechercheLivraison.VMLivraison.TypeLigne.detail).Selectionne = true;
                        // Confirms the marked line on the search form. The form under test then
                        // shows the delivery and its line.
                        Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                        return true;
                    }, f))
                        Appeler(f, "lblRechercherLivraison_Click", null, null);
                    // The delivery number shown after the selection.
                    livraison = ((TextBox)Champ(f, "txtLivraison")).Text;
                    var grille = (DataGridView)Champ(f, "dgvProduit");
                    // 2 of the 5 delivered units are returned. The notice, the return shelf and
                    // the inventory movement must all show 2.
                    grille.Rows[0].Cells["ColQte"].Value = "2";
                    // "Relocate all": the return shelf is chosen.
                    using (Repondre(d =>
                    {
                        // Only the shelf dialog opened by Relocaliser tout is handled. Its combo
                        // box is given the return shelf by name.
                        if (!(d is frmChangerLocalisation c)) return false;
                        ((ComboBox)Champ(c, "cmbLocalisation")).SelectedItem = "H21-RETOUR";
                        // Confirms the chosen shelf for every row of the grid.
                        Appeler(c, "qitmConfirmer_MenuItemActivated", null, null);
                        return true;
                    }, f))
                        Appeler(f, "btnRelocaliserTout_Click", null, null);
                    // The shelf that the row now shows, read before the return is confirmed.
                    localisation = Convert.ToString(grille.Rows[0].Cells["ColLocalisation"].Value);
                    // Confirms the return, which writes the notice and moves the stock.
                    Appeler(f, "qitmConfirmer_MenuItemActivated", null, null);
                });
                // The client came from validating the reference.
                Assert.Equal("Retours Lachine", client);
                // The number of the delivery inserted above.
                Assert.Equal("10402-1", livraison);
                // The row shows the shelf that was chosen in the dialog.
                Assert.Equal("H21-RETOUR", localisation);
                // The return notice, its product (2 of the delivered line), for the sales rep and for the returns group.
                int idRetour = Convert.ToInt32(Scalaire("select idnotification_retour from notification_retour where client = 'Retours Lachine'"));
                // The notice's product: its description, the quantity 2 with the column's four
                // decimals, the delivery, the transaction line and traite 0.
                Assert.Equal($"Tapis livré|2.0000|10402|{idLigne}|0", Valeur("select concat(produit, '|', quantite, '|', idlivraison, '|', idlignetransaction, '|', traite) from notification_retour_produit where idnotification_retour = @r", ("@r", idRetour)));
                // Two recipients, in insertion order: the user as a person (group 0), then the
                // returns group with no user (0). ifnull shows absent values as 0.
                Assert.Equal($"{Auth.Usager.Id}|0,0|{(int)Notification.GroupNotification.retourMarchandise}", Valeur(
                    "select group_concat(concat(ifnull(a_usager, 0), '|', ifnull(groupe_notification, 0)) order by idnotification_retour_usager) from notification_retour_usager where idnotification_retour = @r", ("@r", idRetour)));
                // The 2 units are on the return shelf, with their inventory movement and the link to the notice's product.
                Assert.Equal(2m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 10403 and idstock = 10402")));
                // A single movement for the stock, of 2, tagged with transaction reference 10402.
                Assert.Equal("2|10402", Valeur("select concat(valeurmodifie, '|', notransaction) from mouvementinv where idstock = 10402"));
                // The notice's product is linked to the return shelf's stock row, for 2 units.
                Assert.Equal(2m, Convert.ToDecimal(Scalaire("select l.quantite from notification_retour_produit_localisation l join localisationstock s on s.id = l.idlocalisation_stock where s.idlocalisation = 10403")));
            }
            finally { Sql("delete from localisationstock where idstock = 10402; delete from localisation where id in (10402, 10403)"); }
        }
    

        /// <summary>
        /// Same delivery and return as the previous test, but a free-text row typed above the
        /// delivered line is deleted after the shelf is chosen. The 2 units must still reach the
        /// shelf chosen for the delivered line.
        /// </summary>
        [Fact]
        public void W2_la_ligne_libre_supprimee_au_dessus_d_une_ligne_relocalisee_laisse_la_relocalisation_a_sa_ligne()
        {
            Connecter();
            // The same setup as the previous test, with ids 10410 and 10411 and the client Retours
            // Verdun, so the two tests do not share rows.
            Sql("delete from notification_retour_produit_localisation where idlocalisation_stock in (select id from localisationstock where idstock = 10410);" +
                "delete from notification_retour_produit where idlivraison = 10410; delete from notification_retour_usager where idnotification_retour in (select idnotification_retour from notification_retour where client = 'Retours Verdun');" +
                "delete from notification_retour where client = 'Retours Verdun';" +
                "delete from livraisons_localisation where idlivraison = 10410; delete from livraison_traite where idlivraison = 10410; delete from livraisons where idlivraisons = 10410;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10410); delete from transactions where idclient = 10410;" +
                "delete from localisationstock where idstock = 10410; delete from localisation where id in (10410, 10411); delete from mouvementinv where idstock = 10410;" +
                "delete from stock where id = 10410; delete from produit where id = 10410; delete from categories where idcategories = 10410; delete from client_s where idclient = 10410;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (10410, 'H21-10410', 'Retours Verdun', '8 rue du Test', 'Verdun', 'H4G 1A1', 1, 1, 1, 1, 1, 0, 1, 1);" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan) values (10410, 'H21V', 0, 0, 0, 'Tapis H21V', 'Rugs H21V');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10410, 'H21-TAPISV', 'Tapis livré', 'Delivered rug', 1, 10410, 1, now(), now());" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, coutachat, prixdetail, idsuccursale) values (10410, 10410, 1, now(), now(), 20, 50, 1);" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10410, 1, 'H21V-A', 0), (10411, 1, 'H21V-RETOUR', 0);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (10410, 10410, 10410, 0);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10410, 1, @u, 10410, 2, now(), 1, 1);" +
                "set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (@t, 10410, 10410, 1, 5, 5, 20, 50, 50, 'Tapis livré');" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idsuccursale) values (10410, '10410-1', @t, now(), 0, 1, 1);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (10410, last_insert_id(), 10410, 5);",
                ("@u", Auth.Usager.Id));
            // The generated transaction id, read back to find its line's id.
            int idTransaction = Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 10410"));
            int idLigne = Convert.ToInt32(Scalaire("select idtransactions_detail from transactions_detail where idtransaction = @t", ("@t", idTransaction)));
            try
            {
                SurFil(() => new frmRetourStock(), f =>
                {
                    // The products grid of the return form.
                    var grille = (DataGridView)Champ(f, "dgvProduit");
                    // A free-text row typed first, then the delivered line found below it.
                    int libre = grille.Rows.Add();
                    // A description with no product behind it, for 1 unit.
                    grille.Rows[libre].Cells["ColDescription"].Value = "SAC DE RETOUR";
                    grille.Rows[libre].Cells["ColQte"].Value = "1";
                    var reference = (TextBox)Champ(f, "txtReference");
                    reference.Text = "10410";
                    // Fills the client from the reference before the delivery search.
                    Appeler(f, "txtReference_Validating", null, null);
                    // As in the previous test, the search marks and confirms the delivered line,
                    // and every other window is closed.
                    using (Repondre(d =>
                    {
                        if (!(d is frmRechercheLivraison r)) return false;
                        if (Champ(r, "lstLivraisons") == null) Appeler(r, "RemplirTbl");
                        ((List<frmRechercheLivraison.VMLivraison>)Champ(r, "lstLivraisons")).Single(l => l.IdLigneTransaction == idLigne && l.TypeDeLigne == frmRechercheLivraison.VMLivraison.TypeLigne.detail).Selectionne = true;
                        Appeler(r, "qitmSelectionner_MenuItemActivated", null, null);
                        return true;
                    }, f))
                        Appeler(f, "lblRechercherLivraison_Click", null, null);
                    // Row 1 is the delivered line, because the free row sits above it. 2 of its 5
                    // are returned.
                    grille.Rows[1].Cells["ColQte"].Value = "2";
                    // The return shelf is chosen for all rows through the relocation dialog.
                    using (Repondre(d =>
                    {
                        if (!(d is frmChangerLocalisation c)) return false;
                        ((ComboBox)Champ(c, "cmbLocalisation")).SelectedItem = "H21V-RETOUR";
                        Appeler(c, "qitmConfirmer_MenuItemActivated", null, null);
                        return true;
                    }, f))
                        Appeler(f, "btnRelocaliserTout_Click", null, null);
                    // The free row is deleted: the delivered line moves up to row 0.
                    Appeler(f, "dgvProduit_CellClick", grille, new DataGridViewCellEventArgs(grille.Columns["ColSupprimer"].Index, libre));
                    // After the deletion the delivered line is row 0. The confirmation must still
                    // use the shelf chosen for that line.
                    Appeler(f, "qitmConfirmer_MenuItemActivated", null, null);
                });
                // The 2 units still go to the return shelf chosen for the delivered line.
                Assert.Equal(2m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 10411 and idstock = 10410")));
            }
            finally { Sql("delete from localisationstock where idstock = 10410; delete from localisation where id in (10410, 10411)"); }
        }
    

        /// <summary>
        /// Enters an in-progress follow-up with a note, due in two days, that reminds the user, and
        /// checks the client activity, its note and the user's reminder written for it.
        /// </summary>
        [Fact]
        public void R1_le_suivi_saisi_aux_notes_et_suivis_du_client_cree_l_activite_la_note_et_le_rappel_de_l_usager()
        {
            Connecter();
            // The reminders are deleted through their note and activity, then the notes, the
            // activities and the client. The client is recreated with a sort key and a phone
            // number.
            Sql("delete r.* from client_s_note_rappel r join client_s_note n on n.idclient_note = r.idnote_rappel join client_s_activite a on a.idactivite = n.idactivite where a.idclient = 10403;" +
                "delete from client_s_note where idactivite in (select idactivite from client_s_activite where idclient = 10403); delete from client_s_activite where idclient = 10403; delete from client_s where idclient = 10403;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client, cle_tri) " +
                "values (10403, 'H21-10403', 'Suivis Outremont', '7 rue du Test', 'Outremont', 'H2V 1A1', 1, 1, 1, 1, 1, 0, 1, 1, 'SUIVIS OUTREMONT');" +
                "delete from client_s_telephone where idclient = 10403; insert into client_s_telephone (idclient, numero, poste, type) values (10403, '514-555-0143', '', 0);");
            // The due date, two days ahead. Only the date part is compared.
            var echeance = DateTime.Today.AddDays(2);
            var messages = new List<string>();
            // The client form, opened on its notes and follow-ups module for client H21-10403.
            // This test cleans up nothing afterwards, so its rows stay until its next run deletes
            // them.
            SurFil(() => new RENSATIX.Comptabilite.frmClient(RENSATIX.Comptabilite.frmClient.Module.notesEtSuivis, "H21-10403"), f =>
            {
                // The "follow-up" category of the strip is clicked; the follow-up is in progress, due in two days.
                Appeler(f, "dgvCategories_CellClick", Champ(f, "dgvCategories"), new DataGridViewCellEventArgs((int)RENSATIX.Comptabilite.Client.Activite.Category.suivi, 0));
                // The status list of the toolbar. Its Strings hold the status texts.
                var statut = (DevExpress.XtraBars.BarListItem)Champ(f, "barStatut");
                // The clicked item is the index of the text that TypeStatut returns for enCours,
                // so the handler receives the status as a click would give it.
                Appeler(f, "barStatut_ListItemClick", null, new DevExpress.XtraBars.ListItemClickEventArgs(statut.Strings.IndexOf(RENSATIX.Comptabilite.Client.Activite.TypeStatut(RENSATIX.Comptabilite.Client.Activite.Status.enCours, null))));
                ((DevExpress.XtraBars.BarEditItem)Champ(f, "dtpDateRappelSuivisNotes")).EditValue = echeance;
                ((Control)Champ(f, "txtMessageNote")).Text = "Rappeler pour la soumission du salon";
                // Remind the user (typed in "remind users"), the same day.
                ((DevExpress.XtraBars.BarEditItem)Champ(f, "barRappelUsagers")).EditValue = Auth.Usager.NomUsager + ";";
                ((DevExpress.XtraBars.BarEditItem)Champ(f, "barRappel")).EditValue = Appeler(f, "RappelToString", Enum.ToObject(f.GetType().GetNestedType("RappelJours", BindingFlags.NonPublic), 0));
                // The save runs under Messages. The assert just after expects that it raised no
                // message box.
                using (Messages(messages, f)) Appeler(f, "qitmEnregistrerSuivisNotes_ItemClick", null, null);
            });
            Assert.Empty(messages);
            // The date in the format of the date() values compared below.
            string jour = echeance.ToString("yyyy-MM-dd");
            // The client's activity: a follow-up in progress due that day, showing the note (in capitals).
            Assert.Equal($"2|2|{jour}|RAPPELER POUR LA SOUMISSION DU SALON", Valeur(
                "select group_concat(concat_ws('|', categorie, statut, date(date_du), details_list)) from client_s_activite where idclient = 10403"));
            // Its note, by the user, with the same category, status and date.
            Assert.Equal($"{Auth.Usager.Id}|RAPPELER POUR LA SOUMISSION DU SALON|2|2|{jour}", Valeur(
                "select group_concat(concat_ws('|', n.idusager, n.note, n.categorie_note, n.statut_note, date(n.date_note))) from client_s_note n join client_s_activite a on a.idactivite = n.idactivite where a.idclient = 10403"));
            // The user is reminded on the due day.
            Assert.Equal(jour, Valeur("select group_concat(date(r.date_rappel)) from client_s_note_rappel r join client_s_note n on n.idclient_note = r.idnote_rappel " +
                "join client_s_activite a on a.idactivite = n.idactivite where a.idclient = 10403 and r.idusager_rappel = @u", ("@u", Auth.Usager.Id)));
        }
    

        /// <summary>
        /// Opens the same lead twice: owned by a user outside the team, and then owned by the
        /// logged-in user. It records whether the edit panel, the message box and the Complete item
        /// can be used each time.
        /// </summary>
        [Fact]
        public void R2_le_lead_d_un_usager_hors_de_l_equipe_s_ouvre_en_lecture_seule_et_celui_de_l_usager_se_modifie()
        {
            Connecter();
            // User 10420 is created with estequipe 0. It owns the activity 10420, its note and a
            // lead coming from a show.
            Sql("delete from client_s_activite_lead where idactivite = 10420; delete from client_s_note where idclient_note = 10420; delete from client_s_activite where idactivite = 10420;" +
                "delete from usager where id = 10420; insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite) " +
                "values (10420, 'usager10420', 1, 'Vendeur', 'Lead', 1, 'usager10420@exemple.test', '', 0, 0, 1, 0, 0);" +
                "insert into client_s_activite (idactivite, idclient, idtransaction, categorie, statut, date_modification, type_activite, idusager, details_list, id_note) values (10420, 1, 0, 0, 2, now(), 0, 10420, 'LEAD', 10420);" +
                "insert into client_s_note (idclient_note, idusager, titre, note, date, type, idactivite, statut, statut_note, categorie_note) values (10420, 10420, '', 'LEAD', now(), 0, 10420, 0, 2, 0);" +
                "insert into client_s_activite_lead (type_lead, message, idactivite, date_creation, idusager, provenance) values (0, 'Salon', 10420, now(), 10420, 0);");
            // One "panel enabled|message read-only|complete enabled" entry per opening.
            var etats = new List<string>();
            try
            {
                // The lead of another user, then (owner and author changed) the user's own.
                foreach (int proprietaire in new[] { 10420, Auth.Usager.Id })
                {
                    // The activity and its note get the same owner before each opening.
                    Sql("update client_s_activite set idusager = @u where idactivite = 10420; update client_s_note set idusager = @u where idclient_note = 10420", ("@u", proprietaire));
                    // The note is read from the database after the update, so each form receives
                    // the current owner.
                    var note = new GetDatabase().GetClient.GetNoteParIdNote(10420);
                    // The window only reports the state of the three controls. Nothing is changed.
                    SurFil(() => new RENSATIX.CRM.frmCompletionLead(note), f =>
                        etats.Add(Champ<Control>(f, "panelEdit").Enabled + "|" + Champ<TextBox>(f, "txtMessageLead").ReadOnly + "|" + Champ<Qios.DevSuite.Components.QToolItem>(f, "qitmComplete").Enabled));
                }
                // With another user as owner, everything is locked. With the user as owner,
                // everything can be edited.
                Assert.Equal(new[] { "False|True|False", "True|False|True" }, etats);
            }
            finally { Sql("delete from client_s_activite_lead where idactivite = 10420; delete from client_s_note where idclient_note = 10420; delete from client_s_activite where idactivite = 10420; delete from usager where id = 10420"); }
        }
    

        /// <summary>
        /// Opens a later pickup of 12 tiles as the dashboard does, ticks the line as shipped and
        /// confirms. It checks that the 12 are recorded as shipped and completed today, and that
        /// the delivery's status changes.
        /// </summary>
        [Fact]
        public void W1_la_cueillette_dont_tout_est_expedie_se_complete_a_la_confirmation()
        {
            Connecter();
            // A line of 12 sold and none shipped, and pickup 10404 of type cueilletteUlterieur,
            // whose status is the typeentite row with type 7 and numero 2. Its location row
            // carries the 12 units, and @l holds the line id for it.
            Sql("delete from livraisons_localisation where idlivraison = 10404; delete from livraison_traite where idlivraison = 10404; delete from livraisons where idlivraisons = 10404;" +
                "delete from livraison_traite_suivi where idlivraison = 10404;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 10404); delete from transactions where idclient = 10404;" +
                "delete from localisationstock where idstock = 10404; delete from localisation where id = 10404; delete from stock where id = 10404; delete from produit where id = 10404;" +
                "delete from categories where idcategories = 10404; delete from client_s where idclient = 10404;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (10404, 'H21-10404', 'Cueillettes Verdun', '8 rue du Test', 'Verdun', 'H4G 1A1', 1, 1, 1, 1, 1, 0, 1, 1);" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan) values (10404, 'H21C', 0, 4, 0, 'Carreaux H21', 'Tiles H21');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10404, 'H21-CARREAU', 'Carreau ramassé', 'Picked-up tile', 1, 10404, 1, now(), now());" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, coutachat, prixdetail, idsuccursale) values (10404, 10404, 1, now(), now(), 4, 9, 1);" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10404, 1, 'H21-C', 0);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (10404, 10404, 10404, 0);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10404, 1, @u, 10404, 2, now(), 1, 1);" +
                "set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, idproduit, idstock, ligne, qte_vendue, qte_expedie, cout, prix, prix_regulier, description) values (@t, 10404, 10404, 1, 12, 0, 4, 9, 9, 'Carreau ramassé');" +
                "set @l = last_insert_id();" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idsuccursale) values (10404, '10404-1', @t, now(), (select id from typeentite where type = 7 and numero = 2 limit 1), @type, 1);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (10404, @l, 10404, 12);",
                ("@u", Auth.Usager.Id), ("@type", (int)Livraisons.TypeLivraison.cueilletteUlterieur));
            // Connecter is called again after the inserts and before the form opens.
            Connecter();
            // The line id, found through the client's transaction.
            int idLigne = Convert.ToInt32(Scalaire("select d.idtransactions_detail from transactions_detail d join transactions t on t.idtransactions = d.idtransaction where t.idclient = 10404"));
            var messages = new List<string>();
            try
            {
                // As the delivery dashboard opens the delivery the user double-clicks.
                SurFil(() => new frmLivraisonTraite(new GetDatabase().GetLivraison.GetLivraisonParId(10404), System.Drawing.Point.Empty, false), f =>
                {
                    // The grid of the delivery lines, whose cells are pushed through its
                    // CellValuePushed handler.
                    var grille = (DataGridView)Champ(f, "dgvLigneLivraison");
                    // The form's rows, as Traite entries in grid order.
                    var lignes = (System.Collections.IList)Champ(f, "lstLigneTransaction");
                    // The header (entete) row of the line. Its index is the grid row whose box is
                    // ticked.
                    int i = lignes.Cast<LivraisonsLocalisation.Traite>().ToList().FindIndex(l => l.IdLigneTransaction == idLigne && l.TypeLine == LivraisonsLocalisation.Traite.TypeLigne.entete);
                    // The line's "shipped" box is ticked, then "Confirm".
                    Appeler(f, "dgvLigneLivraison_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, i) { Value = true });
                    // Confirm runs under Messages. The assert after expects that it raised no
                    // message box.
                    using (Messages(messages, f)) Appeler(f, "btnConfirmer_Click", null, null);
                });
                // The confirmation went through without any message.
                Assert.Empty(messages);
                // The line: the 12 units shipped and completed, today.
                Assert.Equal($"{idLigne}|12.0000|12.0000|{DateTime.Today:yyyy-MM-dd}", Valeur(
                    "select group_concat(concat_ws('|', idlignetransaction, qte_reelle_livre, qte_reelle_complete, date(date_expedie))) from livraison_traite where idlivraison = 10404"));
                // The pickup is completed.
                Assert.Equal("9", Valeur("select e.numero from livraisons l join typeentite e on e.id = l.statut where l.idlivraisons = 10404"));
            }
            finally { Sql("delete from localisation where id = 10404"); }
        }
    

        /// <summary>
        /// Enters 3.7 boxes of 12.5 units each in the preparation window and checks that only whole
        /// boxes count.
        /// </summary>
        [Fact]
        public void W2_les_boites_saisies_avec_decimales_sont_tronquees_a_la_preparation()
        {
            Connecter();
            // The detail row 10407 that the prepared line points to: 100 units.
            Sql("delete from transactions_detail where idtransactions_detail = 10407;" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, qte_vendue, prix, cout, description) values (10407, 10407, 1, 100, 9, 4, 'Carreau en boites');");
            // A line of 100 units to prepare, in boxes of 12.5: "3.7" typed by quantity, then "By box" and "Confirm".
            var ligne = new LivraisonsLocalisation.Traite(10404, 10407, 1, 0) { UM = "pi2", QteLivreParVendeur = 100 };
            // This window is shown on the test thread without SurFil. No message loop runs, so its
            // handlers are called directly, and using disposes it at the end.
            using (var f = new frmLigneLivraisonTraite(frmLigneLivraisonTraite.ModeTraite.preparation, null, new Stock { ContenantTotal = 12.5m }, null, ligne))
            {
                // Shown so that its controls are created before they are set.
                f.Show();
                Champ<TextBox>(f, "txtQteSaisie").Text = "3.7";
                // Chooses the box unit. The typed 3.7 is then read as a number of boxes.
                Champ<RadioButton>(f, "rdxBoite").Checked = true;
                // The confirm handler of the toolbar, called directly.
                Appeler(f, "qitmConfirmer_MenuItemActivated", null, null);
                // 3 whole boxes, not 4.
                Assert.False(f.Cancel);
                // 3.7 boxes are truncated to 3, and 3 × 12.5 gives 37.5 units. Rounding up to 4
                // boxes would have given 50.
                Assert.Equal(37.5m, f.QteSaisie);
            }
            // Removes the detail row once the window is disposed.
            Sql("delete from transactions_detail where idtransactions_detail = 10407");
        }

        /// <summary>
        /// Creates a direct transfer of 4 lamps from the main branch to a new Laval branch. It
        /// checks the transfer header and its line, and that the stock moves from the shelf to
        /// Laval's in-transfer location.
        /// </summary>
        [Fact]
        public void I9_le_transfert_direct_enregistre_sort_la_quantite_de_l_etagere_vers_la_localisation_en_transfert_de_l_autre_succursale()
        {
            Connecter();
            // The Laval branch is created with numero 10405. The stock of 10 lamps sits on shelf
            // 10405 of branch 1. Location 10406, of type 5, belongs to branch 10405 and receives
            // the transferred quantity.
            Sql("delete from transfert_detail where idstock = 10405; delete from transfert where commentaire = 'H21 transfert';" +
                "delete from localisationstock where idstock = 10405; delete from mouvementinv where idstock = 10405; delete from localisation where id in (10405, 10406);" +
                "delete from stock where id = 10405; delete from produit where id = 10405; delete from categories where idcategories = 10405;" +
                "delete from succursale where numero = 10405;" +
                "insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal) values (10405, 'Succursale Laval H21', '9 rue du Test', 1, 'Laval', 1, 1, 'H7G 1A1');" +
                                "insert into categories (idcategories, code, mode_reservation, aucune_incidence, retour, descriptionfr, descriptionan) values (10405, 'H21T', 0, 4, 0, 'Lampes H21', 'Lamps H21');" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10405, 'H21-LAMPE', 'Lampe transférée', 'Transferred lamp', 1, 10405, 1, now(), now());" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, coutachat, prixdetail, idsuccursale) values (10405, 10405, 10405, now(), now(), 30, 60, 1);" +
                "insert into localisation (id, idsuccursale, nometagere, type) values (10405, 1, 'H21-T', 0), (10406, 10405, 'H21-EN-TRANSFERT', 5);" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (10405, 10405, 10405, 10);");
            Connecter(); // the session's branches and transfer statuses are read after the rows exist
            string numero = null;
            var messages = new List<string>();
            try
            {
                // The delivery form, opened as a direct transfer.
                SurFil(() => new frmLivraison2(frmLivraison2.AppelePar.transfertDirect), f =>
                {
                    // The header: from the main branch to Laval, today; "Save" creates the transfer.
                    ((ComboBox)Champ(f, "cmbSuccDepart")).SelectedValue = 1;
                    ((ComboBox)Champ(f, "cmbSuccDestination")).SelectedValue = 10405;
                    ((ControlesRensatix.ChoixDate)Champ(f, "dtpDateTransfert")).Date = DateTime.Today;
                    ((TextBoxBase)Champ(f, "txtCommentaire")).Text = "H21 transfert";
                    // Saving the header creates the transfer. Any message it raises is recorded,
                    // and the assert after expects none.
                    using (Messages(messages, f)) Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                    // The number shown after the save, which must contain the stored transfer
                    // number.
                    numero = ((Label)Champ(f, "lblNumLivraison")).Text;
                    // A line: the stock (typed by its number), 4 taken from its shelf, to Laval.
                    var produit = (TextBox)Champ(f, "txtProduit");
                    // The stock is typed by its number, then validated directly with a fresh
                    // CancelEventArgs.
                    produit.Text = "10405";
                    Appeler(f, "txtProduit_Validating", produit, new System.ComponentModel.CancelEventArgs());
                    ((ComboBox)Champ(f, "cmbLocalisation")).SelectedValue = 10405;
                    ((ComboBox)Champ(f, "cmbDe")).SelectedValue = 1;
                    ((ComboBox)Champ(f, "cmbA")).SelectedValue = 10405;
                    ((TextBox)Champ(f, "txtQuantite")).Text = "4";
                    // Saves the transfer line. Its messages are recorded in the same list.
                    using (Messages(messages, f)) Appeler(f, "btnEnregistrerDetail_Click", null, null);
                });
                // Neither save raised a message.
                Assert.Empty(messages);
                // The transfer, numbered as shown, from the main branch, to transfer.
                var transfert = Valeur("select concat_ws('|', numero, idsuccursale_depart, idstatut, date(date), idusager) from transfert where commentaire = 'H21 transfert'");
                // The status expected on the transfer: the first typeentite row of type 8 with
                // numero 1.
                var aTransferer = Valeur("select id from typeentite where type = 8 and numero = 1 order by id limit 1");
                // The stored number is cut off, and the rest is compared: branch 1, the status,
                // today, the user.
                Assert.Equal($"1|{aTransferer}|{DateTime.Today:yyyy-MM-dd}|{Auth.Usager.Id}", transfert.Substring(transfert.IndexOf('|') + 1));
                // The label may show the number with extra text around it, so only containment is
                // checked.
                Assert.Contains(transfert.Split('|')[0], numero);
                // Its line: 4 of the stock, from the shelf to Laval's in-transfer location.
                Assert.Equal("10405|10406|1|10405|4", Valeur("select concat_ws('|', idlocalisation_depart, idlocalisation_destination, idsuccursale_depart, idsuccursale_destination, qte_transfere) from transfert_detail where idstock = 10405"));
                // The stock moved: 6 left on the shelf, 4 in transfer.
                Assert.Equal("10405|6.0000,10406|4.0000", Valeur("select group_concat(concat(idlocalisation, '|', quantite) order by idlocalisation) from localisationstock where idstock = 10405"));
            }
            finally
            {
                // Removes the stock rows, both locations and the Laval branch.
                Sql("delete from localisationstock where idstock = 10405; delete from localisation where id in (10405, 10406); delete from succursale where numero = 10405");
                // Reconnects once the branch is gone, since the session reads branches when it
                // connects.
                Connecter();
            }
        }

        // The service call printed on screen (« Imprimer », then « Écran », which saves it first): the preview shows its page
        // (the screen output has no printer chosen).
        [Fact]
        public void C3_l_appel_de_service_s_affiche_a_l_ecran()
        {
            // A fresh session for the service-call form below.
            Connecter();
            // Rows of 10402 left by earlier runs of this test are deleted. A call type, a client
            // and a transaction with reference 10402 are inserted, the transaction by the user.
            Sql("delete from appelservice where client = 'H21-10402'; delete from suivi_transaction where idtransaction in (select idtransactions from transactions where idclient = 10402);" +
                "delete from transactions where idclient = 10402; delete from typeentite where id = 10402; delete from client_s where idclient = 10402;" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (10402, 1, 'Bruit H21', 'Noise H21', 0, '');" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (10402, 'H21-10402', 'Appels Lachine', '4 rue du Test', 'Lachine', 'H8S 1A1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (10402, 1, @u, 10402, 2, now(), 1, 1);",
                ("@u", Auth.Usager.Id));
            // Set by the dialog handler on the form thread, and read after SurFil returns.
            int pages = 0;
            // The service-call form, filled as in the save test, but without a description.
            SurFil(() => new frmAppelService(), f =>
            {
                var type = (ComboBox)Champ(f, "cbTypeAppel");
                // First throws if the form did not load the inserted call type.
                type.SelectedItem = type.Items.OfType<TypeEntite>().First(t => t.Id == 10402);
                ((TextBox)Champ(f, "txtClient")).Text = "H21-10402";
                // Called directly, because setting Text does not raise Validating.
                Appeler(f, "txtClient_Validating", null, null);
                ((TextBox)Champ(f, "txtRepresentant")).Text = Auth.Usager.NomUsager;
                Appeler(f, "txtRepresentant_Validating", null, null);
                ((TextBox)Champ(f, "txtReference")).Text = "10402";
                ((TextBox)Champ(f, "txtReclamation")).Text = "Tapis décollé";
                // The print dialog gets Écran chosen and its print button clicked, and the timer
                // then leaves it. The preview has its pages counted and is then closed by the
                // timer, because false is returned.
                using (Repondre(d =>
                {
                    if (d is frmImpressionDialog i) { Champ<RadioButton>(i, "radEcran").Checked = true; ((Button)Champ(i, "btnImprimer")).PerformClick(); return true; }
                    if (!(d is PrintPreviewDialog p)) return false;
                    pages = ImpressionTests.Pages(p);
                    return false;
                }, f))
                {
                    // The print handler, which saves the call and opens the print dialog.
                    Appeler(f, "qASImprimer_MenuItemActivated", null, null);
                    // Pumps messages for at most 20 × 50 ms, one second, until the preview has
                    // been counted.
                    for (int n = 0; n < 20 && pages == 0; n++) { Application.DoEvents(); Thread.Sleep(50); }
                }
                // Mono's printing progress window, which the preview's page generation leaves hidden.
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.GetType().Name == "PrintingDialog").ToList()) d.Dispose();
            });
            // Cleanup runs before the assert, so it happens even when the page count is wrong. The
            // call and the transaction stay until the next run's setup.
            Sql("delete from typeentite where id = 10402");
            // The preview showed exactly one page.
            Assert.Equal(1, pages);
        }

        // A service call saved without a second or third address line nor a claim number is listed by the service
        // call search, also when searched by the words of its delivery name and address.
        [Fact]
        public void C3_la_recherche_d_appels_de_service_liste_l_appel_sans_deuxieme_ligne_d_adresse_ni_reclamation()
        {
            // A fresh session for the search form.
            Connecter();
            // A call with a null claim, null second and third address lines, a delivery name and a
            // first address line.
            Sql("delete from appelservice where client = 'H21-10440';" +
                "insert into appelservice (numero, client, reference, reclamation, statut, typeappel, dateouverture, livraisonnom, livraisonadresse1, livraisonadresse2, livraisonadresse3) " +
                "values (10440, 'H21-10440', 10440, null, 0, 0, now(), 'Tapis Verdun', '10 rue Wellington', null, null);");
            var numeros = new List<string>();
            // The service call search form.
            SurFil(() => new frmRechercheAppelService(), f =>
            {
                // One word from the delivery name and one from the address, in capitals.
                Champ<TextBox>(f, "txtNomAdresse").Text = "VERDUN WELLINGTON";
                // The filtering method runs on the typed text.
                Appeler(f, "FiltrerLaListe");
                // The first column holds the call number.
                numeros.AddRange(Champ<DataGridView>(f, "dgvAS").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
            });
            // Exactly this call was listed for these words, although it has no claim and no second
            // or third address line.
            Assert.Equal(new[] { "10440" }, numeros);
        }

        // The repair slip being edited, when the user types another slip's number and answers "Yes" to save, is saved onto
        // itself; the other slip keeps its own details and is the one then shown.
        [Fact]
        public void C3_le_bon_de_reparation_modifie_s_enregistre_sur_lui_meme_avant_d_ouvrir_le_bon_saisi()
        {
            // A fresh session for the repair form.
            Connecter();
            // A service provider, a call, and two repair slips on that call with the details Bon A
            // and Bon B.
            Sql("delete from reparations where idappelservice in (select id from appelservice where client = 'H21-10441'); delete from appelservice where client = 'H21-10441';" +
                "delete from fournisseur_s where idfournisseur = 10441;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise) " +
                "values (10441, 'H21-FS-10441', 'Poseur Réparations', '9 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1);" +
                "insert into appelservice (numero, client, reference, statut, typeappel, dateouverture, datefermeture, dateremisefournisseur, dateremisefs, date_suivi, livraisonnom) " +
                "values (10441, 'H21-10441', 10441, 0, 0, now(), now(), now(), now(), now(), 'Réparations Laval');" +
                "insert into reparations (idappelservice, idfournisseurservice, idassignation, details) select id, 10441, 0, 'Bon A' from appelservice where client = 'H21-10441';" +
                "insert into reparations (idappelservice, idfournisseurservice, idassignation, details) select id, 10441, 0, 'Bon B' from appelservice where client = 'H21-10441';");
            // Bon A was inserted first and has the smaller id. Bon B has the larger one.
            int idA = Convert.ToInt32(Scalaire("select min(r.idreparations) from reparations r join appelservice a on a.id = r.idappelservice where a.client = 'H21-10441'"));
            int idB = Convert.ToInt32(Scalaire("select max(r.idreparations) from reparations r join appelservice a on a.id = r.idappelservice where a.client = 'H21-10441'"));
            string affiche = null;
            // The repair form, opened on slip A by its id.
            SurFil(() => new frmReparation2(idA), f =>
            {
                // Slip A's details are changed without saving.
                Champ<RichTextBox>(f, "txtDetails").Text = "Bon A modifié";
                // Slip B's number is typed, and validating it switches slips.
                Champ<TextBox>(f, "txtReparation").Text = idB.ToString();
                // Only the question about unsaved changes is handled, and answered Yes. Every
                // other window is closed by the timer.
                using (Repondre(d => { if (FacturationTests.Texte(d).StartsWith("Certaines modifications")) { FacturationTests.Oui(d); return true; } return false; }, f))
                    Appeler(f, "txtReparation_Validating", null, new System.ComponentModel.CancelEventArgs());
                // The details shown once validation has finished, which must be slip B's.
                affiche = Champ<RichTextBox>(f, "txtDetails").Text;
            });
            // The Yes saved A's change onto A.
            Assert.Equal("Bon A modifié", Valeur("select details from reparations where idreparations = @id", ("@id", idA)));
            // B kept its own details.
            Assert.Equal("Bon B", Valeur("select details from reparations where idreparations = @id", ("@id", idB)));
            // B is the slip shown afterwards.
            Assert.Equal("Bon B", affiche);
        }

        // "Déduire l'inventaire" on a new repair slip without service provider: the save it does first is refused with its
        // message, and nothing is deducted (a line just added, not saved, with its box ticked).
        [Fact]
        public void C3_deduire_sur_un_nouveau_bon_de_reparation_refuse_a_l_enregistrement_ne_deduit_rien()
        {
            // A fresh session for the repair form.
            Connecter();
            // The texts of the messages other than the deduction question.
            var textes = new List<string>();
            // A new repair slip, opened with an empty string.
            SurFil(() => new frmReparation2(""), f =>
            {
                // As picking a product on the entry line adds it: detail id 0, its box then ticked.
                var grille = Champ<DataGridView>(f, "dgvProduit");
                // A row is added directly to the products grid, as the existing comment describes
                // for picking a product.
                int i = grille.Rows.Add();
                grille.Rows[i].Cells[0].Value = 1;
                grille.Rows[i].Cells[1].Value = 1;
                // Detail id 0: the line has not been saved.
                grille.Rows[i].Cells[2].Value = 0;
                grille.Rows[i].Cells[9].Value = 1;
                // The row's box is ticked.
                grille.Rows[i].Cells[10].Value = true;
                // The deduction question is answered Yes, so the deduction goes on to its save.
                // Every other message is recorded and closed.
                using (Repondre(d =>
                {
                    string texte = FacturationTests.Texte(d);
                    if (texte.StartsWith("Voulez-vous déduire")) { FacturationTests.Oui(d); return true; }
                    textes.Add(texte);
                    return false;
                }, f))
                    Appeler(f, "btnDeduire_Click", null, EventArgs.Empty);
            });
            // Only the refusal of the save was shown. No other message followed it.
            Assert.Equal(new[] { "Veuillez entrer un appel de service et un fournisseur de service valide." }, textes);
        }
    }
}
