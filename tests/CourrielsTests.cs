using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MimeKit;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Comptabilite;
using RENSATIX.Comptabilite.XtraCourrielPersonnalise;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the e-mails of the accounting screens (remittance advice, statements of account), sent through the
    // company's SMTP settings to the SMTP stand-in that scripts/services.sh starts, read back from the .eml files it writes.
    public class CourrielsTests
    {
        const int PortSmtp = 5083;
        static string Recus => Path.Combine(Racine, "stubs", "Smtp", "recus");

        static string TexteDuPdf(Stream pdf)
        {
            var doc = PdfReader.Open(pdf, PdfDocumentOpenMode.Import);
            return string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
        }

        // A click on the ribbon or toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item) =>
            ((ToolStripItem)Champ<object>(f, item).GetType().GetField("Part", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Champ<object>(f, item))).PerformClick();

        static string n2(decimal d) => d.ToString("n2");

        // The company's default SMTP settings (row 1) pointed at the stand-in, with an account and password as a company has;
        // the returned action puts the former host and port back (or removes the row if there was none).
        static Action ServeurDeTest()
        {
            var avant = Scalaire("select concat_ws('|', hote, port) from parametre_courriel_defaut where idparametre_courriel_defaut = 1") as string;
            Sql("insert into parametre_courriel_defaut (idparametre_courriel_defaut, courriel, nom_affichage, hote, port, username, password, ssl_required, default_credentials, authentification_moderne) " +
                "values (1, 'comptabilite@exemple.test', 'Comptabilité essai', '127.0.0.1', @port, 'comptabilite@exemple.test', 'secret', 0, 0, 0) " +
                "on duplicate key update courriel = values(courriel), nom_affichage = values(nom_affichage), hote = values(hote), port = values(port), username = values(username), " +
                "password = values(password), ssl_required = 0, default_credentials = 0, authentification_moderne = 0", ("@port", PortSmtp));
            return () =>
            {
                if (avant == null) Sql("delete from parametre_courriel_defaut where idparametre_courriel_defaut = 1");
                else Sql("update parametre_courriel_defaut set hote = @h, port = @p where idparametre_courriel_defaut = 1", ("@h", avant.Split('|')[0]), ("@p", avant.Split('|')[1]));
            };
        }

        // An e-mail layout of the user, saved as the designer's "Save" does (MethodesComptabilite.NouvelleImpression, then
        // Template.SaveCommandHandler): the report's layout, compressed, in a new template row.
        static int Modele(DevExpress.XtraReports.UI.XtraReport rapport, Template.Type type, string nom)
        {
            Sql("delete from template_impression_devexpress where nom = @nom", ("@nom", nom));
            var xml = new MemoryStream();
            rapport.SaveLayoutToXml(xml);
            var modele = new Template(0, nom, string.Empty, type, Template.AffichageParDefault.autre, RENSATIX.Entites.Parametre.Langue.francais, Auth.Usager.Id)
            { Fichier = Methodes.CompressByteArray(xml.ToArray()) };
            modele.Insert();
            return modele.IdTemplate;
        }

        // The messages the stand-in received for this address since the given time.
        static List<MimeMessage> MessagesRecus(string adresse, DateTime depuis) =>
            (Directory.Exists(Recus) ? Directory.GetFiles(Recus, "*.eml") : new string[0]).Where(f => File.GetLastWriteTimeUtc(f) >= depuis)
                .Select(f => MimeMessage.Load(f)).Where(m => m.To.Mailboxes.Any(a => a.Address == adresse)).ToList();

        // Runs the user's action on f. The batch e-mail screen it opens (modal) is handed to envoyer once its grid is filled;
        // each message box is answered Yes when it asks to send, No when it asks to attach the invoices, and closed otherwise;
        // any other modal window is closed. Returns the texts of the message boxes. After 60 s every window still open is closed.
        static List<string> Envoyer(Form f, Action action, Action<frmEnvoyerCourrielAutomatique> envoyer)
        {
            var messages = new List<string>();
            var vus = new HashSet<Form>();
            var debut = DateTime.Now;
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o != f && o.Visible).ToList())
                {
                    if (DateTime.Now - debut > TimeSpan.FromSeconds(60)) { d.Close(); continue; }
                    if (vus.Contains(d)) continue;
                    if (d is frmEnvoyerCourrielAutomatique envoi)
                    {
                        if (Champ<DataGridView>(envoi, "dgvEntite").RowCount == 0) continue;
                        vus.Add(d);
                        envoi.BeginInvoke((Action)(() => { try { envoyer(envoi); } finally { envoi.Close(); } }));
                    }
                    else if (d.GetType().Name == "MessageBoxForm")
                    {
                        vus.Add(d);
                        string texte = Champ<string>(d, "msgbox_text");
                        messages.Add(texte);
                        d.DialogResult = texte.StartsWith("Désirez-vous envoyer") ? DialogResult.Yes : texte.StartsWith("Désirez-vous joindre") ? DialogResult.No : DialogResult.OK;
                        d.Close();
                    }
                    else if (d.Modal) { vus.Add(d); d.Close(); }
                }
            };
            minuterie.Start();
            try { action(); }
            finally
            {
                minuterie.Dispose();
                // A form shown by ShowDialog is not disposed by its closing; left to the finalizer, it would detach
                // itself from its disposed owner there.
                foreach (var d in vus.Where(d => !d.IsDisposed)) d.Dispose();
            }
            return messages;
        }

        // The user picks the template of the list, ticks the one line and clicks "send by e-mail".
        static void ChoisirEtEnvoyer(frmEnvoyerCourrielAutomatique envoi, int idModele)
        {
            Champ<ComboBox>(envoi, "cmbModele").SelectedValue = idModele;
            var grille = Champ<DataGridView>(envoi, "dgvEntite");
            Assert.Equal(1, grille.RowCount);
            grille.Rows[0].Cells["ColSelectionner"].Value = true;
            Activer(envoi, "qitmEnvoyer");
        }

        static string Pdf(MimeMessage m, out string nom)
        {
            var pj = m.Attachments.OfType<MimePart>().Single();
            nom = pj.FileName;
            var flux = new MemoryStream();
            pj.Content.DecodeTo(flux);
            flux.Position = 0;
            return TexteDuPdf(flux);
        }

        // On a saved supplier payment, "Payment notice" opens the batch e-mail screen for its supplier; sent with the user's
        // notice template, it reaches the supplier's direct-deposit contact with the notice PDF attached.
        [Fact]
        public void F3_l_avis_de_paiement_d_un_paiement_fournisseur_part_par_courriel_au_contact_depot_direct()
        {
            Connecter();
            const string nettoyer =
                "delete from fournisseur_s_paiement_detail where idfournisseur_paiement = 10050; delete from fournisseur_s_paiement where idfournisseur_paiement = 10050;" +
                "delete from fournisseur_s_facture_gl where idfacture between 10050 and 10051; delete from fournisseur_s_facture where idfacture between 10050 and 10051;" +
                "delete from fournisseur_s_contact where idfournisseur = 10050; delete from fournisseur_s where idfournisseur = 10050;" +
                "delete from payable_mode_paiement where idpayable = 10050; delete from payable where idpayable = 10050; delete from comptes_gl where idcomptes_gl between 10050 and 10052;" +
                "delete from exercice_periode where idexercice_periode = 10050; delete from exercice where idexercice = 10050;";
            // A supplier with two invoices of 2098 paid by one cheque, in a closed period (the notice then does not save the
            // payment again); its direct-deposit contact has the address, its sales contact another one.
            Sql(nettoyer +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire) values (10050, '10050', 'Banque avis', 0, 1, 1, 1), " +
                "(10051, '10051', 'Fournisseurs avis', 1, 1, 1, 0), (10052, '10052', 'Achats avis', 4, 1, 1, 0);" +
                "insert into payable (idpayable, numero, description, idcompte_a_payer, iddevise, actif, idgroupe_taxe_defaut) values (10050, 10050, 'Payable avis', 10051, 1, 1, 1);" +
                "insert into payable_mode_paiement (idpayable, idmode_paiement, idcompte_gl, actif) values (10050, 2, 10050, 1);" +
                "insert into exercice (idexercice, numero, description, debut, fin, fermer) values (10050, 10050, 'Exercice 2098', '2098-01-01', '2098-12-31 23:59:59', 0);" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) values (10050, 10050, 1, '2098-01-01', '2098-12-31 23:59:59', 'Annee 2098', 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, langue, actif, idpayable, idmode_paiement, iddevise) " +
                "values (10050, 'T14-F-10050', 'Bois Avis', '50 rue du Pin', 'Laval', 1, 1, 'H7A 5A0', 0, 1, 10050, 2, 1);" +
                "insert into fournisseur_s_contact (idfournisseur, nom, courriel, type) values (10050, 'Ventes', 'ventes10050@exemple.test', 1), (10050, 'Comptes', 'avis10050@exemple.test', 6);" +
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpayable, date, sous_total, taxe1, taxe2, type, iddevise, idsuccursale) values " +
                "(10050, 'FA10050', 10050, 10050, '2098-02-01', 100.00, 5.00, 9.98, 0, 1, 1), (10051, 'FA10051', 10050, 10050, '2098-02-15', 200.00, 10.00, 19.95, 0, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit) values (10050, 10051, 1, 114.98, 1), (10051, 10051, 1, 229.95, 1), (10050, 10052, 2, 114.98, 0), (10051, 10052, 2, 229.95, 0);" +
                "insert into fournisseur_s_paiement (idfournisseur_paiement, numero, idfournisseur, idpayable, idperiode, idmode_paiement, date, montant, escompte, description, paiement_autorise, idusager, type, numero_cheque, idsuccursale, iddevise, exchange_rate) " +
                "values (10050, 10050, 10050, 10050, 10050, 2, '2098-03-01', 334.93, 10.00, 'Paiement avis', 1, 1, 0, 10077, 1, 1, 1);" +
                "insert into fournisseur_s_paiement_detail (idfournisseur_paiement, idfournisseur_facture, montant, escompte) values (10050, 10050, 114.98, 0), (10050, 10051, 219.95, 10.00);");
            var remettre = ServeurDeTest();
            try
            {
                int idModele = Modele(new XtraAvisDePaiementFr(), Template.Type.avisPaiementFourn, "Avis 10050");
                var depuis = DateTime.UtcNow.AddSeconds(-1);
                List<string> messages;
                using (var f = new frmPaiementFournisseur(10050))
                {
                    f.Show();
                    messages = Envoyer(f, () => { Activer(f, "qitmEnvoyerAvisPaiement"); f.Close(); }, e => ChoisirEtEnvoyer(e, idModele));
                }

                // (then closing the payment screen asks whether to save its changes: answered by closing the box)
                Assert.Equal(new[] { "Désirez-vous envoyer un avis de paiement à tous les fournisseurs sélectionnés?", "Avis de paiement envoyés" }, messages.Take(2));
                Assert.Empty(MessagesRecus("ventes10050@exemple.test", depuis));
                var m = Assert.Single(MessagesRecus("avis10050@exemple.test", depuis));
                Assert.Equal("Avis de paiement", m.Subject);
                Assert.Equal("comptabilite@exemple.test", m.From.Mailboxes.Single().Address);
                // The body is the user's template, filled for the supplier and the payment's date.
                Assert.Contains("Bois Avis", m.HtmlBody);
                Assert.Contains("2098-03-01", m.HtmlBody);
                Assert.Contains(new RENSATIX.Entites.Parametre.InfoCompagnie().Nom, m.HtmlBody);
                // The notice: the supplier, the mode and cheque number, each invoice paid (date, payment date, amount, discount), the totals.
                string texte = Pdf(m, out string nom);
                Assert.Equal("T14-F-10050_" + DateTime.Now.ToString("yyyyMMdd") + ".pdf", nom);
                Assert.Contains("AVIS DE PAIEMENT", texte);
                Assert.Contains("T14-F-10050 - Bois Avis", texte);
                Assert.Contains("Chèque #10077", texte);
                Assert.Contains(string.Join("|", "FA10050", "2098-02-01", "2098-03-01", n2(114.98m), n2(0m)), texte);
                Assert.Contains(string.Join("|", "FA10051", "2098-02-15", "2098-03-01", n2(219.95m), n2(10m)), texte);
                Assert.Contains(string.Join("|", n2(334.93m), n2(10m)), texte);
            }
            finally
            {
                remettre();
                Sql(nettoyer + "delete from template_impression_devexpress where nom = 'Avis 10050'");
            }
        }

        // The client reports' "Email in batch" on the statement of account sends, with the user's statement template, each
        // client's statement to the client's accounting contact, the statement PDF attached (invoices not attached).
        [Fact]
        public void C9_l_etat_de_compte_part_par_courriel_au_contact_comptabilite_du_client()
        {
            Connecter();
            const string nettoyer =
                "delete from transactions_paiement_detail where idpaiement = 10060; delete from transactions_paiement where idpaiement = 10060;" +
                "delete from inscription_client_detail where idinscription_client between 10060 and 10062; delete from inscription_client where idinscription_client between 10060 and 10062;" +
                "delete from client_s_contact where idclient = 10060; delete from client_s where idclient = 10060; delete from recevable where idrecevable = 10060;";
            // A company client with two open invoices and one paid in full; its accounting contact has the address, its
            // sales contact another one.
            Sql(nettoyer +
                "insert into recevable (idrecevable, numero, description, idcompte_a_recevoir, iddevise, actif) values (10060, 10060, 'Recevable courriel', 2, 1, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (10060, 'T14-C-10060', 'Planchers Courriel', '60 rue du Compte', 'Laval', 'H7A 6A0', 1, 1, 10060, 1, 0, 1);" +
                "insert into client_s_contact (idclient, nom, courriel, type) values (10060, 'Ventes', 'ventes10060@exemple.test', 1), (10060, 'Comptes', 'etat10060@exemple.test', 2);" +
                "insert into inscription_client (idinscription_client, numero, idfacture_a, idrecevable, idterme_paiement, date, type, idsuccursale, exchange_rate) values " +
                "(10060, 1006001, 10060, 10060, 2, '2024-03-01', 2, 1, null), (10061, 1006002, 10060, 10060, 2, '2024-03-15', 2, 1, null), (10062, 1006003, 10060, 10060, 2, '2024-02-01', 2, 1, null);" +
                "insert into inscription_client_detail (idinscription_client, idcompte, ordre, montant, debit_credit) values (10060, 2, 1, 100.00, 0), (10061, 2, 1, 250.50, 0), (10062, 2, 1, 80.00, 0);" +
                "insert into transactions_paiement (idpaiement, numero, idclient, idrecevable, annule, date, montant) values (10060, 10060, 10060, 10060, null, '2024-02-10', 80.00);" +
                "insert into transactions_paiement_detail (idpaiement, idinscription_client, montant) values (10060, 10062, 80.00);");
            var remettre = ServeurDeTest();
            try
            {
                int idModele = Modele(new XtraEtatDeCompteFr(), Template.Type.etatDeCompteClient, "Etat 10060");
                var depuis = DateTime.UtcNow.AddSeconds(-1);
                List<string> messages;
                using (var f = new frmRapportClient())
                {
                    f.Show();
                    var liste = Champ<ListBox>(f, "lstBoxRapport");
                    liste.SelectedIndex = ((System.Data.DataTable)liste.DataSource).Rows.Cast<System.Data.DataRow>().ToList()
                        .FindIndex(r => r["ID"].ToString() == ((int)Client.RapportClient.Rapports.etatDeCompte).ToString());
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDate").Date = new DateTime(2024, 3, 31);
                    Champ<TextBox>(f, "txtClientDe").Text = "T14-C-10060";
                    Champ<TextBox>(f, "txtClientA").Text = "T14-C-10060";
                    messages = Envoyer(f, () => { Activer(f, "qitmEnvoyerCourriel"); f.Close(); }, e => ChoisirEtEnvoyer(e, idModele));
                }

                Assert.Equal(new[] { "Désirez-vous envoyer l'état de compte à tous les clients sélectionnés?", "Désirez-vous joindre les factures et crédits à l'état de compte?", "Courriels envoyés" }, messages);
                Assert.Empty(MessagesRecus("ventes10060@exemple.test", depuis));
                var m = Assert.Single(MessagesRecus("etat10060@exemple.test", depuis));
                Assert.Equal("État de compte", m.Subject);
                Assert.Equal("comptabilite@exemple.test", m.From.Mailboxes.Single().Address);
                // The body is the user's template, filled for the client and the statement's date.
                Assert.Contains("Planchers Courriel", m.HtmlBody);
                Assert.Contains("2024-03-31", m.HtmlBody);
                // The statement: the client, each open invoice (reference, type, term, amount, paid, balance), then the totals.
                string texte = Pdf(m, out string nom);
                Assert.Equal("État de compte.pdf", nom);
                Assert.Contains("T14-C-10060 - Planchers Courriel 60 rue du Compte", texte);
                Assert.Contains(string.Join("|", "1006001", "Facture", "Net 30 jours", n2(100m), n2(0m), n2(100m)), texte);
                Assert.Contains(string.Join("|", "1006002", "Facture", "Net 30 jours", n2(250.50m), n2(0m), n2(250.50m)), texte);
                Assert.DoesNotContain("1006003", texte);
                Assert.Contains(string.Join("|", n2(350.50m), n2(0m), n2(350.50m)), texte);
            }
            finally
            {
                remettre();
                Sql(nettoyer + "delete from template_impression_devexpress where nom = 'Etat 10060'");
            }
        }

        // The price agreements the batch e-mail screen sends or prints for a client (frmEnvoyerCourrielAutomatique) list the
        // products of their categories priced by type: those of an agreement that ended yesterday are no longer listed.
        [Fact]
        public void C9_l_entente_de_prix_echue_du_client_ne_liste_plus_les_produits_de_ses_categories()
        {
            Connecter();
            FacturationTests.Client(10840, "H84-10840", "Entente Échue Laval");
            FacturationTests.Produit(10840, "H84-TAPIS");
            Sql("delete from entente_prix_client_categorie where identente in (10840, 10841); delete from entente_prix_client_client where identente in (10840, 10841);" +
                "delete from entente_prix_client where identente_prix_client in (10840, 10841);" +
                "insert into entente_prix_client (identente_prix_client, nom, date, valide_jusquau, prend_fin_apres_valide_jusquau) values " +
                "(10840, 'H84 échue', curdate() - interval 1 month, curdate() - interval 1 day, 1), (10841, 'H84 en cours', curdate() - interval 1 month, curdate() + interval 1 day, 1);" +
                "insert into entente_prix_client_client (identente, idclient) values (10840, 10840), (10841, 10840);" +
                "insert into entente_prix_client_categorie (identente, idcategorie, type_prix) values (10840, 10840, 1), (10841, 10840, 1);");
            using (var c = new Connexion(true))
            {
                c.MySqlCommande.Connection.Open();
                var produits = new RENSATIX.Entites.GetDatabase2().GetEntentePrixClient.GetLstProduitsPourImpression(c.MySqlCommande, 10840);
                Assert.Equal(new[] { "10841 H84-TAPIS" }, produits.Select(p => p.IdEntente + " " + p.NumeroProduit));
            }
        }
    }
}
