/*
 * Drives the program's windows as a user would to print, preview, save as PDF, e-mail or export
 * documents, then checks the files they produce. Tests write their data with SQL, open a form on
 * its own STA thread, and start a WinForms timer from that form's Shown handler. Menu handlers are
 * called synchronously and show their dialogs modally, so the timer keeps ticking inside each
 * dialog's loop and answers the windows it knows. Any other window is closed and recorded in a
 * message list that the test expects to be empty. Printer output is found by listing the CUPS
 * folder before the job and polling it afterwards; PDFs are read with PdfSharp, e-mails with
 * MimeKit and workbooks with ClosedXML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.IO;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: printing, PDF and e-mail of documents as the user asks for them from their menu items;
    // the printer is CUPS's PDF printer (scripts/services.sh), whose jobs land as PDF files in ImprimesCups.
    public class ImpressionTests : IDisposable
    {
        // The pages a print preview shows, generated as the preview does.
        internal static int Pages(PrintPreviewDialog apercu)
        {
            // A PreviewPrintController renders each page to an image instead of sending it to a
            // printer. Attaching it and calling Print makes the document lay out all its pages
            // again, outside the dialog.
            var pages = new System.Drawing.Printing.PreviewPrintController();
            apercu.Document.PrintController = pages;
            apercu.Document.Print();
            // The count is the number of page images the controller collected, one for each page
            // the document printed.
            return pages.GetPreviewPageInfo().Length;
        }

        // The pages the preview window shows, as it drew them for the user (Mono's preview keeps them in page_infos until it closes).
        internal static Bitmap[] PagesAffichees(PrintPreviewDialog apercu)
        {
            // Pending paint messages are processed first, so the preview control has drawn its
            // pages.
            Application.DoEvents();
            // Each page image is copied into a new Bitmap, so the result stays readable after the
            // dialog closes and releases its own images.
            return ((System.Drawing.Printing.PreviewPageInfo[])Champ(apercu.PrintPreviewControl, "page_infos")).Select(p => new Bitmap(p.Image)).ToArray();
        }

        // The lines of text a preview page shows: the bands of at least 4 pixel rows inked in dark, less the rules drawn across the page.
        internal static int LignesDeTexte(Bitmap page)
        {
            // hauteur counts the consecutive pixel rows of the current band of ink.
            int lignes = 0, hauteur = 0;
            for (int y = 0; y < page.Height; y++)
            {
                // A pixel counts as ink when its brightness is under 0.4, on a scale where 0 is
                // black and 1 is white.
                int encre = Enumerable.Range(0, page.Width).Count(x => page.GetPixel(x, y).GetBrightness() < 0.4f);
                // A row with some ink, covering less than a third of the width, continues the
                // band. A blank row or a wider rule resets the count, so a rule across a line of
                // text splits that line into two bands.
                hauteur = encre > 0 && encre < page.Width / 3 ? hauteur + 1 : 0;
                // A band is counted once, on its fourth row. A 10-row line of text therefore
                // counts 1, and a 3-row speck counts 0.
                if (hauteur == 4) lignes++;
            }
            return lignes;
        }

        const string ImprimesCups = "/var/spool/cups-pdf/RENSATIX";
        /// <summary>
        /// This is the printer name that the tests pick in the printer combo boxes of the output
        /// dialogs.
        /// </summary>
        const string Imprimante = "PDF";

        /// <summary>
        /// Every test signs in, and the user is cleared after each test so the next one starts
        /// signed out.
        /// </summary>
        public void Dispose() => Auth.Usager = null;

        /// <summary>
        /// The click is queued on the control's thread instead of run at once. The timer handler
        /// that calls this can then return before the button closes its modal dialog.
        /// </summary>
        static void Cliquer(Control c, string bouton) => c.BeginInvoke((Action)(() => ((Button)Champ(c, bouton)).PerformClick()));

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            // The error is captured on the window's thread and rethrown on the test's thread,
            // where xUnit sees it.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var f = creer();
                    // The test's actions run once the window is shown, and the finally block
                    // closes it, which ends Application.Run. If both the actions and the run fail,
                    // the first error is kept.
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // The window's thread formats numbers and dates in fr-CA. Assertions that read its
            // text, such as the 20,00 of the label sizes, depend on this.
            fil.CurrentCulture = fil.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
            fil.SetApartmentState(ApartmentState.STA);
            // As a background thread, a window that hangs cannot keep the test process alive after
            // the timeout.
            fil.IsBackground = true;
            fil.Start();
            // The window gets two minutes. A modal dialog that no responder answers would block
            // Application.Run, so the join times out instead.
            if (!fil.Join(120000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The original exception is kept as the inner exception, so its stack trace is not
            // lost.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // A timer of the form's thread answers the windows it opens (false: the window is closed and its text kept).
        static System.Windows.Forms.Timer Repondre(List<string> messages, Func<Form, bool> repondre, params Form[] sauf)
        {
            // A WinForms timer raises Tick on the thread that created it, so this helper must be
            // called from the form's thread, inside the Shown callback. Its 100 ms ticks keep
            // coming during the modal loops the tested handlers open.
            var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
            var traitees = new HashSet<Form>();
            minuterie.Tick += (s, e) =>
            {
                // A form is skipped if it is hidden, belongs to another thread, is in sauf
                // (usually the main form), is an MDI child, or has already been seen. The list is
                // copied before the loop because closing a form changes Application.OpenForms.
                foreach (var f in Application.OpenForms.Cast<Form>().Where(o => o.Visible && !o.InvokeRequired && !sauf.Contains(o) && !o.IsMdiChild && !traitees.Contains(o)).ToList())
                {
                    // A form is handled once even if it is still open at the next tick. This
                    // matters for dialogs whose answer is queued with BeginInvoke.
                    traitees.Add(f);
                    if (repondre(f)) continue;
                    // For Mono's message box the recorded text is the message it shows; for any
                    // other window it is the window's type name.
                    messages.Add(f.GetType().Name == "MessageBoxForm" ? (string)Champ(f, "msgbox_text") : f.GetType().Name);
                    f.Close();
                }
            };
            minuterie.Start();
            // The caller must dispose the timer before its Shown callback returns, or the timer
            // keeps answering windows while the form closes.
            return minuterie;
        }

        /// <summary>
        /// Lists every descendant of the control, each one followed by its own descendants, depth
        /// first.
        /// </summary>
        internal static IEnumerable<Control> Tous(Control c) => c.Controls.Cast<Control>().SelectMany(e => new[] { e }.Concat(Tous(e)));

        // Mono's save dialog: the user types the file's name (in the one combo box that takes typing) and clicks Save.
        static bool Enregistrer(Form d, string fichier)
        {
            // Returning false lets callers chain this with other responders using ||.
            if (d.GetType().Name != "DialogForm") return false;
            // The first combo box that accepts typing is the file name box. The dialog's drop-down
            // lists do not accept typing.
            Tous(d).OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = fichier;
            // The click is queued so that the timer handler returns before Save closes the dialog.
            // The button is matched by its text with the mnemonic & removed.
            d.BeginInvoke((Action)(() => Tous(d).OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick()));
            return true;
        }

        static string TexteDuFichierPdf(string fichier)
        {
            // The file is opened in Import mode, which only reads it. Page order is kept, and the
            // texts that Textes finds in each page's content are joined with "|". Assertions that
            // expect adjacent text in one string depend on this.
            var doc = PdfReader.Open(fichier, PdfDocumentOpenMode.Import);
            return string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
        }

        // The PDF files the CUPS PDF printer writes from now on, once the jobs are done.
        static Func<int, List<string>> Imprimes()
        {
            // Files already in the folder are remembered, so that only jobs printed after this
            // point count. A folder that does not exist yet counts as empty.
            var avant = new HashSet<string>(Directory.Exists(ImprimesCups) ? Directory.GetFiles(ImprimesCups) : new string[0]);
            return n =>
            {
                // The returned function waits up to 60 s for at least n new files, checking every
                // 250 ms.
                var fin = DateTime.Now.AddSeconds(60);
                List<string> nouveaux;
                while ((nouveaux = Directory.GetFiles(ImprimesCups).Where(f => !avant.Contains(f)).ToList()).Count < n && DateTime.Now < fin)
                    Thread.Sleep(250);
                // It waits one more second, then lists the folder again, so the result may hold
                // more than n files or, after the timeout, fewer. Callers check the count with
                // Single or Count.
                Thread.Sleep(1000);
                return Directory.GetFiles(ImprimesCups).Where(f => !avant.Contains(f)).ToList();
            };
        }

        // An invoice of 2 rugs at 49,95 $ and 3 underlays at 10 $ (products of the test) for a client of the test (GST and QST as the invoice holds them).
        static (int transaction, int facture) Facture(int id)
        {
            // All rows with this id are deleted first, so the same id can be used again on later
            // runs. The two products take id and id + 1, and last_insert_id() is the key generated
            // for the invoice row in the statement before, so both detail lines belong to that
            // invoice. The lines add up as 2 × 49,95 = 99,90 and 3 × 10 = 30, so 129,90, and
            // 129,90 + 6,50 + 12,96 = 149,36.
            Sql("delete from transactions_detail where idtransaction = @id; delete from transactions_facture where idtransaction = @id; delete from transactions where idtransactions = @id; delete from client_s where idclient = @id; delete from produit where id between @id and @id + 1;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, actif, du_promotion, au_promotion) values " +
                "(@id, concat('H27-P', @id), 'Tapis berbère', 'Berber rug', 1, 1, '0001-01-01', '0001-01-01'), (@id + 1, concat('H27-S', @id), 'Sous-tapis', 'Underlay', 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif, type_client) " +
                "values (@id, 'H27-C', 'Tapis Laval Impression', '5 boul. des Laurentides', 'Laval', 'H7G 2T1', 1, 1, 1, 2, 1, 0, 1, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) " +
                "values (@id, @id, 1, @u, @id, 3, now(), 2, 1, 1);" +
                "insert into transactions_facture (idtransaction, numero, date, sous_total, taxe1, taxe2, libelle_taxe1, libelle_taxe2) values (@id, 'F-H27', now(), 129.90, 6.50, 12.96, 'TPS', 'TVQ');" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, qte_vendue, qte_expedie, prix, prix_regulier, description) values " +
                "(@id, last_insert_id(), 1, @id, 2, 2, 49.95, 49.95, 'Tapis berbère'), (@id, last_insert_id(), 2, @id + 1, 3, 3, 10, 10, 'Sous-tapis');",
                ("@id", id), ("@u", Auth.Usager.Id));
            // The caller gets the transaction id it passed in and the generated invoice id, which
            // it selects in the print window.
            return (id, Convert.ToInt32(Scalaire("select idtransactions_facture from transactions_facture where idtransaction = @id", ("@id", id))));
        }

        // The transaction's "Imprimer" opens the print window; the user picks the invoice and the output.
        static List<string> ImprimerTransaction(int idTransaction, int idFacture, Action<frmImpTransaction> choisir, Func<Form, bool> autre = null, int fois = 1)
        {
            // The list collects every window the responder does not answer. Tests expect it to be
            // empty.
            var messages = new List<string>();
            SurFil(() => new frmTransaction2(idTransaction), f =>
            {
                var minuterie = Repondre(messages, d =>
                {
                    // Only the print window is answered here. Its invoice is selected before the
                    // caller's choices, and Print is queued with Cliquer.
                    if (d is frmImpTransaction i)
                    {
                        Champ<ComboBox>(i, "cmbFactures").SelectedValue = idFacture;
                        choisir(i);
                        Cliquer(i, "btnImprimer");
                        return true;
                    }
                    // Other windows go to the caller's responder if there is one. Any window left
                    // unanswered is closed and recorded.
                    return autre != null && autre(d);
                }, f);
                // Each call to the menu handler returns only after the modal print window it opens
                // has closed.
                for (int n = 0; n < fois; n++)
                {
                    Appeler(f, "qitmImprimer_MenuItemActivated", null, null);
                    // Between two prints, a collection runs and waits for finalizers, so objects
                    // left by the first print window are finalized before the second opens.
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
                minuterie.Dispose();
            });
            return messages;
        }

        [Fact]
        public void V4_la_facture_en_pdf_porte_l_entreprise_le_client_les_lignes_et_les_totaux_au_nom_choisi()
        {
            Connecter();
            // The invoice with id 10270 is this test's own, so its file and rows do not overlap
            // with the other print tests.
            var (idTransaction, idFacture) = Facture(10270);
            string fichier = Path.Combine(Path.GetTempPath(), "h27-facture-choisie.pdf");
            // A file left by an earlier run is removed, so the file read below can only come from
            // this save.
            File.Delete(fichier);
            Connecter();
            // PDF is chosen in the print window, and the save dialog that follows gets the
            // temporary file name.
            var messages = ImprimerTransaction(idTransaction, idFacture, i => Champ<RadioButton>(i, "rdnPDF").Checked = true, d => Enregistrer(d, fichier));
            // If a window was not expected, its text appears in the failure message.
            Assert.True(messages.Count == 0, string.Join(" // ", messages));

            // The file is the one named in the save dialog; it is laid out from the standard invoice template.
            string texte = TexteDuFichierPdf(fichier);
            File.Delete(fichier);
            string entreprise = Convert.ToString(Scalaire("select nom from succursale where numero = 1"));
            Assert.Contains(entreprise, texte);
            Assert.Contains("Facture / Invoice", texte);
            Assert.Contains("No : F-H27", texte);
            Assert.Contains("Tapis Laval Impression", texte);
            Assert.Contains("5 boul. des Laurentides", texte);
            Assert.Contains("Net 30 jours", texte);
            // The quantity, unit price and line amount follow the description as adjacent runs: 2
            // × 49,95 = 99,90.
            Assert.Contains(string.Join("|", "Tapis berbère", 2m.ToString("n2"), 49.95m.ToString("c2"), 99.90m.ToString("c2")), texte);
            Assert.Contains(string.Join("|", "Sous-tapis", 3m.ToString("n2"), 10m.ToString("c2"), 30m.ToString("c2")), texte);
            // The total is the subtotal plus both taxes: 129,90 + 6,50 + 12,96 = 149,36.
            Assert.Contains(string.Join("|", "Sous-total / Subtotal", 129.90m.ToString("c2"), "TPS", 6.50m.ToString("c2"), "TVQ", 12.96m.ToString("c2"), "Total à payer / Amount due", 149.36m.ToString("c2")), texte);
        }

        [Fact]
        public void V4_la_facture_s_imprime_sur_l_imprimante_pdf_deux_fois_sans_arreter_le_programme()
        {
            Connecter();
            // Invoice id 10271 gives this test its own products and client.
            var (idTransaction, idFacture) = Facture(10271);
            Connecter();
            var imprimes = Imprimes();
            // Printed twice from the same transaction: the print window of the first is let go before the second.
            var messages = ImprimerTransaction(idTransaction, idFacture, i => { Champ<RadioButton>(i, "rdnImprimante").Checked = true; Champ<ComboBox>(i, "cmbImprimantes").SelectedItem = Imprimante; }, fois: 2);
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The test waits for two new PDF files, one for each print job.
            var fichiers = imprimes(2);
            Assert.Equal(2, fichiers.Count);
            foreach (var fichier in fichiers)
            {
                // (The printer's PDF holds the text in runs of letters.)
                string texte = TexteDuFichierPdf(fichier).Replace("|", "");
                // Each job must hold the invoice number, a product and the grand total.
                Assert.True(texte.Contains("No : F-H27") && texte.Contains("Tapis berbère") && texte.Contains(149.36m.ToString("c2")), texte);
            }
        }

        [Fact]
        public void V4_le_recu_s_imprime_sur_l_imprimante_pdf()
        {
            Connecter();
            var (idTransaction, idFacture) = Facture(10272);
            Connecter();
            var imprimes = Imprimes();
            // "Imprimer le reçu" prints the invoice's receipt on the default printer (CUPS's PDF printer), with no window.
            var messages = new List<string>();
            SurFil(() => new frmTransaction2(idTransaction), f =>
            {
                // A responder that never answers means any window opened by the receipt is
                // recorded as a failure.
                var minuterie = Repondre(messages, d => false, f);
                // The receipt prints the invoice selected in the transaction's invoice combo box.
                Champ<ComboBox>(f, "cmbFacture").SelectedValue = idFacture;
                Appeler(f, "qitmImprimerRecu_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // Exactly one new file must appear in the folder.
            string texte = TexteDuFichierPdf(imprimes(1).Single()).Replace("|", "");
            Assert.True(texte.Contains("F-H27") && texte.Contains("Tapis berbère") && texte.Contains(149.36m.ToString("c2")), texte);
        }

        [Fact]
        public void V2_le_recu_de_la_facture_d_un_ensemble_liste_chaque_produit_de_l_ensemble_avec_sa_description()
        {
            Connecter();
            FacturationTests.Client(10800, "H39-10800", "Ensembles Recu Vimont");
            FacturationTests.Produit(10800, "H39-TAPIS");
            FacturationTests.Produit(10801, "H39-SOUS");
            // The kit and its rows from an earlier run are deleted, so its code stays unique. Its
            // two detail rows use last_insert_id(), the key of the kit row inserted just before.
            Sql("update produit set descriptionfr = 'Sous-tapis feutre' where id = 10801;" +
                "delete from transactions_ensemble_produit where idtransaction in (select idtransactions from transactions where idclient = 10800);" +
                "delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H39-KIT'); delete from ensemble_produit where code_ensemble = 'H39-KIT';" +
                "insert into ensemble_produit values (null, 'H39-KIT', 'Ensemble chambre H39', 'H39 bedroom kit', 1, 0, '', 0);" +
                "insert into ensemble_produit_detail values (last_insert_id(), 10800, 2, 40, 1), (last_insert_id(), 10801, 1, 25, 2);");
            // Earlier transactions of this client are removed, so the new sales slip is the only
            // one.
            FacturationTests.SupprimerTransactions(10800);
            Connecter();
            var imprimes = Imprimes();
            // A sales slip of the client holding the set (typed, saved by the invoicing backend), invoiced, then "Imprimer le reçu".
            var messages = new List<string>();
            FacturationTests.SurFil(() => new menu(), m =>
            {
                Appeler(m, "qbtnFacturation_ItemActivated", null, null);
                ((TextBox)Champ(m, "txtNumeroClient")).Text = "H39-10800";
                Appeler(m, "txtNumeroClient_Validating", null, null);
                Appeler(m, "mnuNouveauBv_MenuItemActivated", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmTransaction2>().Single();
                // This responder does not record the plain Form or the news window. It records
                // every other window's text and answers only the billing choice (global invoice)
                // and the question that follows it.
                var minuterie = FacturationTests.Repondre(d =>
                {
                    // The news window the main window shows a user at its first opening is closed, not counted.
                    if (d.GetType() == typeof(Form) || d is frmNouveautesPopUp) return false;
                    messages.Add(FacturationTests.Texte(d));
                    if (d is frmChoixFacturation c) { FacturationTests.Cliquer(c, "btnFactureGlobale"); return true; }
                    if (FacturationTests.Texte(d).Contains("facture globale")) { FacturationTests.Oui(d); return true; }
                    return false;
                }, m, f);
                Appeler(f, "qitmEnregistrer_MenuItemActivated", null, null);
                var produit = (TextBox)Champ(f, "txtProduit");
                produit.Text = "H39-KIT";
                // Modified is set because setting Text in code leaves it false, while typing in
                // the box sets it to true.
                produit.Modified = true;
                // The handler gets the box as sender, as it would when the user leaves the box.
                Appeler(f, "txtProduit_Validating", produit, new System.ComponentModel.CancelEventArgs());
                ((Control)Champ(f, "txtQte")).Text = "1";
                ((Button)Champ(f, "btnEnregistrerLigneDetail")).PerformClick();
                Application.DoEvents();
                Appeler(f, "qitmFacturer_MenuItemActivated", null, null);
                Appeler(f, "qitmImprimerRecu_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            // The recorded windows must be exactly these two, in this order. Any other window
            // would add an entry.
            Assert.Equal(new[] { "frmChoixFacturation", "Voulez-vous créer une facture globale?" }, messages);
            // Both products of the set, with their descriptions, under the invoice's subtotal (2 x 40 $ + 25 $).
            string texte = TexteDuFichierPdf(imprimes(1).Single()).Replace("|", "");
            Assert.True(texte.Contains("Tapis tressé") && texte.Contains("Sous-tapis feutre") && texte.Contains(120m.ToString("c2")), texte);
        }

        // The report designer: its "Save" (the program's own save handlers), then the designer closed.
        static bool EnregistrerDuConcepteur(Form d)
        {
            // Returning false lets the test's responders try this after their own checks.
            if (!(d is DevExpress.XtraReports.UserDesigner.XRDesignForm c)) return false;
            // The first item of the designer's only tool strip runs the save. The designer is
            // closed in the finally block even if the save throws, so the modal loop ends. Single
            // throws if the designer shows more or fewer than one tool strip.
            c.BeginInvoke((Action)(() => { try { c.Controls.OfType<ToolStrip>().Single().Items[0].PerformClick(); } finally { c.Close(); } }));
            return true;
        }

        [Fact]
        public void P5_un_modele_d_etiquette_et_un_modele_de_document_s_enregistrent_du_concepteur_et_s_apercoivent()
        {
            Connecter();
            // A template left by an earlier run is removed, so the name can be saved again and the
            // checks find exactly one row.
            Sql("delete from modele_etiquette where nommodele = 'H39 Tablette';");
            // The user's news pop-up is turned off before the main window opens.
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            Connecter();
            var messages = new List<string>();
            DevExpress.XtraReports.UI.XtraReport apercu = null;
            SurFil(() => new menu(), m =>
            {
                // "Nouveau modèle" of the label templates: a name and a size in cm, then "Enregistrer" opens the designer on the label,
                // whose "Save" runs the program's own save (ModeleEtiquette.SaveCommandHandler).
                Appeler(m, "qbtnImpressionInventaire_ItemActivated_1", null, null);
                Application.DoEvents();
                var f = m.MdiChildren.OfType<RENSATIX.Etiquettes.frmModeleEtiquette>().Single();
                var minuterie = Repondre(messages, d =>
                {
                    // The main window's plain Form is closed but not recorded, because returning
                    // true counts it as answered.
                    if (d.GetType() == typeof(Form)) { d.Close(); return true; }
                    if (d is RENSATIX.Etiquettes.frmParametreEtiquette p)
                    {
                        Champ<TextBox>(p, "txtNomModele").Text = "H39 Tablette";
                        Champ<RadioButton>(p, "rdxCm").Checked = true;
                        Champ<TextBox>(p, "txtLargeur").Text = "2.54";
                        Champ<TextBox>(p, "txtLongueur").Text = "5.08";
                        // The parameters window's save is queued rather than run in the tick. It
                        // opens the designer modally, and that must happen after the tick handler
                        // returns.
                        p.BeginInvoke((Action)(() => Appeler(p, "qitmEnregistrer_MenuItemActivated", null, null)));
                        return true;
                    }
                    return EnregistrerDuConcepteur(d);
                }, m, f);
                Appeler(f, "qitmNouvelle_MenuItemActivated", null, null);
                minuterie.Dispose();
                // The saved template chosen in the list, then "Aperçu".
                var grille = Champ<DataGridView>(f, "dgvEtiquette");
                // The row is found by the template's position in the form's template list, so this
                // assumes the grid's rows follow that list.
                grille.Rows[Champ<List<RENSATIX.Etiquettes.ModeleEtiquette>>(f, "lstModeles").FindIndex(e => e.NomModele == "H39 Tablette")].Selected = true;
                Appeler(f, "qitmApercu_MenuItemActivated", null, null);
                var frm = Application.OpenForms.OfType<frmPrint>().Single();
                // The report the preview window was built on is kept, so its pages can be measured
                // after the thread ends.
                apercu = Champ<DevExpress.XtraReports.UI.XtraReport>(frm, "rapport");
                frm.Close();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The width and length are stored in cm with four decimals, and the last value 1 shows
            // that a layout file was saved with them.
            Assert.Equal("2.5400|5.0800|1", Convert.ToString(Scalaire("select concat_ws('|', largeur, longueur, fichier is not null) from modele_etiquette where nommodele = 'H39 Tablette'")));
            // Its preview: one label of 5,08 x 2,54 cm (2 x 1 inches, 144 x 72 points).
            Assert.Equal("144|72", string.Join("|", apercu.Pages.Select(p => Math.Round(p.PageSize.Width) + "|" + Math.Round(p.PageSize.Height))));

            // A document template (the client statement's, from the system settings) saved by the same "Save": its name in the
            // template window, then its layout in a new template row, which the statement loads and prints.
            Sql("delete from template_impression_devexpress where nom = 'H39 État'");
            // Only the responder changes from the label template test: the template window gets
            // the name and its Save is queued, then the designer is saved and closed.
            SurFil(() => new frmSysteme2(frmSysteme2.OngletOuverture.defaut), s =>
            {
                var minuterie = Repondre(messages, d =>
                {
                    if (d is frmTemplate t) { Champ<TextBox>(t, "txtNomFichier").Text = "H39 État"; Cliquer(t, "btnEnregistrer"); return true; }
                    return EnregistrerDuConcepteur(d);
                }, s);
                Appeler(s, "lblNouvelleEtatDeCompteClient_Click", null, EventArgs.Empty);
                minuterie.Dispose();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            var modele = new RENSATIX.Comptabilite.XtraCourrielPersonnalise.XtraEtatDeCompteFr();
            // The stored layout is decompressed and loaded into a new statement report. Only rows
            // of the client statement type are read.
            using (var fichier = new MemoryStream(Methodes.DeCompressByteArray((byte[])Scalaire("select fichier_bin from template_impression_devexpress where nom = 'H39 État' and type = @t", ("@t", (int)RENSATIX.Comptabilite.Template.Type.etatDeCompteClient)))))
                modele.LoadLayoutFromXml(fichier, false);
            // The loaded layout must produce the statement's text. The date in the sentence is
            // empty.
            Assert.Equal("Voici votre état de compte en date du .", TexteDuPdf(modele));
        }

        [Fact]
        public void P5_les_dimensions_d_un_nouveau_modele_d_etiquette_tapees_en_cm_se_convertissent_en_mm()
        {
            Connecter();
            var messages = new List<string>();
            string[] dimensions = null;
            // The parameters window is opened on its own, with a new template and an empty list of
            // existing templates.
            SurFil(() => new RENSATIX.Etiquettes.frmParametreEtiquette(new RENSATIX.Etiquettes.ModeleEtiquette(), new List<RENSATIX.Etiquettes.ModeleEtiquette>()), p =>
            {
                // cm chosen while the sizes are still empty, 2 x 4 typed, then mm chosen and the conversion accepted.
                Champ<RadioButton>(p, "rdxCm").Checked = true;
                Champ<TextBox>(p, "txtLargeur").Text = "2";
                Champ<TextBox>(p, "txtLongueur").Text = "4";
                var minuterie = Repondre(messages, d =>
                {
                    // Only a dialog with a Yes button is answered. Its question is recorded here
                    // on purpose, so the assertion can expect exactly that one text. Every other
                    // window falls to the helper's default and is recorded as well.
                    var oui = d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui == null) return false;
                    messages.Add((string)Champ(d, "msgbox_text"));
                    oui.PerformClick();
                    return true;
                }, p);
                // Switching to mm raises the conversion question while this line runs, and the
                // timer answers it in the message box's loop.
                Champ<RadioButton>(p, "rdxMm").Checked = true;
                minuterie.Dispose();
                dimensions = new[] { Champ<TextBox>(p, "txtLargeur").Text, Champ<TextBox>(p, "txtLongueur").Text };
            });
            Assert.Equal(new[] { "Désirez-vous convertir la largeur et la longueur actuelle avec l'unité de mesure sélectionnée?" }, messages);
            // 2 cm = 20 mm and 4 cm = 40 mm, formatted with two decimals in fr-CA, the culture of
            // the window's thread.
            Assert.Equal(new[] { 20m.ToString("N2", System.Globalization.CultureInfo.GetCultureInfo("fr-CA")), 40m.ToString("N2", System.Globalization.CultureInfo.GetCultureInfo("fr-CA")) }, dimensions);
        }

        [Fact]
        public void V4_le_coupon_de_caisse_s_imprime_sur_l_imprimante_pdf()
        {
            Connecter();
            var (idTransaction, idFacture) = Facture(10273);
            Connecter();
            var imprimes = Imprimes();
            // Only the receipt coupon is ticked here, with the PDF printer chosen.
            var messages = ImprimerTransaction(idTransaction, idFacture, i => { Champ<CheckBox>(i, "chkImprimerCoupon").Checked = true; Champ<ComboBox>(i, "cmbImprimantes").SelectedItem = Imprimante; });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            string texte = TexteDuFichierPdf(imprimes(1).Single()).Replace("|", "");
            // The coupon's text holds the transaction's reference, which Facture set to the id
            // 10273, and the client's name.
            Assert.True(texte.Contains("10273") && texte.Contains("Tapis Laval Impression"), texte);
        }

        [Fact]
        public void F4_le_lot_de_cheques_s_imprime_sur_l_imprimante_pdf()
        {
            Connecter();
            // A supplier paid 250 $ by cheque no 10274, the payable's cheque mode drawn on the bank account 1000.
            Sql("delete from fournisseur_s_paiement where idfournisseur = @id; delete from fournisseur_s where idfournisseur = @id;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, idpays, idprovince, idpayable, idmode_paiement, actif, iddevise) " +
                "values (@id, 'H27-F', 'Tapis Grossiste Impression', '9 rue du Port', 'Québec', 'G1K 4E5', 1, 1, 1, 2, 1, 1);" +
                "insert into fournisseur_s_paiement (numero, idfournisseur, idpayable, idmode_paiement, date, montant, escompte, description, paiement_autorise, idusager, numero_cheque, idsuccursale, iddevise) " +
                "values (@id, @id, 1, 2, now(), 250, 0, 'Lot H27', 1, @u, @id, 1, 1);", ("@id", 10274), ("@u", Auth.Usager.Id));
            // The folder is listed after the supplier rows are written and before the form opens,
            // so only the cheque job counts.
            var imprimes = Imprimes();
            var messages = new List<string>();
            SurFil(() => new RENSATIX.Comptabilite.frmDepotsDirectsEtCheques(), f =>
            {
                // "Imprimer les chèques" asks before printing: the user answers yes.
                var minuterie = Repondre(messages, d => { if (d.GetType().Name == "MessageBoxForm" && FacturationTests.Texte(d).StartsWith("Désirez-vous imprimer les chèques")) { FacturationTests.Oui(d); return true; } return false; }, f);
                // Filtering by payment method is turned on before the payment is selected.
                Champ<CheckBox>(f, "chkModePaiement").Checked = true;
                Champ<ComboBox>(f, "cmbImprimante").SelectedItem = Imprimante;
                var lot = Champ<List<RENSATIX.Comptabilite.Fournisseur.Paiement>>(f, "lstPaiements");
                var grille = Champ<DataGridView>(f, "dgvPaiements");
                // The grid's cell push handler is called with the selection column and the
                // payment's row, as the grid does when the user checks the box. That handler is
                // how a virtual-mode grid stores an edited value.
                Appeler(f, "dgvPaiements_CellValuePushed", grille, new DataGridViewCellValueEventArgs(grille.Columns["ColSelectionner"].Index, lot.FindIndex(p => p.IdFournisseur == 10274)) { Value = true });
                Appeler(f, "qitmImprimerCheque_MenuItemActivated", null, null);
                minuterie.Dispose();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            string texte = TexteDuFichierPdf(imprimes(1).Single()).Replace("|", "");
            // The cheque must show the supplier, the cheque number 10274 and the amount 250.
            Assert.True(texte.Contains("Tapis Grossiste Impression") && texte.Contains("10274") && texte.Contains("250"), texte);
            // The printed cheque leaves the batch.
            Assert.Equal(1, Convert.ToInt32(Scalaire("select depot_direct_envoye from fournisseur_s_paiement where idfournisseur = 10274")));
        }

        [Fact]
        public void I7_le_bon_de_retour_s_imprime_sur_l_imprimante_pdf_avec_son_code_a_barres()
        {
            Connecter();
            // The supplier gets a generated id. It is deleted by its number first, so each run
            // finds only one supplier with that number.
            Sql("delete from fournisseur_s where numero = 'H27-F10276';" +
                "insert into fournisseur_s (numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, actif) values ('H27-F10276', 'Retours Impression', '9 rue du Quai', 'Lévis', 'G6V 9A9', 1, 1, 1, 1);");
            Connecter();
            var imprimes = Imprimes();
            // "Imprimer" saves the return, then the output dialog sends it to the printer chosen.
            var messages = new List<string>();
            SurFil(() => new frmRequisition2(), f =>
            {
                var minuterie = Repondre(messages, d =>
                {
                    // On closing, the form still asks whether to save the return: "No".
                    if (d.GetType().Name == "MessageBoxForm" && ((string)Champ(d, "msgbox_text")).StartsWith("Certaines modifications")) { d.Close(); return true; }
                    // Every window other than the output dialog and the closing question is left
                    // to the helper, which records it.
                    if (!(d is frmImpressionDialog i)) return false;
                    Champ<RadioButton>(i, "radImprimante").Checked = true;
                    Champ<ComboBox>(i, "cboImprimantes").SelectedItem = Imprimante;
                    Cliquer(i, "btnImprimer");
                    return true;
                }, f);
                // The supplier's number is typed, and its Validating handler is run to load the
                // supplier onto the return.
                Champ<TextBox>(f, "txtFournisseur").Text = "H27-F10276";
                Appeler(f, "txtFournisseur_Validating", null, new System.ComponentModel.CancelEventArgs());
                // The box is ticked before printing.
                Champ<CheckBox>(f, "chkMemeInfo").Checked = true;
                Appeler(f, "qitmImprimer_MenuItemActivated", null, null);
                // The form is closed inside the thread, while the timer is still running to answer
                // the closing question.
                f.Close();
                minuterie.Dispose();
            });
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The newest requisition is the one that Print just saved.
            string numero = Convert.ToString(Scalaire("select numero from requisitions order by idrequisitions desc limit 1"));
            string texte = TexteDuFichierPdf(imprimes(1).Single()).Replace("|", "");
            // The number framed by asterisks is the barcode's text in the PDF, shown next to the
            // form's title and the supplier's name.
            Assert.True(texte.Contains("*" + numero + "*") && texte.Contains("RÉQUISITION/REQUISITION") && texte.Contains("Retours Impression"), texte);
        }

        // A purchase order (10275) of 4 rugs at 62,50 $ from a supplier with an e-mail address, on its GST+QST group, delivered to the branch.
        static string BonDeCommande()
        {
            // All of the order's rows use the id 10275: tax group, supplier, product, stock, order
            // and line. This makes the cleanup in the first statements match every row.
            int id = 10275;
            // Child rows are deleted before their parents. The tax group holds taxes 1 and 2 in
            // that order, and the single line orders 4 units at 62,50, which makes 250.
            Sql("delete from detail_commande where idcommande = @id; delete from commande_adresse_livraison where idcommande = @id; delete from commande where id = @id; delete from stock where id = @id; delete from produit where id = @id; delete from fournisseur_s where idfournisseur = @id;" +
                "delete from taxe_s_groupe_detail where idtaxe_groupe = @id; delete from taxe_s_groupe where idtaxe_groupe = @id;" +
                "insert into taxe_s_groupe (idtaxe_groupe, numero, description, abreviation, actif, idpays, idprovince) values (@id, 'H27', 'TPS TVQ H27', 'H27', 1, 1, 1);" +
                "insert into taxe_s_groupe_detail (idtaxe_groupe, idtaxe, ordre) values (@id, 1, 1), (@id, 2, 2);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, code_postal, idpays, idprovince, courriel, langue, actif, idpayable, iddevise, idtaxe_groupe, idterme_paiement) " +
                "values (@id, 'H27-F10275', 'Filature Impression', '12 rue des Métiers', 'Sherbrooke', 'J1H 1A1', 1, 1, 'achats10275@exemple.test', 0, 1, 1, 1, @id, 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, actif, du_promotion, au_promotion) values (@id, 'H27-P10275', 'Tapis tressé', 'Braided rug', 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, idsuccursale, datedebut, datereception) values (@id, @id, 0, 125, 62.50, 1, now(), now());" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, nogroupetaxes, usager, iddevise, mode_expedition) values (@id, 1, 'H27C10275', now(), 'H27-F10275', @id, @u, 1, 1);" +
                "insert into commande_adresse_livraison (idcommande, idadresse_livraison, adresse, adresse1, adresse2) values (@id, 0, 'SUCCURSALE PRINCIPALE', '1 RUE PRINCIPALE MONTRÉAL, QUÉBEC H2X 1A1', '');" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, fraistransport, datereception, datelivraisonprevue, idumesure, acommander) " +
                "values (@id, @id, 1, @id, @id, 4, 0, 62.5, 0, curdate(), curdate(), 1, 4);", ("@id", id), ("@u", Auth.Usager.Id));
            // The caller types this order number in the order window.
            return "H27C10275";
        }

        // The order opened by its number; "Imprimer" or "Envoyer par courriel" opens the output dialog, where the user picks one.
        static void Commander(string numero, string menu, Func<Form, bool> repondre, List<string> messages)
        {
            SurFil(() => new frmBonDeCommande(), f =>
            {
                var minuterie = Repondre(messages, repondre, f);
                Champ<TextBox>(f, "txtNo").Text = numero;
                // The number's Validating handler loads the order before the menu item runs.
                Appeler(f, "txtNo_Validating", null, new System.ComponentModel.CancelEventArgs());
                Appeler(f, menu, null, null);
                // About one second of message processing lets queued clicks, the save dialog and
                // the output finish before the form closes.
                for (int n = 0; n < 20; n++) { Application.DoEvents(); Thread.Sleep(50); }
                f.Close();
                minuterie.Dispose();
            });
        }

        /// <summary>
        /// The output dialog is answered with the radio button the caller names, then its Print is
        /// queued. Any other window returns false.
        /// </summary>
        static bool Sortie(Form d, string choix)
        {
            if (!(d is frmImpressionDialog i)) return false;
            Champ<RadioButton>(i, choix).Checked = true;
            Cliquer(i, "btnImprimer");
            return true;
        }

        [Fact]
        public void I8_le_bon_de_commande_s_affiche_a_l_ecran_et_s_enregistre_en_pdf_avec_ses_lignes_et_ses_totaux()
        {
            Connecter();
            string numero = BonDeCommande();
            Connecter();
            // On screen: the print preview shows the order's pages.
            var messages = new List<string>();
            PrintPreviewDialog apercu = null;
            // The preview is kept by assigning it inside the condition, which is true because the
            // dialog is not null. It is left open and not recorded. Mono's printing progress
            // window is also left alone.
            Commander(numero, "qImprimer_MenuItemActivated", d => Sortie(d, "radEcran") || (d is PrintPreviewDialog p && (apercu = p) != null) || d.GetType().Name == "PrintingDialog", messages);
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            Assert.NotNull(apercu);
            // The document is printed again into a preview controller, and it must give at least
            // one page.
            Assert.NotEqual(0, Pages(apercu));

            // To PDF, under the name typed in the save dialog.
            string fichier = Path.Combine(Path.GetTempPath(), "h27-commande.pdf");
            File.Delete(fichier);
            // The output dialog chooses PDF, and the save dialog that follows gets the file name.
            Commander(numero, "qImprimer_MenuItemActivated", d => Sortie(d, "radPDF") || Enregistrer(d, fichier), messages);
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            string texte = TexteDuFichierPdf(fichier);
            File.Delete(fichier);
            // The "|" separators show text runs that sit next to each other in the PDF.
            Assert.Contains("H27C10275|BON DE COMMANDE", texte);
            Assert.Contains("COMMANDÉ À/ORDER TO :|FILATURE IMPRESSION|12 rue des Métiers", texte);
            Assert.Contains(string.Join("|", "H27-P10275", "Tapis tressé", 4m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", 62.50m.ToString("c2"), 250m.ToString("c2")), texte);
            // The two taxes are on the 250 subtotal of the order's tax group.
            Assert.Contains(string.Join("|", "TPS/GST :", 12.50m.ToString("c2"), "TVP/PST :", 24.94m.ToString("c2")), texte);
            // 250 + 0 in fees + 12,50 + 24,94 = 287,44.
            Assert.Contains(string.Join("|", "SOUS-TOTAL/SUB TOTAL :", 250m.ToString("c2"), "FRAIS/FEE :", 0m.ToString("c2"), 287.44m.ToString("c2")), texte);
        }

        [Fact]
        public void I8_le_courriel_du_bon_de_commande_ecrit_un_eml_au_fournisseur_avec_le_pdf_joint()
        {
            Connecter();
            string numero = BonDeCommande();
            Connecter();
            // The user's mail program (System > Environment) opens the .eml draft the program writes.
            string dossier = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/Rensatix/courriel.surf";
            // The draft is removed first, so the file loaded below comes from this run.
            string brouillon = Path.Combine(Path.GetTempPath(), "newmail.eml");
            File.Delete(brouillon);
            // The mail program is set to /bin/true, which exits without doing anything, so the
            // draft is written but no program opens it.
            Methodes.EnregistrerFichierCourriel("/bin/true", RENSATIX.Entites.Parametre.PlatformeCourriel.eMClient);
            var messages = new List<string>();
            try
            {
                // The mail settings file is deleted in the finally block even when sending fails.
                Commander(numero, "qEnvoyerCourriel_MenuItemActivated", d => Sortie(d, "rdnCourriel"), messages);
            }
            finally { File.Delete(dossier); }
            Assert.True(messages.Count == 0, string.Join(" // ", messages));

            // The draft is parsed as a MIME message, and the recipient must be the supplier's
            // e-mail address.
            var courriel = MimeKit.MimeMessage.Load(brouillon);
            Assert.Equal("achats10275@exemple.test", courriel.To.Mailboxes.Single().Address);
            Assert.Equal(numero, courriel.Subject);
            // Single: the message must have exactly one MIME part attachment, named after the
            // order.
            var joint = courriel.Attachments.OfType<MimeKit.MimePart>().Single();
            Assert.Equal(numero + ".pdf", joint.FileName);
            string pdf = Path.Combine(Path.GetTempPath(), "h27-joint.pdf");
            // The attachment's transfer encoding is decoded back to the PDF bytes before the text
            // is read.
            using (var flux = File.Create(pdf)) joint.Content.DecodeTo(flux);
            string texte = TexteDuFichierPdf(pdf);
            File.Delete(pdf);
            Assert.Contains(string.Join("|", "H27-P10275", "Tapis tressé", 4m.ToString("n2")), texte);
            Assert.Contains(287.44m.ToString("c2"), texte);
            // The order is marked as sent by e-mail.
            Assert.Equal(1, Convert.ToInt32(Scalaire("select envoyer_par from commande where id = 10275")));
        }

        [Fact]
        public void A5_les_etats_de_fin_d_exercice_vont_dans_un_classeur_xlsx_avec_leurs_totaux()
        {
            Connecter();
            // The shared setup creates the fiscal years used below. Year 9601 is picked by its id,
            // and the finally block removes them.
            RapportsComptabiliteTests.ExercicesDeTest();
            string fichier = Path.Combine(Path.GetTempPath(), "h27-etats.xlsx");
            File.Delete(fichier);
            var messages = new List<string>();
            try
            {
                SurFil(() => new RENSATIX.Comptabilite.frmFermerPeriode(), f =>
                {
                    // Only the save dialog is answered. Every other window is recorded, and the
                    // only one expected is the refusal to open the saved file.
                    var minuterie = Repondre(messages, d => Enregistrer(d, fichier), f);
                    Champ<ComboBox>(f, "cmbExercice").SelectedValue = 9601;
                    foreach (var c in new[] { "chkInclureBalanceVerif", "chkInclureComptesDetailles", "chkInclureBilan", "chkInclureEtatResultats" })
                        Champ<CheckBox>(f, c).Checked = true;
                    // All four statements are ticked, so the workbook should have four sheets.
                    Appeler(f, "qitmGenererExcel_MenuItemActivated", null, null);
                    // About one second of message processing lets the save and the attempt to open
                    // the file finish.
                    for (int n = 0; n < 20; n++) { Application.DoEvents(); Thread.Sleep(50); }
                    minuterie.Dispose();
                });
            }
            finally { RapportsComptabiliteTests.EffacerExercicesDeTest(); }
            // (No program opens spreadsheets on this machine: the system refuses to open the saved file.)
            Assert.True(messages.All(m => m == "Access denied"), string.Join(" // ", messages));

            // One sheet a statement, each row's cells joined by ";", the rows by " | ".
            var feuilles = new Dictionary<string, string>();
            // Numeric cells are written in the invariant culture, so 1580.25 reads with a point.
            // Text cells are read as shown.
            using (var classeur = new ClosedXML.Excel.XLWorkbook(fichier))
                foreach (var feuille in classeur.Worksheets)
                    feuilles[feuille.Name] = string.Join(" | ", feuille.RowsUsed().Select(r => string.Join(";", r.CellsUsed().Select(c => c.Value is double d ? d.ToString(System.Globalization.CultureInfo.InvariantCulture) : c.GetString()))));
            File.Delete(fichier);
            // The sheets must come in this order, one for each ticked statement.
            Assert.Equal(new[] { "Balance de vérification", "Grand livre", "Bilan", "État des résultats" }, feuilles.Keys);
            // The bank account shows 1580.25, which is the opening 80 plus the 1500.25 sale, as
            // the ledger shows next.
            Assert.Contains("1960;Banque essai;1580.25 | 2960;Fournisseur essai;400.1 | 4960;Ventes essai;1500.25 | 5960;Achats essai;400.1", feuilles["Balance de vérification"]);
            // The ledger's running balance: 80 + 1500.25 = 1580.25.
            Assert.Contains("1960 Banque essai | 2095-12-31;0;Solde précédent;80;0;80 | 2096-03-10;9601;Vente 2096;1500.25;0;1500.25 | 1580.25;0", feuilles["Grand livre"]);
            // Capital is 80 + 1100.15 = 1180.15, and 400.1 + 1180.15 = 1580.25, which equals the
            // assets.
            Assert.Equal("Actif | 1960;Banque essai;1580.25 | 1580.25 | Passif | 2960;Fournisseur essai;400.1 | 400.1 | Capitaux | 3960;Bénéfice / Perte net;80 | " +
                         "999999999;Bénéfice / Perte net;1100.15 | 1180.15 | Total Passif et Capitaux;1580.25", feuilles["Bilan"]);
            // The net result is 1500.25 − 400.1 = 1100.15, the same figure that the balance sheet
            // carries.
            Assert.Equal("Ventes | 4960;Ventes essai;1500.25 | 1500.25 | Frais d'exploitation | 5960;Achats essai;400.1 | 400.1 | Bénéfice / Perte net;1100.15", feuilles["État des résultats"]);
        }

        // The T5018 slips of 2018 on the government's forms (slips two a page and the summary) and as the company's copies
        // (one form a supplier): a subcontractor with a company number paid 750 $, one with a SIN paid 600 $.
        [Fact]
        public void A7_les_feuillets_T5018_remplissent_le_formulaire_du_gouvernement_et_la_copie_de_l_entreprise()
        {
            Connecter();
            // Identification type 0 carries the business number and type 1 the SIN, which the
            // slips put in box 24 and in the SIN box. The company is paid 400 + 350 = 750 over two
            // payments and the individual 600, which makes 1350. The payer's account is set here
            // and cleared in the finally block.
            Sql("delete from fournisseur_s_paiement where idfournisseur between 10276 and 10277; delete from fournisseur_s where idfournisseur between 10276 and 10277;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise, type_identification, numero_identification) values " +
                "(10276, 'H27-ST-10276', 'Poseurs H27 Compagnie', '7 rue du Chantier', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1, 0, '123456789RT0001')," +
                "(10277, 'H27-ST-10277', 'Poseur H27 Particulier', '8 rue du Chantier', 'Toronto', 1, 2, 'M5V 1A1', 1, 0, 1, 1, 1, 1, '046454286');" +
                "insert into fournisseur_s_paiement (numero, idfournisseur, idpayable, date, montant) values " +
                "(102761, 10276, 1, '2018-03-01', 400.00), (102762, 10276, 1, '2018-09-15', 350.00), (102771, 10277, 1, '2018-06-01', 600.00);" +
                "update parametre set compte_arc = '111111111RZ0001' where numero = 1;");
            string dossier = Path.Combine(Path.GetTempPath(), "T5018");
            // The output folder is emptied, so every file read below comes from this run.
            if (Directory.Exists(dossier)) Directory.Delete(dossier, true);
            var messages = new List<string>();
            try
            {
                // Each output is produced from its own instance of the report window.
                foreach (var choix in new[] { "rdnT5018Gouvernement", "rdnT5018Perso" })
                    SurFil(() => new frmRapportGestion2(), f =>
                    {
                        // "Désirez-vous continuer?": yes.
                        var minuterie = Repondre(messages, d => { if (d.GetType().Name == "MessageBoxForm" && FacturationTests.Texte(d).EndsWith("Désirez-vous continuer?")) { FacturationTests.Oui(d); return true; } return false; }, f);
                        // The period is the calendar year 2018, which holds all three payments.
                        Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2018, 1, 1);
                        Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2018, 12, 31);
                        Champ<RadioButton>(f, choix).Checked = true;
                        // The produce handler runs while the responder answers the confirmation
                        // and records the refusals to open the files.
                        Appeler(f, "qProduire_MenuItemActivated", null, null);
                        for (int n = 0; n < 20; n++) { Application.DoEvents(); Thread.Sleep(50); }
                        minuterie.Dispose();
                    });
            }
            finally { Sql("update parametre set compte_arc = '' where numero = 1;"); }
            // (No program opens PDF files on this machine: the system refuses to open each merged file.)
            Assert.True(messages.All(m => m == "Access denied"), string.Join(" // ", messages));
            // The file names end with today's date as yyyyMMdd.
            string jour = DateTime.Now.ToString("yyyyMMdd");
            // The form fields are flattened into full names, and the page prefix is removed from
            // each, so the slip fields can be looked up by short names.
            Func<string, Dictionary<string, string>> champs = nom => Champs(PdfReader.Open(Path.Combine(dossier, nom + jour + ".pdf"), PdfDocumentOpenMode.Import).AcroForm.Fields, "")
                .ToDictionary(c => c.Key.Replace("form1[0].Page1[0].", "").Replace("form1[0].Page3[0].", ""), c => c.Value);
            // The fields are joined in the order they are asked for. A missing name throws, which
            // fails the test.
            string Ligne(Dictionary<string, string> c, params string[] noms) => string.Join("|", noms.Select(n => c[n]));

            // Government: the two slips on one page (company number in box 24, SIN in its box), the payer's account around "RZ",
            // the period's end; then the summary: 2 slips, 1350 $; both pages merged into the file sent.
            var gouv = champs("D-001T5018-");
            // The amount is written with a comma and four decimals. The address takes three lines,
            // box 24 holds the business number, and the payer's account is split into its three
            // parts.
            Assert.Equal("Poseurs H27 Compagnie|7 rue du Chantier\nLaval Québec\nH7A 1A1|750,0000|123456789RT0001||111111111|RZ|0001|20181231",
                Ligne(gouv, "Slip1[0].Recipient[0].Slip1RecipientName[0]", "Slip1[0].Recipient[0].Slip1RecipientAddress[0]", "Slip1[0].Box22[0].Slip1Box22[0]", "Slip1[0].Box24[0].Slip1Box24[0]", "Slip1[0].SIN[0].Slip1SIN[0]",
                      "Slip1[0].PayersAccount[0].BusinessNumber_RT1[0]", "Slip1[0].PayersAccount[0].BusinessNumber_RT[0]", "Slip1[0].PayersAccount[0].BusinessNumber_RT2[0]", "Slip1[0].Box20[0].Slip1Box20[0]"));
            // The second slip has box 24 empty and the SIN filled in.
            Assert.Equal("Poseur H27 Particulier|600,0000||046454286",
                Ligne(gouv, "Slip2[0].Recipient[0].Slip1RecipientName[0]", "Slip2[0].Box22[0].Slip1Box22[0]", "Slip2[0].Box24[0].Slip1Box24[0]", "Slip2[0].SIN[0].Slip1SIN[0]"));
            var sommaire = champs("S-T5018-");
            // The summary adds up the slips: 2 slips for 750 + 600 = 1350.
            Assert.Equal("20181231|111111111|RZ|0001|2|1350,0000", Ligne(sommaire, "PayersInformation[0].EndingPeriod[0].EndingPeriod[0]", "PayersInformation[0].PayersAccount[0].BusinessNumber_RT1[0]",
                "PayersInformation[0].PayersAccount[0].BusinessNumber_RT[0]", "PayersInformation[0].PayersAccount[0].BusinessNumber_RT2[0]", "Totals[0].Box80[0].Box80[0]", "Totals[0].Box82[0].Box82[0]"));
            // The merged file has the slip page and the summary page.
            Assert.Equal(2, PdfReader.Open(Path.Combine(dossier, "GOUV-T5018-" + jour + ".pdf"), PdfDocumentOpenMode.Import).PageCount);

            // The company's copies: one form a supplier, its slip twice; merged into one file.
            var copie = champs("Poseur H27 Particulier-T5018-");
            // The individual's own form repeats its slip in both slip positions.
            Assert.Equal("Poseur H27 Particulier|600,0000|046454286|Poseur H27 Particulier|600,0000|046454286",
                Ligne(copie, "Slip1[0].Recipient[0].Slip1RecipientName[0]", "Slip1[0].Box22[0].Slip1Box22[0]", "Slip1[0].SIN[0].Slip1SIN[0]", "Slip2[0].Recipient[0].Slip1RecipientName[0]", "Slip2[0].Box22[0].Slip1Box22[0]", "Slip2[0].SIN[0].Slip1SIN[0]"));
            // The company's form holds its 750 and its business number.
            Assert.Equal("750,0000|123456789RT0001", Ligne(champs("Poseurs H27 Compagnie-T5018-"), "Slip1[0].Box22[0].Slip1Box22[0]", "Slip1[0].Box24[0].Slip1Box24[0]"));
            // The merged copies file has one page for each supplier, so 2.
            Assert.Equal(2, PdfReader.Open(Path.Combine(dossier, "COPIE-T5018-" + jour + ".pdf"), PdfDocumentOpenMode.Import).PageCount);
        }

        // The menu's list or journal opens the output dialog; the user picks the output (the PDF printer, or the screen:
        // the preview is kept) and prints.
        static List<string> ListeAcomba(string item, string sortie, Action<PrintPreviewDialog> apercu = null)
        {
            // The user has ticked "ne plus afficher" on the news pop-up, which is modal (splashControl1_SplashClosed).
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            // The list must be empty when the test expects no unanswered window.
            var messages = new List<string>();
            SurFil(() => new menu(), m =>
            {
                var minuterie = Repondre(messages, d =>
                {
                    // The caller's action reads the preview, and then the preview is closed so the
                    // menu handler can return. This path calls the action, so callers that choose
                    // the screen must pass one.
                    if (d is PrintPreviewDialog p) { apercu(p); p.Close(); return true; }
                    // (The menu's own plain window and Mono's printing progress window stay.)
                    if (!(d is frmImpressionDialog i)) return d.GetType() == typeof(Form) || d.GetType().Name == "PrintingDialog";
                    // The output dialog gets the caller's radio button and the PDF printer, and
                    // its Print is queued.
                    Champ<RadioButton>(i, sortie).Checked = true;
                    Champ<ComboBox>(i, "cboImprimantes").SelectedItem = Imprimante;
                    Cliquer(i, "btnImprimer");
                    return true;
                }, m);
                // The handler runs while the timer answers the dialogs that open.
                Appeler(m, item, null, null);
                minuterie.Dispose();
            });
            return messages;
        }

        // Two invoices of today (10277, 10279), not yet sent to Acomba (no Acomba number, as the invoicing writes them).
        static void FacturesDuJour()
        {
            // The invoices are two ids apart because each one also takes id + 1 for its second
            // product. An invoice at 10278 would delete the first invoice's underlay.
            Facture(10277);
            Facture(10279);
            // With no number in that column, the invoices count as not yet sent.
            Sql("update transactions_facture set numero_acomba = null where idtransaction in (10277, 10279)");
        }

        // The amount that follows the last label of a total (the grand total) in a printout's text.
        static decimal Total(string texte, string libelle) => decimal.Parse(texte.Substring(texte.LastIndexOf(libelle) + libelle.Length).Split('$')[0].Trim());

        [Fact]
        public void X4_le_journal_des_ventes_s_affiche_a_l_ecran_et_s_imprime_sur_l_imprimante_pdf_avec_ses_lignes()
        {
            Connecter();
            FacturesDuJour();
            // On screen: the title, the three lines of the header, the two of the headings, a line per product sold
            // (2 per invoice), the two totals and the footer.
            Bitmap[] pages = null;
            // The preview's first page is captured as it was drawn on screen.
            var messages = ListeAcomba("qbtnJournalVente_ItemActivated", "radEcran", p => pages = PagesAffichees(p));
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The expected minimum of 13 lines is 1 title + 3 header + 2 heading lines + 4 product
            // lines + 2 totals + 1 footer. Invoices of other tests made on the same day can add
            // more.
            Assert.InRange(LignesDeTexte(pages[0]), 13, int.MaxValue);

            var imprimes = Imprimes();
            // The same journal is printed, this time to the CUPS PDF printer.
            messages = ListeAcomba("qbtnJournalVente_ItemActivated", "radImprimante");
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The journal takes the invoices up to the day it is printed: today's, a line per product at its amount sold.
            // (Other jobs may reach the printer meanwhile: the journal is the file that bears its title.)
            string texte = imprimes(1).Select(p => TexteDuFichierPdf(p).Replace("|", "")).Single(t => t.Contains("JOURNAL DES VENTES"));
            // With the separators removed, the text runs sit next to each other, so the branch
            // scope, the column headings and today's long date in capitals can be checked as whole
            // strings.
            Assert.True(texte.Contains("Toutes les succursales") && texte.Contains("CATÉG.FACTUREPRODUIT")
                && texte.Contains(DateTime.Today.ToLongDateString().ToUpper() + "ET INFÉRIEUR À CETTE DATE"), texte);
            // Each invoice lists its two products with their line amounts: 2 × 49,95 = 99,90 and 3
            // × 10 = 30.
            foreach (var id in new[] { "10277", "10279" })
                Assert.True(texte.Contains("F-H27H27-P" + id + "Succursale principale" + 99.90m.ToString("c2"))
                    && texte.Contains("F-H27H27-S" + id + "Succursale principale" + 30m.ToString("c2")), texte);
            // The grand total is read from the text after the last "TOTAL", up to the first "$",
            // and parsed as a decimal. Other invoices of the day may add to it, so the test only
            // requires at least 2 × 129,90 = 259,80.
            Assert.True(Total(texte, "TOTAL") >= 259.80m, texte);
        }

        [Fact]
        public void X4_la_liste_des_factures_s_affiche_a_l_ecran_et_s_imprime_sur_l_imprimante_pdf()
        {
            Connecter();
            FacturesDuJour();
            // On screen: the title, the three lines of the header, the headings, a line per invoice, the totals and the footer.
            Bitmap[] pages = null;
            // The first page of the invoice list is captured from the screen preview.
            var messages = ListeAcomba("qbtnListeFacture_ItemActivated", "radEcran", p => pages = PagesAffichees(p));
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // The expected minimum of 9 lines is 1 title + 3 header + 1 headings + 2 invoices + 1
            // totals + 1 footer.
            Assert.InRange(LignesDeTexte(pages[0]), 9, int.MaxValue);
            // The list is laid out on a landscape page: the preview's page has its width, the taxes and totals at its right.
            Assert.True(pages[0].Width > pages[0].Height, pages[0].Size.ToString());

            // On the PDF printer, in the dialog's format (summary): the invoices up to the day it is printed, today's.
            var imprimes = Imprimes();
            // The invoice list is printed again, this time to the CUPS PDF printer.
            messages = ListeAcomba("qbtnListeFacture_ItemActivated", "radImprimante");
            Assert.True(messages.Count == 0, string.Join(" // ", messages));
            // Only the output that contains the list's title is kept, and Single requires exactly
            // one.
            string texte = imprimes(1).Select(p => TexteDuFichierPdf(p).Replace("|", "")).Single(t => t.Contains("LISTE DES FACTURES"));
            // The summary format and today's date limit are checked as the printout states them.
            Assert.True(texte.Contains("RAPPORT SOMMAIRE") && texte.Contains(DateTime.Today.ToLongDateString().ToUpper() + "ET INFÉRIEUR À CETTE DATE"), texte);
            // Each invoice line holds the id, number, date, client, user and branch, followed by
            // the subtotal, both taxes and the total: 129,90 + 6,50 + 12,96 = 149,36.
            foreach (var id in new[] { "10277", "10279" })
                Assert.True(texte.Contains(id + "F-H27" + DateTime.Today.ToString("yyyy-MM-dd") + "Tapis Laval ImpressionTest TesteurSuccursale principale" +
                    string.Concat(new[] { 129.90m, 6.50m, 12.96m, 149.36m }.Select(m => m.ToString("c2")))), texte);
            // The grand total follows the last "TOTAL:" and must be at least the two invoices' 2 ×
            // 129,90 = 259,80.
            Assert.True(Total(texte, "TOTAL:") >= 259.80m, texte);
        }

        // The filled fields of a PDF form, by their full names.
        static IEnumerable<KeyValuePair<string, string>> Champs(PdfSharp.Pdf.AcroForms.PdfAcroField.PdfAcroFieldCollection champs, string parent) =>
            champs.Names.SelectMany(n => { var c = champs[n]; return c.HasKids ? Champs(c.Fields, parent + n + ".") : new[] { new KeyValuePair<string, string>(parent + n, (c.Value as PdfString)?.Value ?? "") }; });
    }
}
