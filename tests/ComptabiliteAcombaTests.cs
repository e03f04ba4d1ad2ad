/*
 * Tests of the program in its AcombaX bookkeeping mode, where part of the accounting lives in a
 * JSON store file read through Data.acombax. Livres creates that file in a fresh temporary folder,
 * points ACOMBAX_DONNEES at it, switches parametre row 1 to the acomba mode and sets the fr-CA
 * culture; Fermer undoes all of this. A test first seeds local rows with ids from 10450 up
 * (supplier, reception, client, invoice, branch, payment mode), then calls Livres, then writes
 * books records with Nouveau. It then drives a form through Champ and Appeler while Repondeur
 * answers its dialogs, and finally checks the store file through Table and the local rows through
 * Scalaire. The settings that Livres and FournisseurEtReception overwrite are kept in static
 * fields until Fermer and RemettreComptes restore them, so these tests rely on running one at a
 * time.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using RENSATIX;
using WELMEVEX.Acomba.PocoContext;
using WELMEVEX.SDK.API;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, "Comptabilité AcombaX" tab: the company keeps its books in AcombaX (the SDK stand-in's store file);
    // payables, client payments and the month-end updates go there, and balances are read from there.
    public class ComptabiliteAcombaTests
    {
        /// <summary>
        /// The company name is written to parametre.societeacomba and also names the store file,
        /// SocieteTestsH22.json.
        /// </summary>
        const string Societe = "SocieteTestsH22";
        /// <summary>
        /// These are set by Livres and read by Fermer, so Fermer needs a Livres call first; with
        /// dossier still null, Directory.Delete throws.
        /// </summary>
        static string dossier, ancienneSociete;
        static object ancienneGestion;
        static System.Globalization.CultureInfo ancienneCulture;

        // The company in AcombaX mode, with its books.
        internal static string Livres()
        {
            // The Ticks suffix gives each call its own folder, so one run never reads another
            // run's store.
            dossier = Path.Combine(Path.GetTempPath(), "acombax-h22-" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dossier);
            var fichier = Path.Combine(dossier, Societe + ".json");
            // The key, user and password the program logs in with (Data.acombax, as frmAcomba's import).
            File.WriteAllText(fichier, "{\"Usagers\":{\"supervisor\":\"VOTRE-MOT-DE-PASSE\"},\"ClesDev\":[\"VOTRE-CLE-DEVELOPPEUR\"],\"Tables\":{}}");
            // ACOMBAX_DONNEES is set to the new folder here and cleared again by Fermer.
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            // The current settings are read before they are overwritten, so that Fermer can put
            // them back.
            ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            ancienneGestion = Scalaire("select gestion_comptabilite from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s, gestion_comptabilite = @g where numero = 1",
                ("@s", Societe), ("@g", (int)RENSATIX.Entites.Parametre.GestionComptabilite.acomba));
            Connecter();
            // The program's culture: amounts are read back from their "C" text in fr-CA.
            ancienneCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // With this culture, the tests' ToString("C") calls that give no culture produce the
            // same text the forms show.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
            // The session opens as the program opens it, on the company's books, at its first use.
            Data.acombax = null;
            // The store file's path is returned so the test can read what the program saved into
            // it.
            return fichier;
        }

        internal static void Fermer()
        {
            // When no earlier value was read, "" and 0 are written back instead of null. Payment
            // mode 10450 and branch 10450, created by ClientEtFactureLocale, are removed here.
            Sql("update parametre set societeacomba = @s, gestion_comptabilite = @g where numero = 1;" +
                // The payment mode and branch of these tests stay out of the other tests' lists.
                "delete from modepaiement where idmodepaiement = 10450; delete from succursale where numero = 10450;", ("@s", ancienneSociete ?? ""), ("@g", ancienneGestion ?? 0));
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
            System.Threading.Thread.CurrentThread.CurrentCulture = ancienneCulture;
            // The session is reset before the folder is deleted, so the next Livres opens a
            // session on its own store.
            Data.acombax = null;
            Directory.Delete(dossier, true);
            Auth.Usager = null;
        }

        /// <summary>
        /// Each record is created by the books, filled in by the callback and saved. The saved
        /// object is returned so its Id can be used to link later records.
        /// </summary>
        static T Nouveau<T>(Action<T> remplir) where T : class, new()
        {
            var o = Data.acombax.GetNew<T>();
            remplir(o);
            return Data.acombax.Save(o);
        }

        /// <summary>
        /// The amount is written with two decimals and a '.' whatever the current culture, for
        /// example 100 → "100.00" and -241.45 → "-241.45".
        /// </summary>
        static string M(JToken t) => ((decimal)t).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// The whole file is read again on each call, so it shows what the program has saved so
        /// far. A table that was never written comes back as an empty JArray.
        /// </summary>
        static JArray Table(string fichier, string nom) => (JArray)JObject.Parse(File.ReadAllText(fichier))["Tables"][nom] ?? new JArray();

        // Answers every message box "Yes" (else closes it) and closes any other dialog; keeps the texts.
        static Timer Repondeur(System.Collections.Generic.List<string> messages, params Form[] sauf)
        {
            // Dialogs are checked every 100 ms. Unlike Repondre, any visible modal form is taken,
            // not only message boxes.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.Modal && !sauf.Contains(o)).ToList())
                {
                    // The dialog's title and the private field msgbox_text are recorded. A dialog
                    // without that field is recorded as just its title followed by ": ".
                    messages.Add(d.Text + ": " + d.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(d));
                    // The button whose DialogResult is Yes is clicked when the dialog has one;
                    // otherwise the dialog is closed.
                    var oui = d.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui != null) oui.PerformClick(); else d.Close();
                }
            };
            minuterie.Start();
            return minuterie;
        }

        /// <summary>
        /// These are filled by FournisseurEtReception and put back by RemettreComptes.
        /// </summary>
        static string[] anciensComptes, anciensAchatsTaxes;

        // Supplier H22-F10450 (own tax group: TPS 5 % and TVQ 9.975 %, paid to GL 2300 and 2310), its purchase order H22-C10450
        // (line 10450: 4 rugs at 50.00) received as reception 10450, and the accounts the payables post to.
        internal static void FournisseurEtReception()
        {
            Sql("delete from detail_paiement_fournisseurs where idpaiementfournisseur between 10450 and 10499 or idreception_loc = 10450; delete from paiement_fournisseur where no_fournisseur = 'H22-F10450';" +
                "delete from reception_loc where idreception_loc = 10450; delete from reception where idreception = 10450; delete from detail_commande where idlignecommande = 10450;" +
                "delete from commande where id = 10450; delete from stock where id = 10450; delete from produit where id = 10450; delete from fournisseur_s where idfournisseur = 10450;" +
                "delete from taxe_s_groupe_detail where idtaxe_groupe = 10450; delete from taxe_s_groupe where idtaxe_groupe = 10450; delete from taxe_s where idtaxe in (10450, 10451);" +
                "insert into taxe_s (idtaxe, numero, description, abbreviation, taux, idcompte_percue, idcompte_paye, iddevise) values (10450, 'TPS', 'TPS essai', 'TPS', 0.05, 4, 4, 1), (10451, 'TVQ', 'TVQ essai', 'TVQ', 0.09975, 5, 5, 1);" +
                "insert into taxe_s_groupe (idtaxe_groupe, numero, description, abreviation, actif, idpays, idprovince) values (10450, 'H22', 'TPS et TVQ essai', 'H22', 1, 1, 1);" +
                "insert into taxe_s_groupe_detail (idtaxe_groupe, idtaxe, ordre) values (10450, 10450, 1), (10450, 10451, 2);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif, idtaxe_groupe, idpayer_a, iddevise) values (10450, 'H22-F10450', 'Grossiste H22', 1, 10450, null, 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10450, 'H22-TAPIS', 'Tapis H22', 'Rug H22', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, coutachat, datedebut, datereception) values (10450, 10450, 3, 50, now(), now());" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, usager, confirme) values (10450, 1, 'H22-C10450', '2026-11-02', 'H22-F10450', 1, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, datereception, datelivraisonprevue, receptionfinale, est_backorder, sequence_bv) values (10450, 10450, 1, 10450, 10450, 4, 4, 50, '2026-11-10', '2026-11-09', 1, 0, 0);" +
                "insert into reception (idreception, numero, idligne, date, idstock, cout, type) values (10450, 'H22-C10450', 10450, '2026-11-10', 10450, 50, 0);" +
                "insert into reception_loc (idreception_loc, idreception, idlocalisation, quantite, transfere) values (10450, 10450, 0, 4, 0);");
            // The purchase, transport, purchase-discount and installation accounts of the company (system settings), and the
            // purchase tax accounts of its tax groups, as the AcombaX setup holds them.
            anciensComptes = ((string)Scalaire("select concat_ws('|', compte_achat, comptetransport, escompte_achat, depensepose, escomptepose) from parametre where numero = 1")).Split('|');
            // group_concat gives "id=achat|id=achat|…". ifnull turns a null purchase account into
            // an empty text, so every part splits into exactly an id and a value.
            anciensAchatsTaxes = ((string)Scalaire("select group_concat(concat(idgroupetaxes_detail, '=', ifnull(achat, '')) separator '|') from groupetaxes_detail")).Split('|');
            // These are the account numbers that Payables creates in the books. Tax rows numbered
            // 'TVQ' post to 2310 and all other rows to 2300.
            Sql("update parametre set compte_achat = '5000', comptetransport = '5010', escompte_achat = '5020', depensepose = '5100', escomptepose = '5110' where numero = 1;" +
                "update groupetaxes_detail set achat = if(numero = 'TVQ', '2310', '2300');");
        }

        internal static void RemettreComptes()
        {
            // Values are indexed in the order of the concat_ws read in FournisseurEtReception:
            // purchase, transport, purchase discount, installation expense, installation discount.
            Sql("update parametre set compte_achat = @a, comptetransport = @t, escompte_achat = @e, depensepose = @d, escomptepose = @p where numero = 1",
                ("@a", anciensComptes[0]), ("@t", anciensComptes[1]), ("@e", anciensComptes[2]), ("@d", anciensComptes[3]), ("@p", anciensComptes[4]));
            // Each "id=value" part is split on '='. The value, possibly empty, is written back to
            // its row.
            foreach (var achat in anciensAchatsTaxes.Select(a => a.Split('=')))
                Sql("update groupetaxes_detail set achat = @a where idgroupetaxes_detail = @id", ("@a", achat[1]), ("@id", achat[0]));
        }

        // The payables side of the books: the active payables setup with its payable control account 2100, the expense,
        // discount and tax accounts, an activity, the supplier and the entry sequence.
        internal static Supplier Payables()
        {
            // Payables adds its own CAD currency and AP setup number 1. The payable account 2100
            // is tied to that setup through a ControlAccount of type 020_ACCOUNTPAYABLE and an
            // APControlAccount.
            var devise = Nouveau<Currency>(d => { d.Code = "CAD"; d.IsActive = true; });
            var setup = Nouveau<APAccountingSetup>(s => { s.Number = 1; s.IsActive = true; s.CurrencyId = devise.Id; });
            Account Compte(string numero, string description) => Nouveau<Account>(a => { a.Number = numero; a.Description_0 = description; a.IsActive = true; });
            var payable = Compte("2100", "Comptes fournisseurs");
            var controle = Nouveau<ControlAccount>(c => { c.Type = "020_ACCOUNTPAYABLE"; c.AccountId = payable.Id; });
            Nouveau<APControlAccount>(c => { c.APAccountingSetupId = setup.Id; c.ControlAccountId = controle.Id; });
            // These numbers are the ones that FournisseurEtReception writes into parametre and
            // groupetaxes_detail.
            Compte("5000", "Achats"); Compte("5010", "Transport"); Compte("5020", "Escomptes sur achats");
            Compte("5100", "Dépense pose"); Compte("5110", "Escompte pose"); Compte("2300", "TPS à payer"); Compte("2310", "TVQ à payer");
            Nouveau<Activity>(a => { });
            // The AP entry sequence starts at 70.
            Nouveau<CompanySequence>(q => { q.SequenceType = "060_APENTRYSEQUENCEID"; q.Value = 70; });
            var contact = Nouveau<Contact>(c => c.Name = "Grossiste H22");
            // The supplier's Number is the local supplier's numero. The supplier is returned so a
            // test can compare its Id with the entry's SupplierId.
            return Nouveau<Supplier>(f => { f.Number = "H22-F10450"; f.SortKey = "GROSSISTE"; f.IsActive = true; f.ContactId = contact.Id; f.APAccountingSetupId = setup.Id; });
        }

        // A customer of the books with its receivables setup.
        static Customer Client(string numero)
        {
            // Each call adds a new CAD currency and AR setup number 1. The customer's Number is
            // the local client's numero.
            var devise = Nouveau<Currency>(d => { d.Code = "CAD"; d.IsActive = true; });
            var setup = Nouveau<ARAccountingSetup>(s => { s.Number = 1; s.IsActive = true; s.CurrencyId = devise.Id; });
            var contact = Nouveau<Contact>(c => c.Name = "Client " + numero);
            return Nouveau<Customer>(c => { c.Number = numero; c.SortKey = numero; c.IsActive = true; c.ContactId = contact.Id; c.ARAccountingSetupId = setup.Id; });
        }

        // Local client 10450 with sales slip 10450 invoiced as F-10450, which AcombaX knows as invoice A-10450; branch 10450.
        static void ClientEtFactureLocale()
        {
            // The invoice's amounts, 100 + 5 + 9.98 = 114.98, are the amounts the books' entries
            // are given in the tests. The seller is the user found by its courriel.
            Sql("delete from transactions_paiement_detail where idtransaction = 10450; delete from transactions_paiement where idclient = 10450;" +
                "delete from transactions_facture where idtransactions_facture = 10450; delete from transactions where idtransactions = 10450; delete from client_s where idclient = 10450;" +
                "delete from modepaiement where idmodepaiement = 10450;" +
                // Branch 10450, so that the month-end updates (all payments / invoices up to a date) only take this test's.
                "delete from succursale where numero = 10450; insert into succursale (numero, nom, adresse, statut, ville, idpays, idprovince, code_postal) values (10450, 'Succursale H22', '1 rue Test', 1, 'Lévis', 1, 1, 'G6V 1A1');" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (10450, 'H22-10450', 'Tapis Acomba', '1 rue', 'Lévis', 'G6V 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values (10450, 10450, 1, @vendeur, 10450, 1, curdate(), 1);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, numero_acomba, date, sous_total, taxe1, taxe2) values (10450, 10450, 'F-10450', 'A-10450', curdate(), 100, 5, 9.98);" +
                // A payment mode as AcombaX names it (the import copies AcombaX's payment-mode type).
                "insert into modepaiement (idmodepaiement, descriptionfr, descriptionan, type) values (10450, 'Virement H22', 'Transfer H22', 'PaymentModeType.Cash');",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));
        }

        // A client payment entered against the open AcombaX invoice; the balance comes from AcombaX, the payment is
        // recorded locally against the local invoice, to be sent to AcombaX at month end.
        [Fact]
        public void X3_un_encaissement_sur_une_facture_Acomba_est_enregistre_et_le_solde_vient_d_Acomba()
        {
            // The local rows go in before Livres, which then connects with the acomba mode set.
            ClientEtFactureLocale();
            Livres();
            try
            {
                var client = Client("H22-10450");
                // The open invoice in the books carries the local invoice's numero_acomba and
                // numero, 114.98 in total, with nothing paid.
                Nouveau<AREntry>(e => { e.CustomerId = client.Id; e.Number = "A-10450"; e.Reference = "F-10450"; e.Description = "10450"; e.EntryType = "010_INVOICE"; e.Date = DateTime.Today; e.Amount = 114.98m; e.Total = 114.98m; e.PaidAmount = 0; });

                using (var f = new frmEncaissement())
                {
                    f.Show();
                    Champ<TextBox>(f, "txtClient").Text = "H22-10450";
                    Appeler(f, "txtClient_Validating", null, null);
                    // The total balance is read from the books' entry: 114.98.
                    Assert.Equal(114.98m.ToString("C"), Champ<Label>(f, "lblSoldeTotal").Text);
                    var grille = Champ<DataGridView>(f, "dgvFactures");
                    Assert.Equal("A-10450", grille.Rows[0].Cells[2].Value);

                    // Payment mode 10450 is chosen through SelectedValue.
                    Champ<ComboBox>(f, "cboEncaissementModePaiement").SelectedValue = 10450;
                    var montant = Champ<TextBox>(f, "txtEncaissementMontant");
                    montant.Text = "100";
                    Appeler(f, "txtEncaissementMontant_Validating", null, null);
                    // The tick in column 11 is only applied once CellContentClick is called for
                    // that cell.
                    grille.Rows[0].Cells[11].Value = true;
                    Appeler(f, "dgvFactures_CellContentClick", grille, new DataGridViewCellEventArgs(11, 0));
                    Champ<Button>(f, "btnEncaisser").PerformClick();

                    // Reloaded: the payment in progress shows against the invoice.
                    Assert.Equal(100m.ToString("C"), grille.Rows[0].Cells[6].Value);
                    Assert.Equal(14.98m.ToString("C"), grille.Rows[0].Cells[7].Value);
                }
                // The saved payment is: client 10450, branch 1, 100 (read back with four
                // decimals), mode 10450, and the paiement type.
                Assert.Equal("10450|1|100.0000|10450|" + (int)RENSATIX.Entites.Transaction.Paiement.Type.paiement,
                    Scalaire("select concat_ws('|', p.idclient, p.idsuccursale, p.montant, p.idmode_paiement, p.type) from transactions_paiement p where p.idclient = 10450"));
                // A single detail row links transaction 10450 and invoice 10450 to the 100 paid.
                Assert.Equal("10450|10450|100.0000", Scalaire("select concat_ws('|', d.idtransaction, d.idfacture, d.montant) from transactions_paiement_detail d join transactions_paiement p on p.idpaiement = d.idpaiement where p.idclient = 10450"));
            }
            finally { Fermer(); }
        }
        // A payment still in progress (not yet sent to AcombaX) is taken off the total balance, and clearing the
        // amounts leaves its row with no balance to receive a share of a new payment.
        [Fact]
        public void X3_un_paiement_en_cours_est_deduit_du_solde_et_ne_recoit_rien_a_repartir()
        {
            ClientEtFactureLocale();
            // Payment 10450 of 100, in branch 10450, with a null numero_acomba on its detail,
            // stands for a payment not yet sent.
            Sql("insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, idmode_paiement, idsuccursale, annule, date, montant, idusager, type) " +
                "values (10450, 10450, 10450, 1, 10450, 10450, null, curdate(), 100, 1, @type);" +
                "insert into transactions_paiement_detail (idpaiement, idtransaction, idfacture, montant, numero_acomba) values (10450, 10450, 10450, 100, null);",
                ("@type", (int)RENSATIX.Entites.Transaction.Paiement.Type.paiement));
            Livres();
            try
            {
                var client = Client("H22-10450");
                Nouveau<AREntry>(e => { e.CustomerId = client.Id; e.Number = "A-10450"; e.Reference = "F-10450"; e.Description = "10450"; e.EntryType = "010_INVOICE"; e.Date = DateTime.Today; e.Amount = 114.98m; e.Total = 114.98m; e.PaidAmount = 0; });

                using (var f = new frmEncaissement())
                {
                    f.Show();
                    Champ<TextBox>(f, "txtClient").Text = "H22-10450";
                    Appeler(f, "txtClient_Validating", null, null);
                    // The balance is 114.98 in the books less the 100 still in progress, which
                    // gives 14.98.
                    Assert.Equal(14.98m.ToString("C"), Champ<Label>(f, "lblSoldeTotal").Text);
                    var grille = Champ<DataGridView>(f, "dgvFactures");
                    Assert.Equal(3, grille.Rows[1].Cells[12].Value);
                    // Once btnSupprimer clears the amounts, the in-progress payment's row (row 1)
                    // shows 0 in column 7, so no new payment is shared onto it.
                    Appeler(f, "btnSupprimer_Click", null, null);
                    Assert.Equal(0m, Methodes.champDecimal(grille.Rows[1].Cells[7].Value));
                }
            }
            finally { Fermer(); }
        }
        // The month-end payment update sends the month's client payments to AcombaX: a receipt numbered from the
        // company's receipt sequence, settled against the AcombaX invoice; the local payment keeps the receipt number.
        [Fact]
        public void X4_la_mise_a_jour_des_paiements_cree_l_encaissement_Acomba_regle_sur_la_facture()
        {
            ClientEtFactureLocale();
            // This is the same local payment as in the previous test, unsent, in branch 10450, so
            // that the branch's payment update picks it up.
            Sql("insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, idmode_paiement, idsuccursale, annule, date, montant, idusager, type) " +
                "values (10450, 10450, 10450, 1, 10450, 10450, null, curdate(), 100, 1, @type);" +
                "insert into transactions_paiement_detail (idpaiement, idtransaction, idfacture, montant, numero_acomba) values (10450, 10450, 10450, 100, null);",
                ("@type", (int)RENSATIX.Entites.Transaction.Paiement.Type.paiement));
            var fichier = Livres();
            try
            {
                var client = Client("H22-10450");
                // The books' invoice is dated yesterday and linked to the customer and its AR
                // setup.
                Nouveau<AREntry>(e => { e.CustomerId = e.BillToCustomerId = client.Id; e.ARAccountingSetupId = client.ARAccountingSetupId; e.Number = "A-10450"; e.Reference = "F-10450"; e.EntryType = "010_INVOICE"; e.Date = DateTime.Today.AddDays(-1); e.Amount = e.Total = 114.98m; });
                Nouveau<Sale>(v => { v.Number = "A-10450"; v.Reference = "F-10450"; v.Date = DateTime.Today.AddDays(-1); v.SubTotal = 100; v.Total = 114.98m; v.SoldToCustomerId = client.Id; });
                // The books' payment mode is given the same type and names as local mode 10450.
                Nouveau<PaymentMode>(m => { m.TypeId = "PaymentModeType.Cash"; m.Name_0 = "Virement H22"; m.Name_1 = "Transfer H22"; });
                // Receipts are numbered from 500. The assertions below expect receipt 500 and then
                // 501 stored as the next value.
                Nouveau<CompanySequence>(q => { q.SequenceType = "020_ARRECEIPTSEQUENCEID"; q.Value = 500; });
                var activite = Nouveau<Activity>(a => { });
                Nouveau<ActivitySetup>(a => a.DefaultActivityId = activite.Id);
                Nouveau<InventorySetup>(i => { });

                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmFinDeMois())
                {
                    f.Show();
                    // The timer starts once the form is shown, and the form itself is excluded.
                    // Its finally block disposes the timer even if the click throws.
                    var minuterie = Repondeur(messages, f);
                    // The branch is chosen by its displayed name.
                    Champ<ComboBox>(f, "cmbSuccursale").SelectedItem = "Succursale H22";
                    try { Champ<Button>(f, "btnMAJPaiements").PerformClick(); }
                    finally { minuterie.Dispose(); }
                    Assert.True(Champ<CheckBox>(f, "chkMAJPaiement").Checked);
                }
                // Exactly two dialogs are expected; any extra warning or error makes the count
                // wrong.
                Assert.Equal(2, messages.Count); // the confirmation, then "update done" with no error

                var recu = (JObject)Table(fichier, "ARReceipt").Single();
                // The receipt is a receivable of 100.00, with its Total recorded as −100.00,
                // against the local invoice's numero and the books' customer.
                Assert.Equal("500|010_RECEIVABLE|100.00|-100.00|F-10450|Ref.: 10450|" + client.Id,
                    string.Join("|", recu["Number"], recu["ReceiptType"], M(recu["Amount"]), M(recu["Total"]), recu["Reference"], recu["Description"], recu["CustomerId"]));
                // The sequence value used was 500, so 501 is now stored.
                Assert.Equal(501, (int)Table(fichier, "CompanySequence").Single()["Value"]);
                // Settled: one line against the invoice's entry, one against the receipt, 100.00 each.
                var lignes = Table(fichier, "ARSettlementLine");
                // Both settlement lines are 100.00, in the order they were saved.
                Assert.Equal(new[] { "100.00", "100.00" }, lignes.Select(l => M(l["Amount"])).ToArray());
                Assert.Equal((string)recu["Id"], (string)lignes.Single(l => l["ARReceiptId"].Type != JTokenType.Null)["ARReceiptId"]);
                // Numbering runs both ways: the local payment detail now holds the receipt's
                // number.
                Assert.Equal("500", Scalaire("select numero_acomba from transactions_paiement_detail where idpaiement = 10450"));
            }
            finally { Fermer(); }
        }
        // A refund sent at month end looks up the local payment of each unused AcombaX receipt of the client
        // (MisesAJour.Remboursement); a receipt entered in AcombaX alone has none, and is skipped.
        [Fact]
        public void X4_un_encaissement_Acomba_sans_paiement_local_ne_trouve_aucun_paiement()
        {
            Connecter();
            // No local payment has this numero_acomba, so the lookup returns null. The finally
            // block logs out even if the assertion fails.
            try { Assert.Null(new RENSATIX.Entites.GetDatabase().GetPaiementClient.GetPaiementParNumeroAcomba("H22-SANS-PAIEMENT")); }
            finally { Auth.Usager = null; }
        }

        // The supplier payables not yet transferred are listed; ticked and transferred, each becomes a balanced AP entry
        // in AcombaX (payable, purchase, transport, discount, taxes) and is marked transferred locally.
        [Fact]
        public void X2_le_transfert_des_payables_cree_l_ecriture_fournisseur_Acomba()
        {
            // A supplier invoice saved for the reception, with transfere 0 and a detail line with
            // transfertacomba 0, is what makes it listed as a payable to transfer.
            FournisseurEtReception();
            // The supplier invoice FF-10450 entered for the reception: 200.00, transport 15.00, discount 5.00, taxes 10.50 and 20.95.
            Sql("insert into paiement_fournisseur (id, no_facture, no_fournisseur, date_facture, tps, tvp, tps_mod, tvp_mod, montant, transport, escompte, transfere, paye_selon) " +
                "values (10450, 'FF-10450', 'H22-F10450', '2026-11-20', 10.50, 20.95, 10.50, 20.95, 200, 15, 5, 0, 0);" +
                "insert into detail_paiement_fournisseurs (idpaiementfournisseur, qterecue, coutunit, coutunitmod, idcommande, idlignecommande, transfertacomba, confirme, idreception_loc) " +
                "values (10450, 4, 50, 0, 10450, 10450, 0, 1, 10450);");
            var fichier = Livres();
            try
            {
                // Payables must run after Livres, because it writes into the session that Livres
                // opened.
                var fournisseur = Payables();
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmAcombaTransfert())
                {
                    // The timer is started before Show, so any dialog that Show raises is also
                    // answered.
                    var minuterie = Repondeur(messages, f);
                    try
                    {
                        f.Show();
                        Application.DoEvents();
                        var grille = Champ<DataGridView>(f, "dgvPaiementF");
                        // The invoice's header row (total with taxes, transport less discount), then its reception line.
                        var entete = grille.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[9].Value, 10450));
                        var detail = grille.Rows[entete.Index + 1];
                        // The header's total is 200 + 15 − 5 + 10.50 + 20.95 = 241.45. The line is
                        // 4 × 50 = 200.
                        Assert.Equal("H22-F10450|FF-10450|" + 241.45m.ToString("C") + "|H22-TAPIS ( 3 ) |" + 200m.ToString("C"),
                            string.Join("|", entete.Cells[0].Value, entete.Cells[1].Value, entete.Cells[6].Value, detail.Cells[4].Value, detail.Cells[6].Value));
                        // Column 10 is the transfer tick, and only ticked payables are sent.
                        entete.Cells[10].Value = true;
                        Champ<Button>(f, "btnTransfererAcomba").PerformClick();
                        // Once transferred, the payable's rows are no longer listed.
                        Assert.DoesNotContain(grille.Rows.Cast<DataGridViewRow>(), r => Equals(r.Cells[9].Value, 10450));
                    }
                    finally { minuterie.Dispose(); }
                }
                Assert.Empty(messages);

                var ecriture = (JObject)Table(fichier, "APEntry").Single();
                // SubTotal is −(200 + 15 − 5) = −210.00, and Total is −(210 + 10.50 + 20.95) =
                // −241.45. Both the supplier and the paid-to supplier are the books' supplier.
                Assert.Equal("FF-10450|H22-C10450|010_APINVOICE|-210.00|-241.45|" + fournisseur.Id + "|" + fournisseur.Id,
                    string.Join("|", ecriture["Number"], ecriture["Description"], ecriture["EntryType"], M(ecriture["SubTotal"]), M(ecriture["Total"]), ecriture["SupplierId"], ecriture["PaidToSupplierId"]));
                // Lines hold account ids, so a lookup from id to number is built to compare by
                // account number.
                var comptes = Table(fichier, "Account").ToDictionary(a => (string)a["Id"], a => (string)a["Number"]);
                // In Sequence order, the payable is credited −241.45, against 200 + 15 − 5 + 10.50
                // + 20.95 = 241.45 of debits. The lines sum to zero.
                Assert.Equal(new[] { "2100:-241.45", "5000:200.00", "5010:15.00", "5020:-5.00", "2300:10.50", "2310:20.95" },
                    Table(fichier, "TransactionLine").Where(l => (string)l["APEntryId"] == (string)ecriture["Id"]).OrderBy(l => (int)l["Sequence"])
                        .Select(l => comptes[(string)l["AccountId"]] + ":" + M(l["Amount"])).ToArray());
                // Both the payable header and its detail are now marked 1.
                Assert.Equal("1|1", Scalaire("select concat_ws('|', p.transfere, d.transfertacomba) from paiement_fournisseur p join detail_paiement_fournisseurs d on d.idpaiementfournisseur = p.id where p.id = 10450"));
            }
            finally { Fermer(); RemettreComptes(); }
        }
        // Two ticked payables of suppliers whose AcombaX payables setups use different currencies, in one transfer:
        // each AP entry takes its own supplier's currency.
        [Fact]
        public void X2_deux_payables_de_fournisseurs_en_devises_differentes_se_transferent_ensemble()
        {
            FournisseurEtReception();
            // Supplier H22-F10451 (same tax group) and its invoice FF-10451, beside FF-10450 of H22-F10450.
            Sql("delete from detail_paiement_fournisseurs where idpaiementfournisseur = 10451; delete from paiement_fournisseur where no_fournisseur = 'H22-F10451'; delete from fournisseur_s where idfournisseur = 10451;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif, idtaxe_groupe, idpayer_a, iddevise) values (10451, 'H22-F10451', 'Grossiste US H22', 1, 10450, null, 1);" +
                "insert into paiement_fournisseur (id, no_facture, no_fournisseur, date_facture, tps, tvp, tps_mod, tvp_mod, montant, transport, escompte, transfere, paye_selon) " +
                "values (10450, 'FF-10450', 'H22-F10450', '2026-11-20', 10.50, 20.95, 10.50, 20.95, 200, 15, 5, 0, 0), (10451, 'FF-10451', 'H22-F10451', '2026-11-21', 5, 10, 5, 10, 100, 0, 0, 0, 0);" +
                "insert into detail_paiement_fournisseurs (idpaiementfournisseur, qterecue, coutunit, coutunitmod, idcommande, idlignecommande, transfertacomba, confirme, idreception_loc) " +
                "values (10450, 4, 50, 0, 10450, 10450, 0, 1, 10450), (10451, 2, 50, 0, 10450, 10450, 0, 1, 10450);");
            var fichier = Livres();
            try
            {
                // Payables gives H22-F10450 the CAD setup number 1.
                Payables();
                var dollarUS = Nouveau<Currency>(d => { d.Code = "USD"; d.IsActive = true; });
                // H22-F10451 gets its own setup number 2, in USD.
                var setupUS = Nouveau<APAccountingSetup>(s => { s.Number = 2; s.IsActive = true; s.CurrencyId = dollarUS.Id; });
                var contactUS = Nouveau<Contact>(c => c.Name = "Grossiste US H22");
                Nouveau<Supplier>(f => { f.Number = "H22-F10451"; f.SortKey = "GROSSISTEUS"; f.IsActive = true; f.ContactId = contactUS.Id; f.APAccountingSetupId = setupUS.Id; });
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmAcombaTransfert())
                {
                    var minuterie = Repondeur(messages, f);
                    try
                    {
                        f.Show();
                        Application.DoEvents();
                        var grille = Champ<DataGridView>(f, "dgvPaiementF");
                        // Both payables are ticked by their id in column 9 before a single
                        // transfer.
                        foreach (var id in new[] { 10450, 10451 })
                            grille.Rows.Cast<DataGridViewRow>().Single(r => Equals(r.Cells[9].Value, id)).Cells[10].Value = true;
                        Champ<Button>(f, "btnTransfererAcomba").PerformClick();
                    }
                    finally { minuterie.Dispose(); }
                }
                Assert.Empty(messages);

                var devises = Table(fichier, "Currency").ToDictionary(d => (string)d["Id"], d => (string)d["Code"]);
                // Sorting makes the check independent of the order the entries were written in:
                // FF-10450 must be in CAD and FF-10451 in USD.
                Assert.Equal(new[] { "FF-10450:CAD", "FF-10451:USD" },
                    Table(fichier, "APEntry").Select(e => e["Number"] + ":" + devises[(string)e["CurrencyId"]]).OrderBy(x => x).ToArray());
            }
            finally
            {
                Fermer(); RemettreComptes();
                // FournisseurEtReception only deletes supplier 10450's rows, so the second
                // supplier and its payable are removed here.
                Sql("delete from detail_paiement_fournisseurs where idpaiementfournisseur = 10451; delete from paiement_fournisseur where no_fournisseur = 'H22-F10451'; delete from fournisseur_s where idfournisseur = 10451;");
            }
        }
        // A supplier's received purchase-order lines are entered against its invoice and saved as a payable
        // (header with the taxes of the supplier's group, one detail per reception), the reception leaving the list to invoice.
        [Fact]
        public void X1_le_payable_fournisseur_enregistre_la_facture_selon_le_bon_de_commande()
        {
            FournisseurEtReception();
            Livres();
            try
            {
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmPayableFourn())
                using (Repondeur(messages, f))
                {
                    f.Show();
                    Champ<TextBox>(f, "txtNoFourni").Text = "H22-F10450";
                    Appeler(f, "txtNoFourni_Validating", null, null);
                    var receptions = Champ<DataGridView>(f, "dgvCommandes");
                    // The single reception row shows the order number, the product with its stock
                    // numero, 4 received, and 4 × 50 = 200.
                    Assert.Equal("H22-C10450|H22-TAPIS ( 3 )|" + 4.ToString("N2") + "|" + 200m.ToString("C2"),
                        string.Join("|", new[] { 1, 2, 4, 7 }.Select(i => receptions.Rows.Cast<DataGridViewRow>().Single().Cells[i].Value)));

                    Champ<TextBox>(f, "txtFacture").Text = "FF-10451";
                    Appeler(f, "txtFacture_Validating", null, null);
                    Champ<ControlesRensatix.ChoixDate>(f, "dateFacture").Date = new DateTime(2026, 11, 21);
                    // Clicking column 8 of the reception moves it onto the invoice being entered.
                    Appeler(f, "dgvCommandes_CellClick", receptions, new DataGridViewCellEventArgs(8, 0));
                    // On 200: TPS 5 % = 10.00, TVQ 9.975 % = 19.95, and the total is 229.95.
                    Assert.Equal(new[] { 10m, 19.95m, 229.95m }.Select(m => m.ToString("C2")), new[] { "txtTPS", "txtTVQ", "txtTotal" }.Select(n => Champ<TextBox>(f, n).Text));

                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                    // An empty invoice number after saving shows the form has been cleared for the
                    // next invoice.
                    Assert.Equal("", Champ<TextBox>(f, "txtFacture").Text);
                }
                Assert.Empty(messages);
                // Not transferred yet (0), paid according to the purchase order (PayeSelon.bonDeCommande = 0).
                Assert.Equal("H22-F10450|2026-11-21|200|10|19.95|0|0",
                    Scalaire("select concat_ws('|', no_fournisseur, date(date_facture), montant, tps_mod, tvp_mod, transfere, paye_selon) from paiement_fournisseur where no_facture = 'FF-10451'"));
                Assert.Equal("4|50|10450|10450|1|0", Scalaire("select concat_ws('|', d.qterecue, d.coutunit, d.idcommande, d.idlignecommande, d.confirme, d.transfertacomba) from detail_paiement_fournisseurs d " +
                    "join paiement_fournisseur p on p.id = d.idpaiementfournisseur where p.no_facture = 'FF-10451' and d.idreception_loc = 10450"));
                // The reception is now marked transfere 1, which takes it off the list to invoice.
                Assert.Equal(1, Convert.ToInt32(Scalaire("select transfere from reception_loc where idreception_loc = 10450")));
            }
            finally { Fermer(); RemettreComptes(); }
        }
        // Leaving the corrected unit cost of a line at 0 when it has no correction keeps the subtotal at the line's cost.
        [Fact]
        public void X1_un_cout_corrige_laisse_a_zero_ne_double_pas_le_sous_total()
        {
            FournisseurEtReception();
            Livres();
            try
            {
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmPayableFourn())
                using (Repondeur(messages, f))
                {
                    f.Show();
                    Champ<TextBox>(f, "txtNoFourni").Text = "H22-F10450";
                    Appeler(f, "txtNoFourni_Validating", null, null);
                    Champ<TextBox>(f, "txtFacture").Text = "FF-10452";
                    Appeler(f, "txtFacture_Validating", null, null);
                    Appeler(f, "dgvCommandes_CellClick", Champ<DataGridView>(f, "dgvCommandes"), new DataGridViewCellEventArgs(8, 0));
                    var paiement = Champ<DataGridView>(f, "dgvPaiement");
                    // A corrected unit cost of "0" in column 6 means "no correction". CellEndEdit
                    // then recomputes the amounts.
                    paiement.Rows[0].Cells[6].Value = "0";
                    Appeler(f, "dgvPaiement_CellEndEdit", paiement, new DataGridViewCellEventArgs(6, 0));
                    // The subtotal stays at the line's cost of 4 × 50 = 200 rather than adding the
                    // corrected cost to it. The total is 200 + 10 + 19.95 = 229.95.
                    Assert.Equal(new[] { 200m, 229.95m }.Select(m => m.ToString("C2")), new[] { "txtMontant", "txtTotal" }.Select(n => Champ<TextBox>(f, n).Text));
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                }
                Assert.Empty(messages);
            }
            finally { Fermer(); RemettreComptes(); }
        }
        // An excluded invoice loaded, then another saved invoice of the supplier: saving the second keeps it in the transfer.
        [Fact]
        public void X1_la_facture_chargee_apres_une_facture_exclue_reste_a_transferer()
        {
            FournisseurEtReception();
            // The reception is already transferred. FF-10452 has transfere 2 (excluded) and no
            // detail. FF-10453 has transfere 0 and a detail on the reception.
            Sql("update reception_loc set transfere = 1 where idreception_loc = 10450;" +
                "insert into paiement_fournisseur (id, no_facture, no_fournisseur, date_facture, tps, tvp, tps_mod, tvp_mod, montant, transport, escompte, transfere, paye_selon) " +
                "values (10452, 'FF-10452', 'H22-F10450', '2026-11-20', 0, 0, 0, 0, 0, 0, 0, 2, 0), (10453, 'FF-10453', 'H22-F10450', '2026-11-21', 10, 19.95, 10, 19.95, 200, 0, 0, 0, 0);" +
                "insert into detail_paiement_fournisseurs (idpaiementfournisseur, qterecue, coutunit, coutunitmod, idcommande, idlignecommande, transfertacomba, confirme, idreception_loc) " +
                "values (10453, 4, 50, 0, 10450, 10450, 0, 1, 10450);");
            Livres();
            try
            {
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmPayableFourn())
                using (Repondeur(messages, f))
                {
                    f.Show();
                    Champ<TextBox>(f, "txtNoFourni").Text = "H22-F10450";
                    Appeler(f, "txtNoFourni_Validating", null, null);
                    // The excluded invoice is loaded first, then FF-10453, so that the save
                    // applies to FF-10453.
                    foreach (var facture in new[] { "FF-10452", "FF-10453" })
                    {
                        Champ<TextBox>(f, "txtFacture").Text = facture;
                        Appeler(f, "txtFacture_Validating", null, null);
                    }
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                    Assert.Equal("", Champ<TextBox>(f, "txtFacture").Text);
                }
                Assert.Empty(messages);
                // After the save, FF-10453 and its detail are still marked 0, which keeps them in
                // the transfer list.
                Assert.Equal("0|0", Scalaire("select concat_ws('|', p.transfere, d.transfertacomba) from paiement_fournisseur p join detail_paiement_fournisseurs d on d.idpaiementfournisseur = p.id where p.id = 10453"));
            }
            finally { Fermer(); RemettreComptes(); }
        }
        // In AcombaX mode: the client balance window lists the client's open AcombaX invoices and unapplied receipts
        // and totals them, beside the local transactions not yet sent.
        [Fact]
        public void C2_le_solde_du_client_en_mode_Acomba_totalise_factures_ouvertes_et_paiements_flottants()
        {
            ClientEtFactureLocale();
            Livres();
            try
            {
                var client = Client("H22-10450");
                // The invoice is 114.98 with 10 already paid, so 104.98 is open.
                Nouveau<AREntry>(e => { e.CustomerId = e.BillToCustomerId = client.Id; e.Number = "A-10450"; e.Reference = "F-10450"; e.Description = "10450"; e.EntryType = "010_INVOICE"; e.Date = DateTime.Today; e.Amount = e.Total = 114.98m; e.PaidAmount = 10; });
                // An unused receipt of 30 stands as a floating payment.
                Nouveau<ARReceipt>(r => { r.CustomerId = client.Id; r.Number = "R-10450"; r.ReceiptType = "010_RECEIVABLE"; r.Date = DateTime.Today; r.Amount = 30; r.UsedAmount = 0; });
                using (var f = new frmSoldeClient())
                {
                    f.Show();
                    Champ<TextBox>(f, "txtNumeroClient").Text = "H22-10450";
                    // Pressing Return in the client number field is what loads the client.
                    Appeler(f, "txtNumeroClient_KeyDown", null, new KeyEventArgs(Keys.Return));
                    Assert.Equal("Tapis Acomba", Champ<Label>(f, "lblNomClient").Text);
                    var acomba = Champ<ListView>(f, "lstViewAcomba");
                    // Each row shows its type, number and reference, then its amount from column
                    // 6, or from column 5 when column 6 is empty: 104.98 open on the invoice, 30
                    // on the receipt.
                    Assert.Equal(new[] { "FACTURE|A-10450|F-10450 Ref 10450|" + 104.98m.ToString("C"), "PAIEMENT|R-10450||" + 30m.ToString("C") },
                        acomba.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems[1].Text, i.SubItems[2].Text, i.SubItems[3].Text, i.SubItems[6].Text != "" ? i.SubItems[6].Text : i.SubItems[5].Text)).ToArray());
                    // The books' balance is 104.98 − 30 = 74.98. No local transaction is unsent,
                    // so the real balance is 74.98 + 0.
                    Assert.Equal(new[] { "Solde : " + 74.98m.ToString("C"), "Solde : " + 0m.ToString("C"), "Solde réel : " + 74.98m.ToString("C") },
                        new[] { "lblSoldeAcomba", "lblSoldeSurf", "lblSoldeReel" }.Select(n => Champ<Label>(f, n).Text));
                }
            }
            finally { Fermer(); }
        }
        // The month-end invoice update sends the branch's invoices up to the date to AcombaX as sales numbered from the
        // company's sales sequence (lines at their discounted price, the invoice's taxes); the local invoice keeps the number.
        [Fact]
        public void X4_la_mise_a_jour_des_factures_cree_la_vente_Acomba_et_numerote_la_facture()
        {
            ClientEtFactureLocale();
            // Branch 10450's invoice F-10451 of January 2020: 2 rugs at 60.00 less 10 %, 1 installation at 12.00; taxes 6.00 and 11.97.
            Sql("delete from transactions_detail where idtransaction = 10451; delete from transactions_facture where idtransactions_facture = 10451; delete from transactions where idtransactions = 10451;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values (10451, 10451, 10450, 1, 10450, 1, '2020-01-10', 1);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, numero_acomba, date, sous_total, taxe1, taxe2, type) values (10451, 10451, 'F-10451', null, '2020-01-15', 120, 6, 11.97, 0);" +
                "insert into transactions_detail (idtransaction, idfacture, qte_vendue, prix, escompte, cout, provision_transport) values (10451, 10451, 2, 60, 0.10, 30, 0), (10451, 10451, 1, 12, 0, 5, 0);");
            // The AcombaX product categories of the invoice settings.
            var anciennesCategories = (string)Scalaire("select concat_ws('|', cat_produit_acomba_default, mat_forfaitaire_compte, ins_forfaitaire_compte) from parametre where numero = 1");
            Sql("update parametre set cat_produit_acomba_default = 'DESC', mat_forfaitaire_compte = 'MAT', ins_forfaitaire_compte = 'INS' where numero = 1");
            var fichier = Livres();
            try
            {
                var client = Client("H22-10450");
                // Sales are numbered from 900.
                Nouveau<CompanySequence>(q => { q.SequenceType = "010_SALESEQUENCEID"; q.Value = 900; });
                var activite = Nouveau<Activity>(a => { });
                Nouveau<ActivitySetup>(a => a.DefaultActivityId = activite.Id);
                Nouveau<InventorySetup>(i => { });

                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmFinDeMois())
                {
                    f.Show();
                    var minuterie = Repondeur(messages, f);
                    try
                    {
                        Champ<ComboBox>(f, "cmbSuccursale").SelectedItem = "Succursale H22";
                        // The update takes the branch's invoices up to this date, which falls
                        // after the invoice's date.
                        Champ<ControlesRensatix.ChoixDate>(f, "dtpFacture").Date = new DateTime(2020, 1, 31);
                        Champ<Button>(f, "btnMAJFactures").PerformClick();
                    }
                    finally { minuterie.Dispose(); }
                    Assert.True(Champ<CheckBox>(f, "chkMAJFactures").Checked);
                }
                // The confirmation question must have been shown and answered Yes.
                Assert.Contains(messages, m => m.Contains("Désirez-vous faire la mise à jour des factures?"));

                var vente = (JObject)Table(fichier, "Sale").Single();
                // The sale keeps the invoice's numero as its reference and the invoice's date. Its
                // subtotal is 120.00 and its total 137.97.
                Assert.Equal("900|F-10451|2020-01-15|" + client.Id + "|120.00|137.97",
                    string.Join("|", vente["Number"], vente["Reference"], ((DateTime)vente["Date"]).ToString("yyyy-MM-dd"), vente["SoldToCustomerId"], M(vente["SubTotal"]), M(vente["Total"])));
                // The first line is priced net of its 10 % discount: 60 × 0.90 = 54.00. The
                // installation line stays at 12.00.
                Assert.Equal(new[] { "2|54.00", "1|12.00" }, Table(fichier, "SaleLine").Select(l => (int)(decimal)l["QuantityCharged"] + "|" + M(l["Price"])).ToArray());
                Assert.Equal(new[] { "6.00", "11.97" }, Table(fichier, "SaleTaxLine").Select(l => M(l["Amount"])).ToArray());
                // Number 900 was used, so 901 is now stored.
                Assert.Equal(901, (int)Table(fichier, "CompanySequence").Single()["Value"]);
                // The local invoice now holds the sale's number.
                Assert.Equal("900", Scalaire("select numero_acomba from transactions_facture where idtransactions_facture = 10451"));
            }
            finally
            {
                Fermer();
                // The three saved values are split in the order of their concat_ws read.
                var c = anciennesCategories.Split('|');
                Sql("update parametre set cat_produit_acomba_default = @a, mat_forfaitaire_compte = @m, ins_forfaitaire_compte = @i where numero = 1", ("@a", c[0]), ("@m", c[1]), ("@i", c[2]));
            }
        }
        // Service suppliers: the installation lines of a sales order are paid on the installer's invoice; saved as an
        // installer payable (subtotal, the supplier's discount and its group's taxes) with one detail per line, not transferred.
        [Fact]
        public void X1_le_payable_fournisseur_de_service_enregistre_la_facture_du_poseur()
        {
            FournisseurEtReception();
            ClientEtFactureLocale();
            // Sales order 10452 of client 10450: 2 installations H22-POSE (cost 40.00, sold 75.00). Installer H22-P10451, 2 % discount, TPS/TVQ group.
            Sql("delete from detail_paiement_poseur where idtransaction = 10452; delete from paiement_poseur where idposeur = 10451; delete from transactions_detail where idtransaction = 10452;" +
                "delete from transactions where idtransactions = 10452; delete from produit where id = 10451; delete from categories where idcategories = 10450; delete from fournisseur_s where idfournisseur = 10451;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation, aucune_incidence) values (10450, 'H22POSE', 'Pose H22', 'Installation H22', 0, 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) values (10451, 'H22-POSE', 'Pose tapis', 'Rug installation', 1, 10450, 1, '0001-01-01', '0001-01-01');" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idrecevable) values (10452, 10452, 1, 1, 10450, 2, curdate(), 1);" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, idproduit, qte_vendue, cout, prix, escompte, provision_transport) values (10452, 10452, 1, 10451, 2, 40, 75, 0, 0);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif, idtaxe_groupe, type_fournisseur, escompte, iddevise) values (10451, 'H22-P10451', 'Poseur H22', 1, 10450, 1, 0.02, 1);");
            Livres();
            try
            {
                var messages = new System.Collections.Generic.List<string>();
                using (var f = new frmPayableFournService2())
                using (Repondeur(messages, f))
                {
                    f.Show();
                    Champ<TextBox>(f, "txtRef").Text = "10452";
                    Appeler(f, "txtRef_Validating", null, null);
                    var lignes = Champ<DataGridView>(f, "dgvReference");
                    // The order is expected to show a single installation line.
                    Assert.Equal(1, lignes.RowCount);
                    Champ<TextBox>(f, "txtNoPoseur").Text = "H22-P10451";
                    Appeler(f, "txtNoPoseur_Validating", null, null);
                    Champ<TextBox>(f, "txtFacturePoseur").Text = "FP-10451";
                    Appeler(f, "txtFacturePoseur_Validating", null, null);
                    Champ<ControlesRensatix.ChoixDate>(f, "dateFacture").Date = new DateTime(2026, 11, 25);
                    // The current cell is set on the line before clicking column 14, which moves
                    // that line into the payment grid.
                    lignes.CurrentCell = lignes.Rows[0].Cells[3];
                    Appeler(f, "dgvReference_CellClick", lignes, new DataGridViewCellEventArgs(14, 0));
                    // The amount paid on the line, typed in the payment grid.
                    var paiement = Champ<DataGridView>(f, "dgvPaiement");
                    // The paid amount is typed into column 11 of the payment row, and CellEndEdit
                    // recomputes the totals.
                    paiement.CurrentCell = paiement.Rows[0].Cells[11];
                    paiement.CurrentCell.Value = "70";
                    Appeler(f, "dgvPaiement_CellEndEdit", null, new DataGridViewCellEventArgs(11, 0));
                    // On 70: TPS 5 % = 3.50, TVQ 9.975 % = 6.9825, rounded to 6.98. The total is
                    // 70 + 3.50 + 6.98 − 1.40 (the 2 % discount) = 79.08.
                    Assert.Equal(new[] { 70m, 3.50m, 6.98m, 79.08m }.Select(m => m.ToString("C")), new[] { "txtMontant", "txtTaxe1", "txtTaxe2", "txtTotal" }.Select(n => Champ<TextBox>(f, n).Text));
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                }
                Assert.Empty(messages);
                // The saved header has the invoice date, subtotal 70, discount 0.02, taxes 3.5 and
                // 6.98, not transferred (0), and the group's tax abbreviations.
                Assert.Equal("2026-11-25|70|0.02|3.5|6.98|0|TPS|TVQ", Scalaire("select concat_ws('|', date(date_facture), sous_total, escompte, taxe1, taxe2, transfere_acomba, taxe1abr, taxe2abr) from paiement_poseur where idposeur = 10451 and facture_poseur = 'FP-10451'"));
                Assert.Equal("10452|10452|10451|70", Scalaire("select concat_ws('|', d.idtransaction, d.idlignetransaction, d.idproduit, d.montant_paye) from detail_paiement_poseur d join paiement_poseur p on p.idpaiement_poseur = d.idpaiement_poseur where p.idposeur = 10451"));
            }
            finally { Fermer(); RemettreComptes(); }
        }
    }
}
