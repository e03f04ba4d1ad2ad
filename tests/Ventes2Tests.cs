/*
 * Drives the program's sales, delivery and schedule screens the way their callers do, on rows each
 * test first deletes and then inserts under its own ids, and checks what the screens, a PDF export
 * or the database hold afterwards. SurFil runs a form on its own STA thread with fr-CA culture and
 * hands the shown form to a callback. Repondre starts a timer on that same thread that answers the
 * modal dialogs the callback opens. Values read inside the callback go into captured locals and
 * are asserted only after the thread has joined. Each test calls Connecter before it seeds rows,
 * and Dispose clears Auth.Usager after every test.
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
    // 004, forms written from their callers: multi-transaction search and history, adding deliveries to a route sheet,
    // counter payment, the sales-slip dialogs (sale type, transport agreement, price change, credit of a return) and the
    // delivery slip, each driven through its caller, on rows the test inserts (ids 9800-9849).
    public class Ventes2Tests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test and disposes it afterwards, so each test
        /// starts with no user and has to call Connecter, which the tests then rely on for
        /// Auth.Usager.Id.
        /// </summary>
        public void Dispose() { Auth.Usager = null; }

        /// <summary>
        /// BeginInvoke queues the click on the control's thread, so it runs after the current timer
        /// handler returns rather than inside it. The button is found by its field name through
        /// Champ and cast to Button.
        /// </summary>
        static void Cliquer(Control c, string bouton) => c.BeginInvoke((Action)(() => ((Button)Champ(c, bouton)).PerformClick()));

        /// <summary>
        /// GetCultureInfo returns a cached read-only culture. It is used both to set the SurFil
        /// thread's cultures and to build the "C" amounts the assertions compare against, so
        /// formatting and parsing agree.
        /// </summary>
        static readonly System.Globalization.CultureInfo FrCa = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // Holds the first exception raised on the form's thread, so the calling test can
            // rethrow it after Join.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var f = creer();
                    // DoEvents processes the messages already queued before the callback reads
                    // controls. The finally clause closes and disposes the form even after a
                    // failure, which ends Application.Run; without it, a failing callback would
                    // leave the loop running until the timeout.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    // Blocks this thread until the form closes; modal dialogs the callback opens
                    // run nested loops on the same thread.
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // The program's culture (amounts are read back from their "C" text in fr-CA).
            fil.CurrentCulture = fil.CurrentUICulture = FrCa;
            // WinForms controls and dialogs need a single-threaded apartment; the thread inherits
            // no STA state from the xUnit thread.
            fil.SetApartmentState(ApartmentState.STA);
            // As a background thread, a window that never closes does not keep the test process
            // alive once Join has timed out.
            fil.IsBackground = true;
            fil.Start();
            // 60000 ms is the bound on the whole window, nested dialogs included; past it the test
            // fails with a TimeoutException instead of waiting forever.
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // Wraps the captured exception with its own message so the original stack survives as
            // the inner exception.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers the modal windows it opens: each visible window of this thread other than the given ones
        // goes to repondre (false closes it).
        static System.Windows.Forms.Timer Repondre(Func<Form, bool> repondre, params Form[] sauf)
        {
            // A WinForms timer ticks through the message loop of the thread that starts it. Its
            // ticks therefore keep arriving while a ShowDialog loop runs on that thread, which is
            // what lets it answer modal windows. Repondre has to be called from inside the SurFil
            // callback.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            // Each window is handed to repondre only once, even when it stays open across many 100
            // ms ticks.
            var traitees = new System.Collections.Generic.HashSet<Form>();
            minuterie.Tick += (s, e) =>
            {
                // Visible skips windows not shown yet, InvokeRequired skips windows of other
                // threads, IsMdiChild skips the menu's child screens, and sauf holds the caller's
                // own windows. ToList takes a snapshot because closing a window changes
                // Application.OpenForms during the loop.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !traitees.Contains(o)).ToList())
                {
                    // Marked before repondre runs, so a window that repondre leaves open, or that
                    // it starts closing through a queued click, is not handed over again on the
                    // next tick.
                    traitees.Add(f);
                    // A false answer closes the window; for a modal dialog this ends its
                    // ShowDialog and lets the caller's code go on.
                    if (!repondre(f)) f.Close();
                }
            };
            minuterie.Start();
            // The caller disposes the timer once the call that opens dialogs has returned; later
            // windows of the thread are then no longer answered.
            return minuterie;
        }

        /// <summary>
        /// One string per row with the cells joined by "|". Convert.ToString turns a null cell into
        /// an empty string, so a row with empty cells reads like "ref||name", which is the shape
        /// the assertions expect.
        /// </summary>
        static string[] Lignes(DataGridView g) =>
            g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)))).ToArray();

        /// <summary>
        /// Deletes and then inserts the client under a fixed id, so a rerun starts from the same
        /// row. The address '1 rue du Test', 'Laval', 'H7G 2T1' is what the delivery and schedule
        /// assertions read back.
        /// </summary>
        static int Client(int id, string numero, string nom)
        {
            Sql("delete from client_s where idclient = @id; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (@id, @n, @nom, '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1, 1)", ("@id", id), ("@n", numero), ("@nom", nom));
            return id;
        }

        /// <summary>
        /// The screen is opened from the menu item of the MDI menu, saved, then found again through
        /// the search dialog by part of the client's name, and its history is read from the history
        /// dialog.
        /// </summary>
        [Fact]
        public void C4_la_multi_transaction_enregistree_se_retrouve_par_la_recherche_avec_son_historique()
        {
            Connecter();
            Client(9800, "H9-9800", "Multi Chomedey");
            // Follow-up rows are deleted before their multi-transactions because they are selected
            // through them.
            Sql("delete from facturation_multitransaction_suivi where idmultitransaction in (select idmultitransaction from facturation_multitransaction where idclient = 9800);" +
                "delete from facturation_multitransaction where idclient = 9800;");
            string reference = null, nomClient = null, referenceRetrouvee = null, clientRetrouve = null;
            string[] trouvees = null, historique = null;
            SurFil(() => new menu(), m =>
            {
                // The menu handler is called directly with a null sender and null arguments;
                // DoEvents then lets the new MDI child finish opening before MdiChildren is read.
                Appeler(m, "qitmFacturationMultiTransaction_ItemActivated", null, null);
                Application.DoEvents();
                // Single fails the test if the menu opened no screen or more than one.
                var f = m.MdiChildren.OfType<RENSATIX.Comptabilite.frmMultiTransaction>().Single();
                var client = (TextBox)Champ(f, "txtClient");
                client.Text = "H9-9800";
                // Setting Text from code leaves Modified false; it is set by hand so the screen
                // sees the client number as typed by the user.
                client.Modified = true;
                Appeler(f, "txtClient_Validating", null, new CancelEventArgs());
                nomClient = ((Label)Champ(f, "lblNomClient")).Text;
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                // Read after the save, when the screen shows the reference assigned to the new
                // multi-transaction.
                reference = ((TextBox)Champ(f, "txtReference")).Text;
                // Searched again from an emptied screen: the user finds it by the client's name and selects it.
                var minuterie = Repondre(d =>
                {
                    // The search dialog is filled with part of the client's name and searched. Its
                    // rows are captured, the first row becomes current when there is one, and
                    // selection is queued with Cliquer. Returning true keeps the timer from
                    // closing the dialog, which then closes through its own button.
                    if (d is RENSATIX.Comptabilite.frmRechercheMultiTransaction r)
                    {
                        ((TextBox)Champ(r, "txtClient")).Text = "Chomedey";
                        ((Button)Champ(r, "btnRechercher")).PerformClick();
                        var grille = (DataGridView)Champ(r, "dgvTransactions");
                        trouvees = Lignes(grille);
                        if (grille.Rows.Count > 0) grille.CurrentCell = grille.Rows[0].Cells[0];
                        Cliquer(r, "btnSelectionner");
                        return true;
                    }
                    // The history dialog is only read; returning false has the timer close it so
                    // qitmHistorique returns.
                    if (d is RENSATIX.Comptabilite.frmMultiTransactionHistorique h) { historique = Lignes((DataGridView)Champ(h, "dgvHistorique")); return false; }
                    // Any other window of this thread, a message box for example, is closed
                    // unanswered.
                    return false;
                }, m, f);
                // A date chosen on the draft, not invoiced yet: it is only checked against the periods.
                ((ControlesRensatix.ChoixDate)Champ(f, "dtpDateFacture")).Date = DateTime.Today;
                // Opens the modal search dialog that the timer answers; the screen then shows the
                // chosen multi-transaction.
                Appeler(f, "btnRechercherTransaction_Click", null, null);
                referenceRetrouvee = ((TextBox)Champ(f, "txtReference")).Text;
                clientRetrouve = client.Text;
                Appeler(f, "qitmHistorique_MenuItemActivated", null, null);
                // Stops the timer before SurFil closes the menu, so no further ticks reach the
                // closing windows.
                minuterie.Dispose();
            });
            Assert.Contains("Multi Chomedey", nomClient);
            // Finds the saved row by the reference shown on screen; Convert.ToInt32 throws when no
            // row matches.
            int idMulti = Convert.ToInt32(Scalaire("select idmultitransaction from facturation_multitransaction where idclient = 9800 and reference = @r", ("@r", reference)));
            Assert.True(idMulti > 0);
            // Not invoiced yet: a draft without an invoice date.
            Assert.Equal(new[] { reference + "||Multi Chomedey|||Brouillon" }, trouvees);
            Assert.Equal(reference, referenceRetrouvee);
            Assert.Equal("H9-9800", clientRetrouve);
            // The history shows the creation of the multi-transaction by the user.
            Assert.Single(historique);
            // The user's name, surrounded by the cell separators, is expected in the single
            // history row.
            Assert.Contains("|" + Auth.Usager.NomUsager + "|", historique[0]);
        }

        /// <summary>
        /// A delivery of the day, not yet on a route sheet, is checked and added to an existing
        /// route sheet that already has three stops.
        /// </summary>
        [Fact]
        public void W3_les_livraisons_cochees_s_ajoutent_a_la_suite_de_la_feuille_de_route_choisie()
        {
            Connecter();
            // The day is fixed, and the occurrence is inserted at 9:00 of that day
            // (jour.AddHours(9)) so it falls within the schedule opened for jour.
            var jour = new DateTime(2031, 3, 12);
            Client(9801, "H9-9801", "Livraison Vimont");
            // Children are deleted before their parents: stops before their route, occurrences
            // before their assignment.
            Sql("delete from routage_detail where idroutage = 9800; delete from routage where idroutage = 9800; delete from vehicule where idvehicule = 9800; delete from fournisseur_s where idfournisseur = 9800;" +
                "delete from installationoccurence where idassignation = 9800; delete from installationassignation where id = 9800;" +
                // A delivery of the client on that day (status 'À planifier'), not on a route sheet yet.
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9800, 1, 9801, @u, 'H9-9801', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre) values (9800, 9800, @jour, 3, 'Porte arrière', 1);" +
                // The route sheet of the day: a truck of a carrier, with three stops already.
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, type_fournisseur, actif, nom_affichage) values (9800, 'H9-F9800', 'Transport H9', '', '', '', 0, 1, 'Transport H9');" +
                "insert into vehicule (idvehicule, nom, idsuccursale) values (9800, 'Camion H9', 1);" +
                "insert into routage (idroutage, idfournisseur_service, idvehicule, date) values (9800, 9800, 9800, @jour);" +
                "insert into routage_detail (idroutage, ordre, adresse, idclient) values (9800, 1, 'A', 0), (9800, 2, 'B', 0), (9800, 3, 'C', 0);",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.livraison), ("@jour", jour.AddHours(9)));
            try
            {
                string[] feuilles = null;
                SurFil(() => new frmHoraire(jour, InstallationAssignation.Type.livraison), f =>
                {
                    // The user checks the delivery's "route sheet" box and adds it to a sheet of the day.
                    var livraisons = (System.Collections.IList)Champ(f, "lstLivraisons");
                    // The screen's delivery list holds VmHoraireDuJour rows; only the occurrence
                    // inserted here gets its route sheet box checked.
                    foreach (RENSATIX.VirtualMode.VmHoraireDuJour l in livraisons)
                        if (l.IdOccurence == 9800) l.Itineraire = true;
                    // Only frmRechercheRoutage is answered; any other window is closed unanswered.
                    var minuterie = Repondre(d =>
                    {
                        if (d is frmRechercheRoutage r)
                        {
                            // The route sheets offered are captured first, then the inserted one
                            // is made current by its id in the first cell. First throws when it is
                            // not listed, which fails the test inside the callback.
                            var grille = (DataGridView)Champ(r, "dgvRoutage");
                            feuilles = Lignes(grille);
                            grille.CurrentCell = grille.Rows.Cast<DataGridViewRow>().First(l => Convert.ToString(l.Cells[0].Value) == "9800").Cells[0];
                            // Adding is queued so that the timer handler returns before the dialog
                            // closes.
                            Cliquer(r, "btnAjouter");
                            return true;
                        }
                        return false;
                    }, f);
                    // Opens the route sheet search dialog answered above and adds the checked
                    // deliveries to the chosen sheet.
                    Appeler(f, "qitmAjouterDansFeuilleRoute_MenuItemActivated", null, null);
                    minuterie.Dispose();
                });
                // The row of the inserted sheet shows its id, the carrier's display name and the
                // truck's name.
                Assert.Contains("9800|Transport H9|Camion H9", feuilles);
                // The stop comes fourth, after the three stops of the sheet, at the client's address.
                Assert.Equal("4|9801|1 rue du Test, Laval H7G 2T1|Porte arrière", Convert.ToString(Scalaire(
                    "select concat(ordre, '|', idclient, '|', adresse, '|', commentaire) from routage_detail where idroutage = 9800 and idoccurence = 9800")));
            }
            finally { }
        }

        // A sales slip of the client (one line, 2 x 50 $), on the company's receivable (paid in cash or by cheque into 1000 Encaisse).
        static int BonDeVente(int idClient, int reference)
        {
            // Removes every earlier transaction of the client with its lines, then inserts the
            // header and one line. last_insert_id() links the line to the header inserted just
            // before it, so both statements run as one batch on the same connection.
            Sql("delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = @c); delete from transactions where idclient = @c;" +
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (@r, 1, @u, @c, 2, now(), 1, 1);" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description, idtransactions_ensemble, shopify_id) values (last_insert_id(), 1, 2, 0, 50, 50, 'Tapis du comptoir', null, null);",
                ("@c", idClient), ("@r", reference), ("@u", Auth.Usager.Id));
            // Reads the id back by client, which works because the delete above leaves only this
            // transaction for the client.
            return Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = @c", ("@c", idClient)));
        }

        /// <summary>
        /// At the counter, the amount received produces the change to give back, and paying copies
        /// the total and the chosen mode to the slip.
        /// </summary>
        [Fact]
        public void V5_au_comptoir_le_montant_recu_rend_la_monnaie_et_le_paiement_prend_le_total_et_le_mode_choisi()
        {
            Connecter();
            Client(9802, "H9-9802", "Comptoir Duvernay");
            int idBon = BonDeVente(9802, 9802);
            string total = null, aRemettre = null, montant = null;
            object mode = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                // Read before paying, in the fr-CA currency text the slip shows; the line alone
                // makes 2 x 50 = 100 $.
                total = ((TextBox)Champ(f, "txtTotalAPayer")).Text;
                var minuterie = Repondre(d =>
                {
                    if (d is frmPayerAuComptoir p)
                    {
                        // The client hands over 20 $ more than the total, in cash.
                        ((TextBox)Champ(p, "txtRecu")).Text = (Methodes.champDecimal(total) + 20).ToString("C", FrCa);
                        // Read right after the received amount is set, so the change has to be
                        // computed while the text changes; expected 20 $ formatted in fr-CA.
                        aRemettre = ((TextBox)Champ(p, "txtARemettre")).Text;
                        ((ComboBox)Champ(p, "cmbModePaiement")).SelectedValue = 1;
                        Cliquer(p, "btnPayer");
                        return true;
                    }
                    return false;
                }, f);
                // Opens the counter payment dialog answered by the timer; after it closes, the
                // slip's payment fields are read.
                Appeler(f, "btnARemettre_Click", null, null);
                minuterie.Dispose();
                montant = ((TextBox)Champ(f, "txtMontantPaiement")).Text;
                mode = ((ComboBox)Champ(f, "cmbModePaiement")).SelectedValue;
            });
            // The total is at least the line's 100 $; the total text is passed as the assertion's
            // message.
            Assert.True(Methodes.champDecimal(total) >= 100m, total);
            Assert.Equal(20m.ToString("C", FrCa), aRemettre);
            // The payment amount must be the total as displayed, text for text.
            Assert.Equal(total, montant);
            // SelectedValue is boxed, so the assertion compares object to object: it passes only
            // when the value is an int 1.
            Assert.Equal(1, mode);
        }

        /// <summary>
        /// Walks a page's content tree depth first: a string yields its value, a sequence yields
        /// what its items yield, and an operator yields the strings among its operands. Any other
        /// object yields nothing. The strings keep the order in which they appear in the content
        /// stream.
        /// </summary>
        static System.Collections.Generic.IEnumerable<string> Textes(PdfSharp.Pdf.Content.Objects.CObject o) =>
            o is PdfSharp.Pdf.Content.Objects.CString s ? new[] { s.Value } : o is PdfSharp.Pdf.Content.Objects.CSequence q ? q.SelectMany(Textes)
            : o is PdfSharp.Pdf.Content.Objects.COperator op ? op.Operands.SelectMany(Textes) : Enumerable.Empty<string>();

        /// <summary>
        /// The report is exported to PDF in memory and read back with PdfSharp. Rewinding to
        /// position 0 is needed because the export leaves the stream at its end. The text runs of
        /// all pages are joined with "|", so an assertion can check several adjacent runs at once.
        /// </summary>
        static string TexteDuPdf(DevExpress.XtraReports.UI.XtraReport rapport)
        {
            var pdf = new System.IO.MemoryStream();
            rapport.ExportToPdf(pdf);
            pdf.Position = 0;
            var doc = PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import);
            return string.Join("|", doc.Pages.Cast<PdfSharp.Pdf.PdfPage>().SelectMany(p => Textes(PdfSharp.Pdf.Content.ContentReader.ReadContent(p))));
        }

        /// <summary>
        /// The delivery slip is built as a report from the transaction and the delivery, exported
        /// to PDF, and its text is checked for the number, the two addresses, the delivered line
        /// and the comment.
        /// </summary>
        [Fact]
        public void V9_le_bon_de_livraison_envoye_au_fournisseur_montre_le_client_l_adresse_de_chantier_et_les_quantites_livrees()
        {
            Connecter();
            Client(9803, "H9-9803", "Planchers Auteuil");
            // Removes the earlier rows in order, children first. The inserts then build a product
            // with one stock lot (dye lot L9) holding 10 units at location H9-A, a sales slip
            // whose ship-to lines name the job site, a line of 3 units, and a delivery that takes
            // those 3 units from that location.
            Sql("delete from livraisons_localisation where idlivraison = 9803; delete from livraisons where idlivraisons = 9803;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = 9803); delete from transactions where idclient = 9803;" +
                "delete from localisationstock where id = 9803; delete from localisation where id = 9803; delete from stock where id = 9803; delete from produit where id = 9803;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9803, 'H9-P9803', 'Tapis berbère', 'Berber carpet', 1, 0, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, lotteinture) values (9803, 9803, 0, 'L9');" +
                "insert into localisation (id, idsuccursale, nometagere) values (9803, 1, 'H9-A');" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite) values (9803, 9803, 9803, 10);" +
                // A sales slip shipped to the job site, one line of 3 rugs, all taken out of location H9-A for the delivery.
                "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, expedie_a1, expedie_a2) " +
                "values (9803, 1, @u, 9803, 2, now(), 1, 1, 'Chantier Auteuil', '22 rue des Érables'); set @t = last_insert_id();" +
                "insert into transactions_detail (idtransaction, ligne, idproduit, idstock, idunite_mesure, qte_vendue, prix, description) values (@t, 1, 9803, 9803, 1, 3, 40, 'Tapis berbère gris'); set @d = last_insert_id();" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idoccurence_livraison, idsuccursale, commentaire, imprime) values (9803, 'H9-LIV-9803', @t, '2031-04-02', 1, @type, 0, 1, 'Sonner deux fois', 0);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (9803, @d, 9803, 3);",
                ("@u", Auth.Usager.Id), ("@type", (int)Livraisons.TypeLivraison.livraison));
            // As frmLivraison2 builds the delivery slip it e-mails to the service provider with the work order (qitmBonDeTravail).
            var transaction = new GetDatabase().GetFacturation.GetTransactionParId(Convert.ToInt32(Scalaire("select idtransactions from transactions where idclient = 9803")), null, null, true);
            // The delivery is loaded by the id inserted above, so its Imprime field is the 0
            // written by the insert.
            var livraison = new GetDatabase().GetLivraison.GetLivraisonParId(9803);
            var bonLivraison = new RENSATIX.Impression.Client.XtraLivraison(transaction, livraison, RENSATIX.Impression.Client.XtraLivraison.AppelePar.livraison);
            // With Imprime at 0 this branch runs, and the watermark text takes a transparency of
            // 255.
            if (!livraison.Imprime)
                bonLivraison.Watermark.TextTransparency = 255;
            // The pages are generated before export, so the PDF holds the filled-in slip.
            bonLivraison.CreateDocument();
            string texte = TexteDuPdf(bonLivraison);
            // The delivery number comes from the livraisons row inserted above.
            Assert.Contains("No : H9-LIV-9803", texte);
            // Sold to the client, delivered to the job site (the two columns are read side by side).
            Assert.Contains("Planchers Auteuil|Chantier Auteuil|1 rue du Test Laval (Québec), H7G 2T1|22 rue des Érables", texte);
            // The delivered line: product, description, dye lot, location it was taken from, quantity and unit.
            Assert.Contains(string.Join("|", "1", "H9-P9803", "Tapis berbère gris", "L9", "H9-A", 3m.ToString("0.00"), "UN"), texte);
            // The comment label is followed by the comment stored on the delivery.
            Assert.Contains("Commentaire / Comment|Sonner deux fois", texte);
        }

        // Saving a delivery moves its installation from "À planifier" to "BL émis" (frmLivraison2.EnregistrerDtlServiceCommande);
        // the same day's delivery visit of the installation, tied to that delivery by its second link, moves with it.
        [Fact]
        public void V9_le_bl_emis_d_une_livraison_passe_a_la_visite_de_livraison_liee_par_son_second_lien()
        {
            // The installation's two occurrences share a day: 9840 is the delivery's own
            // occurrence and 9841 is its second link (idoccurence_livraison). Both start at the
            // status looked up as numero 1.
            Connecter();
            Sql("delete from livraisons where idlivraisons = 9840; delete from installationoccurence where id in (9840, 9841) or idassignation = 9840; delete from installationassignation where id = 9840;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9840, 1, 9840, @u, 'H9-9840', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) values " +
                "(9840, 9840, '2031-06-02', (select id from typeentite where type = 7 and numero = 1), 'Pose', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now())," +
                "(9841, 9840, '2031-06-02', (select id from typeentite where type = 7 and numero = 1), 'Livraison', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now());" +
                "insert into livraisons (idlivraisons, numero, date, statut, type, idoccurence, idoccurence_livraison, idsuccursale) values (9840, 'H9-LIV-9840', '2031-06-02', 1, @typeLiv, 9840, 9841, 1);",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.installation), ("@typeLiv", (int)Livraisons.TypeLivraison.livraison));
            var liv = new GetDatabase().GetLivraison.GetLivraisonParId(9840);
            // Starts from the occurrence the delivery points to through IdOccurence, which is 9840
            // here.
            var occ = InstallationOccurence.GetOccurenceParId(liv.IdOccurence);
            // The new status is the id of the type entity with installation number 2, the same
            // number the final query reads back.
            occ.Statut = new GetDatabase().GetTypeEntite.GetIdParNumeroInstallation(2);
            // UpdateStatut writes the occurrence's own status; UpdateStatutConnexe is expected to
            // carry it to the occurrence that the delivery's second link names.
            occ.UpdateStatut();
            occ.UpdateStatutConnexe(liv);
            // One "id|status number" pair per occurrence in id order: both 9840 and 9841 must end
            // at number 2.
            Assert.Equal("9840|2;9841|2", Convert.ToString(Scalaire("select group_concat(o.id, '|', t.numero order by o.id separator ';') from installationoccurence as o join typeentite as t on t.id = o.statut where o.idassignation = 9840")));
        }

        // The visit's schedule entry moves with it, whether the delivery is saved on the caller's command (frmLivraison2,
        // UpdateStatutConnexe2) or from the mobile (UpdateStatutConnexeMobile, or the schedule's own mobile update).
        [Fact]
        public void V9_le_bl_emis_d_une_livraison_passe_a_l_horaire_de_la_visite_liee_par_son_second_lien()
        {
            // The same change is made three ways: UpdateStatutConnexe2, UpdateStatutConnexeMobile,
            // and the schedule's own mobile update. Each time the numbers of the two schedule
            // entries are read and the entries are reset in between.
            Connecter();
            // attente and blEmis are the status ids for installation numbers 1 and 2; the schedule
            // entries store the id, while the check reads the number.
            int attente = new GetDatabase().GetTypeEntite.GetIdParNumeroInstallation(1), blEmis = new GetDatabase().GetTypeEntite.GetIdParNumeroInstallation(2);
            // The installation status list is loaded once and passed to both mobile updates.
            var statuts = new GetDatabase().GetTypeEntite.GetListeType(TypesEntite.StatutInstallation);
            // Each occurrence gets one schedule entry on the same day: entry 9842 for occurrence
            // 9842 and entry 9843 for occurrence 9843, both starting at attente.
            Sql("delete from livraisons where idlivraisons = 9842; delete from horaire_detail_occurence where idoccurence in (9842, 9843); delete from horaire_detail where idhoraire = 9842; delete from horaire where idhoraire = 9842;" +
                "delete from installationoccurence where idassignation = 9842; delete from installationassignation where id = 9842;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9842, 1, 9842, @u, 'H9-9842', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) values " +
                "(9842, 9842, '2031-06-09', @att, 'Pose', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now())," +
                "(9843, 9842, '2031-06-09', @att, 'Livraison', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now());" +
                "insert into horaire (idhoraire, idusager, idsuccursale) values (9842, @u, 1);" +
                "insert into horaire_detail (idhoraire_detail, idhoraire, date_debut, date_fin, allday, idstatut) values (9842, 9842, '2031-06-09 08:00', '2031-06-09 10:00', 0, @att), (9843, 9842, '2031-06-09 10:00', '2031-06-09 11:00', 0, @att);" +
                "insert into horaire_detail_occurence (idhoraire_detail, idoccurence) values (9842, 9842), (9843, 9843);" +
                "insert into livraisons (idlivraisons, numero, date, statut, type, idoccurence, idoccurence_livraison, idsuccursale) values (9842, 'H9-LIV-9842', '2031-06-09', 1, @typeLiv, 9842, 9843, 1);",
                ("@u", Auth.Usager.Id), ("@att", attente), ("@type", (int)InstallationAssignation.Type.installation), ("@typeLiv", (int)Livraisons.TypeLivraison.livraison));
            var liv = new GetDatabase().GetLivraison.GetLivraisonParId(9842);
            var occ = InstallationOccurence.GetOccurenceParId(9842);
            // Only the in-memory status changes here; each of the three updates below has to write
            // it.
            occ.Statut = blEmis;
            // The status number of each entry, read and then put back to "À planifier" for the next way.
            string Horaire()
            {
                // The query goes from entry to occurrence to status type, giving "9842|n;9843|n"
                // in occurrence order.
                string h = Convert.ToString(Scalaire("select group_concat(hdc.idoccurence, '|', t.numero order by hdc.idoccurence separator ';') from horaire_detail as hd " +
                    "join horaire_detail_occurence as hdc on hdc.idhoraire_detail = hd.idhoraire_detail join typeentite as t on t.id = hd.idstatut where hd.idhoraire = 9842"));
                // The reset to attente runs after each reading, so each way starts from both
                // entries at number 1 and none inherits the previous one's result.
                Sql("update horaire_detail set idstatut = @att where idhoraire = 9842", ("@att", attente));
                return h;
            }
            var lues = new System.Collections.Generic.List<string>();
            // Connexion(true) provides a command whose connection is opened explicitly, because
            // both methods take the command rather than opening their own.
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // Expected to move both entries to number 2, giving "9842|2;9843|2".
                occ.UpdateStatutConnexe2(c.MySqlCommande, liv);
                lues.Add(Horaire());
                // The mobile path is expected to give the same result, both entries at number 2.
                occ.UpdateStatutConnexeMobile(c.MySqlCommande, liv, statuts, false, Auth.Usager.Id);
                lues.Add(Horaire());
            }
            // Runs outside the using block. Its result "9842|1;9843|2" shows that only the
            // delivery visit's entry, 9843, moves, while 9842 stays at number 1.
            new GetDatabase().GetHoraire.UpdateHoraireDtlPourLivraisonDuMobile(9842, 9842, 9842, blEmis, new DateTime(2031, 6, 9), statuts);
            lues.Add(Horaire());
            Assert.Equal(new[] { "9842|2;9843|2", "9842|2;9843|2", "9842|1;9843|2" }, lues);
        }

        // The tablet's check table lists a day's transfer routes not yet received in full: for every user (-1) or for one.
        [Fact]
        public void W3_les_routages_non_receptionnes_du_jour_se_listent_pour_tous_les_usagers_ou_pour_un()
        {
            // Two routes on the same day for the same user: 9815 has a transfer not received
            // (receptionne 0) and 9816 has only a received one, so only 9815 should be listed.
            Connecter();
            Sql("delete from transfert_routage_detail where idroutage in (9815, 9816); delete from transfert_routage where idroutage in (9815, 9816);" +
                "insert into transfert_routage (idroutage, date_routage, idusager) values (9815, '2031-07-14 08:00', @u), (9816, '2031-07-14 09:00', @u);" +
                "insert into transfert_routage_detail (idroutage, idtransfert, receptionne) values (9815, 9815, 0), (9816, 9816, 1);", ("@u", Auth.Usager.Id));
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                // The routes found for the day and user, their ids joined by commas; -1 stands for
                // every user.
                string Routages(int usager) => string.Join(",", new GetDatabase2().GetTransfert.GetLstRoutageNonReceptionneParDateEtUsager(c.MySqlCommande, new DateTime(2031, 7, 14), usager).Select(r => r.IdRoutage));
                // For all users and for the connected user alike, only 9815 is listed; 9816 is
                // excluded because its only transfer is received.
                Assert.Equal(new[] { "9815", "9815" }, new[] { Routages(-1), Routages(Auth.Usager.Id) });
            }
        }

        // The sales slip's "Horaire" lists the transaction's schedule entries, each with the calendar image a click edits.
        [Fact]
        public void V9_l_horaire_de_la_transaction_montre_ses_occurences_avec_leur_image()
        {
            // The slip's schedule menu item opens a list of the transaction's occurrences; the
            // test reads the image each row shows.
            Connecter();
            Client(9808, "H9-9808", "Horaire Sainte-Rose");
            int idBon = BonDeVente(9808, 9808);
            // One installation occurrence tied to the slip by noreference 9808, the same number as
            // the transaction's reference.
            Sql("delete from installationoccurence where idassignation = 9808; delete from installationassignation where id = 9808;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9808, 1, 9808, @u, 'H9-9808', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) " +
                "values (9808, 9808, '2031-05-06 09:00', (select id from typeentite where type = 7 and numero = 1), 'Entrée de garage', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now());",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.installation));
            // Stays null when the occurrence list never opens; Assert.Single then fails on a null
            // collection.
            object[] images = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    // The list is read and then closed by the timer (returning false), which lets
                    // the menu handler return.
                    if (!(d is frmLstOccurences l)) return false;
                    // The image cells as the grid paints them.
                    images = Champ<DataGridView>(l, "dgvOccurences").Rows.Cast<DataGridViewRow>().Select(r => r.Cells["ColAffAssignation"].FormattedValue).ToArray();
                    return false;
                }, f);
                // Opens the occurrence list answered by the timer.
                Appeler(f, "qitmHoraireTransaction_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            Assert.Single(images);
            // The single row's cell must format to an Image, not to null or text.
            Assert.IsAssignableFrom<System.Drawing.Image>(images[0]);
        }

        // The day's schedule, from its menu item, shows today's delivery with the edit image its first column is clicked by,
        // its address in a text cell (Mono inserted the instructions' text cell, pushing the check box under the address)
        // and an image in each image cell, empty where there is nothing to show (Mono drew its missing-image cross for no value).
        [Fact]
        public void V11_l_horaire_du_jour_montre_la_livraison_avec_son_image_de_modification_et_son_adresse()
        {
            // Today's schedule, opened from the menu, must show the delivery inserted for today on
            // its delivery tab.
            Connecter();
            Client(9812, "H9-9812", "Horaire Vimont");
            // The occurrence date is now(), so it falls on the day that the menu's "today"
            // schedule shows.
            Sql("delete from installationoccurence where idassignation = 9812; delete from installationassignation where id = 9812;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9812, 1, 9812, @u, 'H9-9812', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) " +
                "values (9812, 9812, now(), (select id from typeentite where type = 7 and numero = 1), 'Porte avant', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now());",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.livraison));
            object image = null;
            DataGridViewCell adresse = null;
            object texte = null;
            object[] images = null;
            SurFil(() => new menu(), m =>
            {
                // Opens the day's schedule as an MDI child of the menu; DoEvents lets it finish
                // opening before it is looked up.
                Appeler(m, "qbtnHoraireJour_ItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmHoraire>().Single();
                var onglets = Champ(f, "qTabControl1");
                // qTabControl1 is only known as an object here, so its SelectedTab property is set
                // through reflection to the delivery tab before the refresh.
                onglets.GetType().GetProperty("SelectedTab").SetValue(onglets, Champ(f, "qTabLivraison"));
                // Rafraichir reloads the grids once the delivery tab is current.
                f.Rafraichir();
                // The cells as the grid paints them.
                var ligne = Champ<DataGridView>(f, "dgvLivraison").Rows.Cast<DataGridViewRow>().Single(r => Convert.ToString(r.Cells["ColReference"].Value) == "9812");
                image = ligne.Cells["ColModifier"].FormattedValue;
                adresse = ligne.Cells["ColAdresse"];
                texte = adresse.FormattedValue;
                // Every image cell of the row is collected, so that an image cell with no value
                // fails the last assertion.
                images = ligne.Cells.OfType<DataGridViewImageCell>().Select(c => c.FormattedValue).ToArray();
            });
            Assert.IsAssignableFrom<System.Drawing.Image>(image);
            // IsType is exact: a cell of any other type, a derived one included, fails.
            Assert.IsType<DataGridViewTextBoxCell>(adresse);
            // The address is built from the client row inserted by Client: street, then city and
            // postal code after a comma.
            Assert.Equal("1 rue du Test, Laval H7G 2T1", texte);
            Assert.All(images, i => Assert.IsAssignableFrom<System.Drawing.Image>(i));
        }

        // The measure of a sales slip (« Mesurer »), printed on screen: the preview shows its pages (the screen output has
        // no printer chosen).
        [Fact]
        public void V9_la_mesure_du_bon_de_vente_s_affiche_a_l_ecran()
        {
            // The measure opened from the slip is given an installer and printed to the screen;
            // the print preview must show one page.
            Connecter();
            Client(9814, "H9-9814", "Mesures Vimont");
            int idBon = BonDeVente(9814, 9814);
            // A supplier of type 1 numbered H9-FS9814, the number typed into the measure's
            // installer box.
            Sql("delete from fournisseur_s where idfournisseur = 9814; insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise) " +
                "values (9814, 'H9-FS9814', 'Mesureur H9', '1 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1);");
            // Stays 0 unless the preview is reached and counted.
            int pages = 0;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    // The measure is given its installer and printed (« Imprimer », then « Écran »), which saves it first.
                    if (d is frmMesure m) m.BeginInvoke((Action)(() =>
                    {
                        try
                        {
                            Champ<TextBox>(m, "txtFS").Text = "H9-FS9814";
                            Appeler(m, "qitmImprimer_MenuItemActivated", null, null);
                            // Last picks the most recently opened preview when several are open.
                            var p = Application.OpenForms.OfType<PrintPreviewDialog>().Last();
                            pages = ImpressionTests.Pages(p);
                            p.Close();
                        }
                        finally { m.Close(); }
                    }));
                    else if (d is frmImpressionDialog i) { Champ<RadioButton>(i, "radEcran").Checked = true; Champ<Button>(i, "btnImprimer").PerformClick(); }
                    else return false;
                    // Returning true keeps the timer from closing the measure or the print dialog,
                    // which close through the code above.
                    return true;
                }, f);
                Appeler(f, "qitmMesurer_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // The measure is expected to print on one page.
            Assert.Equal(1, pages);
        }

        // The session's parameters (Singleton.GetInstance.Parametre, internal to the program).
        static Parametre ParametreDeSession()
        {
            // The type is looked up by name in the program's assembly, found through Langue.
            var t = typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton");
            // GetInstance is a static property read with a null target; the non-public flags let
            // the lookup reach members that are not public.
            var instance = t.GetProperty("GetInstance", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            // The Parametre object returned is the session's own, so the test's change to it is
            // seen by the open screen.
            return (Parametre)t.GetProperty("Parametre", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(instance);
        }

        /// <summary>
        /// With the sale type made mandatory, saving asks for it: cancelling saves nothing, and
        /// choosing Commercial saves the type together with the header change.
        /// </summary>
        [Fact]
        public void V2_le_type_de_vente_obligatoire_est_demande_a_l_enregistrement_et_l_annuler_n_enregistre_rien()
        {
            Connecter();
            Client(9804, "H9-9804", "Types Fabreville");
            int idBon = BonDeVente(9804, 9804);
            // The slip starts with sale type 0, which is why the save has to ask for it.
            Sql("update transactions set idtype_vente = 0 where idtransactions = @id", ("@id", idBon));
            string[] choix = null;
            string apresAnnulation = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                // Set on the form's thread after the slip has opened and before the first save.
                ParametreDeSession().TypeVenteObligatoire = true;
                // Read by the timer's closure when the dialog appears, so changing it between the
                // two saves changes the answer.
                bool annuler = true;
                var minuterie = Repondre(d =>
                {
                    if (d is frmSelectionnerTypeDeVente t)
                    {
                        var liste = (ComboBox)Champ(t, "cmbChoix");
                        // The choices offered, by French description, in the order of the list.
                        choix = liste.Items.Cast<TypeEntite>().Select(e => e.DescriptionFr).ToArray();
                        if (annuler) Cliquer(t, "btnAnnuler");
                        else { liste.SelectedValue = 2; Cliquer(t, "btnSelectionner"); }
                        return true;
                    }
                    return false;
                }, f);
                // The header changed (the client's order number), then saved: the sale type is asked; cancelled, nothing is saved.
                ((Control)Champ(f, "txtCommandeClient")).Text = "BC-9804";
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                // Read on the form's thread right after the cancelled save: "0|" means no sale
                // type and no client order number.
                apresAnnulation = Convert.ToString(Scalaire("select concat(idtype_vente, '|', ifnull(commande_client, '')) from transactions where idtransactions = @id", ("@id", idBon)));
                // The second save is answered by selecting type 2 instead of cancelling.
                annuler = false;
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            Assert.Equal(new[] { "Résidentiel", "Commercial" }, choix);
            Assert.Equal("0|", apresAnnulation);
            // After the second save, the type and the client's order number are both stored.
            Assert.Equal("2|BC-9804", Convert.ToString(Scalaire("select concat(idtype_vente, '|', ifnull(commande_client, '')) from transactions where idtransactions = @id", ("@id", idBon))));
        }

        /// <summary>
        /// Both transport agreements of the client are listed, and applying the preselected default
        /// one writes the transaction's transport row and its "expedie par" text.
        /// </summary>
        [Fact]
        public void V2_l_entente_de_transport_choisie_devient_le_transport_de_la_transaction_et_son_expedie_par()
        {
            Connecter();
            Client(9805, "H9-9805", "Transports Sainte-Rose");
            int idBon = BonDeVente(9805, 9805);
            // Removes the earlier transport row and agreements, then inserts two carriers of type
            // 0.
            Sql("delete from transactions_transport where idtransaction = @t; delete from client_s_entente_transport where idclient = 9805; delete from fournisseur_s where idfournisseur in (9805, 9806);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, type_fournisseur, actif) values (9805, 'H9-F9805', 'Camionnage H9', '', '', '', 0, 1), (9806, 'H9-F9806', 'Messagerie H9', '', '', '', 0, 1);" +
                // The client's two agreements: collect with one carrier, and (by default) prepaid with a 35 $ charge with the other.
                "insert into client_s_entente_transport (idclient, idfournisseur, idfrequence, mode_paiement, charge_transport, cueillette, defaut) values (9805, 9805, 0, 0, null, 0, 0), (9805, 9806, 0, 1, 35, 0, 1);",
                ("@t", idBon));
            string[] ententes = null;
            string expediePar = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var minuterie = Repondre(d =>
                {
                    if (d is frmTransaction2EntenteTransport en)
                    {
                        // The client's default agreement is the one selected: the user applies it.
                        ententes = Lignes((DataGridView)Champ(en, "dgvEntentes"));
                        // Applying is queued so that the timer handler returns before the dialog
                        // closes.
                        Cliquer(en, "btnAppliquer");
                        return true;
                    }
                    return false;
                }, f);
                // Opens the agreement dialog answered by the timer.
                Appeler(f, "btnEntenteDeTransport_Click", null, null);
                minuterie.Dispose();
                expediePar = ((Control)Champ(f, "txtExpediePar")).Text;
            });
            // Both agreements are listed: the collect one with an empty charge, and the default
            // one with its 35 $ formatted in fr-CA currency.
            Assert.Equal(new[] { "Livraison|Camionnage H9||", "Livraison|Messagerie H9||" + 35m.ToString("C", FrCa) }, ententes);
            // Exactly the default agreement's values are copied: supplier 9806, mode 1, a charge
            // of 35 and no pickup. A second row would add a comma and fail.
            Assert.Equal("9806|1|35.0000|0", Convert.ToString(Scalaire("select group_concat(concat_ws('|', idfournisseur, mode_paiement, charge, cueillette)) from transactions_transport where idtransaction = @t", ("@t", idBon))));
            // Read after the dialog closes: the carrier's name followed by "Prepaid".
            Assert.Equal("Messagerie H9 Prepaid", expediePar);
            // The same text must also be saved on the transaction.
            Assert.Equal("Messagerie H9 Prepaid", Convert.ToString(Scalaire("select expedie_par from transactions where idtransactions = @t", ("@t", idBon))));
        }

        /// <summary>
        /// Retyping the product of a line sold at 50 $ while the product now sells at 60 $ asks
        /// whether to replace or keep the price, and the line takes the answer.
        /// </summary>
        [Fact]
        public void V2_le_produit_revalide_sur_une_ligne_a_l_ancien_prix_demande_de_remplacer_ou_garder_le_prix()
        {
            Connecter();
            Client(9806, "H9-9806", "Prix Auteuil");
            Sql("delete from stock where id = 9806; delete from produit where id = 9806; delete from categories where idcategories = 9806;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9806, 'H9-C9806', 'Tapis H9', 'Rugs H9', 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9806, 'H9-P9806', 'Tapis laine', 'Wool rug', 1, 9806, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail) values (9806, 9806, 0, now(), now(), 60);");
            int idBon = BonDeVente(9806, 9806);
            // The slip's line was sold at 50 $; the product now sells at 60 $.
            Sql("update transactions_detail set idproduit = 9806, idstock = 9806, idunite_mesure = 1 where idtransaction = @t", ("@t", idBon));
            var prix = new System.Collections.Generic.List<string>();
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var grille = (DataGridView)Champ(f, "dgvDetail");
                var produit = (TextBox)Champ(f, "txtProduit");
                var txtPrix = (Control)Champ(f, "txtPrix");
                // Read by the timer's closure whenever the price dialog appears; the loop sets it
                // before each validation.
                var reponse = "btnRemplacer";
                var minuterie = Repondre(d =>
                {
                    // The price dialog is answered by clicking the button named in reponse, queued
                    // so the handler returns first.
                    if (d is frmMsgChangerPrix c) { Cliquer(c, reponse); return true; }
                    return false;
                }, f);
                // The first pass replaces the price and the second keeps it.
                foreach (var bouton in new[] { "btnRemplacer", "btnGarder" })
                {
                    // The user opens the line, types its product again and leaves the box.
                    var cellule = grille.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                    grille.CurrentCell = cellule;
                    cellule.Selected = true;
                    // Opening the line fills the edit boxes from it, so txtPrix shows the line's
                    // price.
                    Appeler(f, "dgvDetail_CellDoubleClick", grille, new DataGridViewCellEventArgs(cellule.ColumnIndex, 0));
                    prix.Add(txtPrix.Text);
                    reponse = bouton;
                    produit.Text = "H9-P9806";
                    produit.Modified = true;
                    // Validating the retyped product is what brings up the price dialog.
                    Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                    // The price after the answer. Trace: 50 on opening, 60 after replacing, 50 on
                    // reopening because the line still holds its own price, and 50 after keeping.
                    prix.Add(txtPrix.Text);
                }
                minuterie.Dispose();
            });
            // Replaced: the line takes the product's price; kept: it stays at its own.
            Assert.Equal(new[] { 50m, 60m, 50m, 50m }, prix.Select(p => Methodes.champDecimal(p)));
        }

        /// <summary>
        /// Returning one unit of an invoiced line creates a credit; a second return made on the
        /// same slip is added to that same credit.
        /// </summary>
        [Fact]
        public void V2_le_retour_d_une_ligne_facturee_la_credite_et_les_retours_suivants_s_ajoutent_au_meme_credit()
        {
            Connecter();
            Client(9807, "H9-9807", "Retours Laval-Ouest");
            Sql("delete from stock where id = 9807; delete from produit where id = 9807; delete from categories where idcategories = 9807;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence, retour, idcompte_gl_vente) values (9807, 'H9-C9807', 'Tapis retournables', 'Returnable rugs', 0, 4, 0, 6);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9807, 'H9-P9807', 'Tapis jute', 'Jute rug', 1, 9807, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail, idsuccursale) values (9807, 9807, 0, now(), now(), 50, 1);" +
                "delete from exercice_periode where idexercice_periode = 9807; delete from exercice where idexercice = 9807;");
            int idBon = BonDeVente(9807, 9807);
            try
            {
                // The slip's line (3 rugs at 50 $) has been shipped and invoiced.
                Sql("delete from transactions_facture where idtransaction = @t; insert into transactions_facture (idtransaction, numero, date, sous_total, type, renverse) values (@t, 'H9-F9807', now(), 150, 0, 0);" +
                    "update transactions_detail set idproduit = 9807, idstock = 9807, idunite_mesure = 1, qte_vendue = 3, qte_expedie = 3, idfacture = last_insert_id() where idtransaction = @t;", ("@t", idBon));
                var messages = new System.Collections.Generic.List<string>();
                SurFil(() => new frmTransaction2(idBon), f =>
                {
                    var minuterie = Repondre(d =>
                    {
                        // One rug back each time, credited; the user then chooses to stay on the slip to return more.
                        if (d is frmBoiteMessage2 b) { ((TextBox)Champ(b, "txtQuantite")).Text = "1"; Cliquer(b, "btnCrediter"); return true; }
                        if (d is frmMsgCredit c) { messages.Add(((Label)Champ(c, "lblMessage")).Text); Cliquer(c, "btnOui"); return true; }
                        // Any other window is recorded with its type, title and control texts
                        // before it is closed, so it shows up in the count assertion's message.
                        messages.Add(d.GetType().Name + ": " + d.Text + " " + string.Join(" ", d.Controls.Cast<Control>().Select(x => x.Text)));
                        return false;
                    }, f);
                    // The return is run twice on the same line.
                    for (int n = 0; n < 2; n++)
                    {
                        var grille = (DataGridView)Champ(f, "dgvDetail");
                        // Setting CurrentCell can also select the cell or its row, so the
                        // selection is cleared both before and after, and only the first visible
                        // cell stays selected.
                        grille.ClearSelection();
                        var cellule = grille.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                        grille.CurrentCell = cellule;
                        grille.ClearSelection();
                        cellule.Selected = true;
                        // The return menu works on the selected line and opens the quantity
                        // dialog, then the credit message.
                        Appeler(f, "mnuRetourMarchandise_Click", null, null);
                    }
                    minuterie.Dispose();
                });
                // Exactly one credit message per return is expected; on failure all recorded texts
                // are joined into the message.
                Assert.True(messages.Count == 2, string.Join(" // ", messages));
                // Each message names the invoice the returned line was billed on.
                Assert.All(messages, m => Assert.Contains("H9-F9807", m));
                // One credit (a direct invoice of the client) holds both returned rugs, each credited at the line's price.
                Assert.Equal("4|-1.0000|50.00,4|-1.0000|50.00", Convert.ToString(Scalaire(
                    "select group_concat(concat_ws('|', t.type_transaction, d.qte_vendue, d.prix) order by d.ligne) from transactions t join transactions_detail d on d.idtransaction = t.idtransactions where t.idclient = 9807 and t.idtransactions <> @t", ("@t", idBon))));
                // The second return goes onto the first credit instead of a new transaction, so
                // the client has exactly one transaction besides the slip.
                Assert.Equal(1, Convert.ToInt32(Scalaire("select count(*) from transactions where idclient = 9807 and idtransactions <> @t", ("@t", idBon))));
            }
            finally
            {
                // Removes the fiscal rows under 9807 even when an assertion above fails.
                Sql("delete from exercice_periode where idexercice_periode = 9807; delete from exercice where idexercice = 9807;");
            }
        }

        // "Reporter les dates connexes" of a booking whose delivery slip is shipped leaves that date locked (no box to tick),
        // the booking itself being still "À planifier".
        [Fact]
        public void V9_la_date_dont_la_livraison_liee_est_expediee_ne_peut_pas_etre_reportee()
        {
            // The booking's occurrence is at status number 1, while its delivery row carries the
            // status id for number 4.
            Connecter();
            Sql("delete from livraisons where idlivraisons = 9845; delete from installationoccurence where idassignation = 9845; delete from installationassignation where id = 9845;" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values (9845, 1, 9845, @u, 'H9-9845', @type);" +
                "insert into installationoccurence (id, idassignation, date, statut, commentaire, ordre, datelivre, dateprepare, datesorti, dateannule, datereporte, datechangement) values " +
                "(9845, 9845, '2031-06-09', (select id from typeentite where type = 7 and numero = 1), 'Pose', 1, '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', '0001-01-01', now());" +
                "insert into livraisons (idlivraisons, numero, date, statut, type, idoccurence, idsuccursale) values " +
                "(9845, 'H9-LIV-9845', '2031-06-09', (select id from typeentite where type = 7 and numero = 4), @typeLiv, 9845, 1);",
                ("@u", Auth.Usager.Id), ("@type", (int)InstallationAssignation.Type.installation), ("@typeLiv", (int)Livraisons.TypeLivraison.livraison));
            bool? selectionnable = null;
            // The callback only reads the list; SurFil closes the form afterwards.
            SurFil(() => new frmReporterDateConnexe(9845), f =>
                selectionnable = Champ<System.Collections.Generic.List<InstallationOccurence>>(f, "lstOccurences")
                    .Single(o => o.TypeDeLigne == InstallationOccurence.TypeLigne.occurence).CanSelect);
            // Single requires exactly one occurrence line; a CanSelect of false means it offers no
            // box to tick.
            Assert.False(selectionnable);
        }

        /// <summary>
        /// With a cost of 80 $ and a markup of 12.5 %, the price is computed from the exact rate.
        /// </summary>
        [Fact]
        public void V2_la_majoration_de_douze_et_demi_pour_cent_donne_le_prix_de_vente_du_cout_sans_arrondir_la_majoration()
        {
            Connecter();
            Client(9846, "H9-9846", "Majorations Vimont");
            Sql("delete from stock where id = 9846; delete from produit where id = 9846; delete from categories where idcategories = 9846;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9846, 'H9-C9846', 'Tapis H9', 'Rugs H9', 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9846, 'H9-P9846', 'Tapis laine', 'Wool rug', 1, 9846, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail) values (9846, 9846, 0, now(), now(), 60);");
            int idBon = BonDeVente(9846, 9846);
            // Points the slip's line at the product so the line carries a product and a cost.
            Sql("update transactions_detail set idproduit = 9846, idstock = 9846, idunite_mesure = 1 where idtransaction = @t", ("@t", idBon));
            string prix = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var grille = (DataGridView)Champ(f, "dgvDetail");
                var minuterie = Repondre(d =>
                {
                    // The user asks for a markup of 12.5 % on the cost.
                    if (d is frmInputBox i) { ((TextBox)Champ(i, "txtValeur")).Text = "12,5"; i.BeginInvoke((Action)(() => Appeler(i, "qitmConfirmer_MenuItemActivated", null, null))); return true; }
                    return false;
                }, f);
                var cellule = grille.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                grille.CurrentCell = cellule;
                cellule.Selected = true;
                // Opening the line fills the edit boxes, which are then given a cost of 80 $ in
                // fr-CA currency.
                Appeler(f, "dgvDetail_CellDoubleClick", grille, new DataGridViewCellEventArgs(cellule.ColumnIndex, 0));
                ((Control)Champ(f, "txtCout")).Text = 80m.ToString("C", FrCa);
                // The price label's click asks for the markup through the input box answered
                // above, then writes the price.
                Appeler(f, "lblPrix_Click", null, null);
                minuterie.Dispose();
                prix = ((Control)Champ(f, "txtPrix")).Text;
            });
            // 80 $ marked up by 12.5 % sells at 90 $ (not at 80 x 1.13).
            Assert.Equal(90m, Methodes.champDecimal(prix));
        }

        /// <summary>
        /// Of two agreements on the product, the one with a special price of 40 $ sets the line's
        /// price, and the one left at zero is ignored.
        /// </summary>
        [Fact]
        public void V2_le_prix_special_d_entente_du_produit_saisi_ignore_l_autre_entente_a_prix_special_zero()
        {
            Connecter();
            Client(9847, "H9-9847", "Ententes Chomedey");
            // Removes the agreement rows in order (products, clients, headers) before the inserts.
            Sql("delete from stock where id = 9847; delete from produit where id = 9847; delete from categories where idcategories = 9847;" +
                "delete from entente_prix_client_produit where identente in (9847, 9848); delete from entente_prix_client_client where identente in (9847, 9848); delete from entente_prix_client where identente_prix_client in (9847, 9848);" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9847, 'H9-C9847', 'Tapis H9', 'Rugs H9', 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9847, 'H9-P9847', 'Tapis laine', 'Wool rug', 1, 9847, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail) values (9847, 9847, 0, now(), now(), 60);" +
                // The client's two agreements on the rug: a special price of 40 $, and one whose special price is left at zero.
                "insert into entente_prix_client (identente_prix_client, nom, date) values (9847, 'H9 prix special', now() - interval 1 day), (9848, 'H9 sans prix', now() - interval 1 day);" +
                "insert into entente_prix_client_client (identente, idclient) values (9847, 9847), (9848, 9847);" +
                "insert into entente_prix_client_produit (identente, idproduit, prix_special) values (9847, 9847, 40), (9848, 9847, 0);");
            int idBon = BonDeVente(9847, 9847);
            string prix = null;
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                // Every dialog that appears is closed unanswered; a price from the zero agreement
                // would show up as a price other than 40.
                var minuterie = Repondre(d => false, f);
                // The user types the rug's number on a new line and leaves the box.
                var produit = (TextBox)Champ(f, "txtProduit");
                produit.Text = "H9-P9847";
                produit.Modified = true;
                // Validating the typed product fills the new line's price.
                Appeler(f, "txtProduit_Validating", produit, new CancelEventArgs());
                minuterie.Dispose();
                prix = ((Control)Champ(f, "txtPrix")).Text;
            });
            // The agreement's 40 $ is expected, not 0 and not the stock lot's 60 $.
            Assert.Equal(40m, Methodes.champDecimal(prix));
        }

        /// <summary>
        /// Splitting one rug off line B puts the new line directly after B and renumbers the
        /// following line C.
        /// </summary>
        [Fact]
        public void V2_la_ligne_divisee_suit_sa_ligne_d_origine_et_la_derniere_ligne_passe_apres()
        {
            Connecter();
            Client(9848, "H9-9848", "Divisions Fabreville");
            Sql("delete from stock where id = 9848; delete from produit where id = 9848; delete from categories where idcategories = 9848;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9848, 'H9-C9848', 'Tapis H9', 'Rugs H9', 3);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (9848, 'H9-P9848', 'Tapis laine', 'Wool rug', 1, 9848, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, datedebut, datereception, prixdetail) values (9848, 9848, 0, now(), now(), 50);");
            int idBon = BonDeVente(9848, 9848);
            // Three lines of 2 rugs: A, B and C, with no order status (as the program writes a new line), so no status row follows them.
            Sql("update transactions_detail set description = 'Tapis A' where idtransaction = @t;" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, qte_expedie, prix, prix_regulier, description, idtransactions_ensemble, shopify_id) values (@t, 2, 2, 0, 50, 50, 'Tapis B', null, null), (@t, 3, 2, 0, 50, 50, 'Tapis C', null, null);" +
                "update transactions_detail set idproduit = 9848, idunite_mesure = 1, statut_commande = null where idtransaction = @t", ("@t", idBon));
            // The slip opens with lines A, B and C, two rugs each.
            SurFil(() => new frmTransaction2(idBon), f =>
            {
                var grille = (DataGridView)Champ(f, "dgvDetail");
                // Kept so the split dialog can be disposed after the menu handler returns.
                frmDiviser diviser = null;
                var minuterie = Repondre(d =>
                {
                    // One rug of line B goes to a new line, confirmed.
                    if (d is frmDiviser v) { diviser = v; ((TextBox)Champ(v, "txtLigne2")).Text = "1"; v.BeginInvoke((Action)(() => Appeler(v, "btnOK_Click", null, null))); return true; }
                    // A confirmation box is answered with its Yes button, found by its
                    // DialogResult or by its "Yes" or "Oui" text with the "&" mnemonic removed.
                    // First throws when no such button exists.
                    if (d.GetType().Name == "MessageBoxForm") { d.Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Oui").PerformClick(); return true; }
                    return false;
                }, f);
                grille.ClearSelection();
                // The row index comes from the screen's detail list, so the grid rows are taken to
                // follow that list's order.
                int rangee = ((System.Collections.IList)Champ(f, "lstDetail")).Cast<RENSATIX.Entites.Transaction.Detail>().ToList().FindIndex(x => x.Description == "Tapis B");
                var cellule = grille.Rows[rangee].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                grille.CurrentCell = cellule;
                grille.ClearSelection();
                cellule.Selected = true;
                // The split menu works on the selected row and opens the split dialog answered by
                // the timer.
                Appeler(f, "mnuDiviserLigne_Click", null, null);
                minuterie.Dispose();
                // The program leaves the split dialog to the finalizer. Under Mono its confirmation box takes it as owner, and
                // finalizing the two lays out the dialog after its fonts are freed, which stalls the test domain's unload.
                diviser.Dispose();
            });
            Assert.Equal("1 Tapis A 2|2 Tapis B 1|3 Tapis B 1|4 Tapis C 2", Convert.ToString(Scalaire(
                "select group_concat(concat_ws(' ', ligne, description, round(qte_vendue)) order by ligne, idtransactions_detail separator '|') from transactions_detail where idtransaction = @t", ("@t", idBon))));
        }
    }
}
