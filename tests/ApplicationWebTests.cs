/*
 * Checks three features reached from the menus: the inventory-count page link opened in
 * frmApplicationWeb, the EDI invoice sending that uploads a file to a banner's FTP server and
 * archives it, and a banner's EDI settings window. The EDI tests seed their own rows under fixed
 * ids (92600, 92610) after deleting any left by an earlier run. They drive the forms through
 * handlers called by name and answer the modal windows with a timer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the pages of the vendor's web app, opened in frmApplicationWeb once its API (the
    // stand-in stubs/ApplicationWeb, AdresseApiWebApp) has given the server's time and taken the sign-in token;
    // the invoices sent to a banner's FTP server (Debian's pyftpdlib on 127.0.0.1:5021, files in .ftp/).
    public class ApplicationWebTests : IDisposable
    {
        /// <summary>
        /// xUnit disposes the class after each test, so no user stays logged in for the next one.
        /// </summary>
        public void Dispose() => Auth.Usager = null;

        // "Prise d'inventaire" opens the web app's inventory count page with a token naming the company's
        // database, the user, the branch and the server's time.
        [Fact]
        public void I6_la_prise_d_inventaire_ouvre_la_page_web_avec_le_jeton_de_l_usager()
        {
            Connecter();
            string lien = null, titre = null;
            // The menu and the page are handled inside SurFil; only the link and the title are
            // copied out, and the assertions run after it returns.
            FacturationTests.SurFil(() => new menu(), m =>
            {
                // The menu handler is called by name with a null sender and null arguments, as a
                // click on "Prise d'inventaire" would reach it.
                Appeler(m, "qitmPriseInv_ItemActivated", null, null);
                // Exactly one web page window must be open, so one left open by another test would
                // fail here.
                var page = Application.OpenForms.OfType<frmApplicationWeb>().Single();
                lien = Champ<string>(page, "lienwebapp");
                titre = page.Text;
                page.Close();
                page.Dispose();
            });

            Assert.Equal("Prise de l'inventaire", titre);
            const string debut = "https://webapp.vendorhost.example:443/PriseInventaire/PIApplicationBureau?token=";
            Assert.StartsWith(debut, lien);
            // The token is Base64 over UTF-8 text whose fields are joined with '&'; for example
            // "database=compagnie&userid=7&succursaleActive=1&time=..." splits into four parts,
            // checked in that order.
            var jeton = Encoding.UTF8.GetString(Convert.FromBase64String(lien.Substring(debut.Length))).Split('&');
            Assert.Equal(new[] { "database=" + BaseDeDonnees, "userid=" + Auth.Usager.Id, "succursaleActive=1" }, jeton.Take(3));
            Assert.StartsWith("time=", jeton[3]);
            // Duration makes the gap absolute, so a server clock that is ahead of or behind the
            // local one by less than five minutes passes.
            Assert.True((DateTime.Now - DateTime.Parse(jeton[3].Substring(5))).Duration() < TimeSpan.FromMinutes(5));
        }

        // Two invoices of a banner's merchant, sent from "Facturation EDI" (qitmFacturationEDI → frmFacturationEDI,
        // "Envoyer"), make one file on the banner's FTP server with a line per invoice line, and the archive lists it.
        // The archive is stored as rensatix.sql's facturation_edi_archive holds it once it has the date column that
        // FacturationEDI.Archive.Insert writes (id, date, banner, user, file, state, message).
        [Fact]
        public void C11_les_factures_envoyees_a_la_banniere_arrivent_sur_son_ftp_et_dans_l_archive()
        {
            Connecter();
            // n is the id of the banner, the customer and the product, and the first transaction
            // reference; the second transaction uses n + 1.
            const int n = 92600;
            // Leftovers are deleted children first (archive details, archives, lines, invoices,
            // transactions) before their parents. Then the banner, its FTP settings, the customer
            // tied to it by idbanniere with merchant number M26, and the product are inserted.
            Sql("delete from facturation_edi_archive_detail where idfacture in (select idtransactions_facture from transactions_facture where numero like 'S26-F%');" +
                "delete from facturation_edi_archive where idbanniere = @n;" +
                "delete from transactions_detail where idtransaction in (select idtransactions from transactions where idclient = @n);" +
                "delete from transactions_facture where numero like 'S26-F%'; delete from transactions where idclient = @n;" +
                "delete from client_s where idclient = @n; delete from parametre_banniere where idbanniere = @n; delete from typeentite where id = @n;" +
                "delete from stock where idproduit = @n; delete from produit where id = @n;" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (@n, @banniere, 'Bannière S26', 'Banner S26', 0, '');" +
                "insert into parametre_banniere values (@n, 1, 0, 'S26ENV', 'S26REC', 'ftp://127.0.0.1:5021', '', 5021, 'edi', 'edi', 0, 1);" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif, idbanniere, numero_marchand, type_facturation) " +
                "values (@n, 'S26-C1', 'Planchers S26', '2 rue', 'Laval', 'H7A 2A2', 1, 1, 1, 1, 0, 1, @n, 'M26', 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, categorieproduit, actif, datecreation, du_promotion, au_promotion) values (@n, 'S26-P1', 'Latte S26', 'Plank S26', 1, 1, now(), now(), now());",
                ("@n", n), ("@banniere", (int)RENSATIX.Entites.TypesEntite.banniere));
            // Each tuple makes one transaction, its invoice with a subtotal of quantity × 12.5 (3
            // → 37.5, 5 → 62.5), and one line of the product.
            foreach (var (reference, facture, qte) in new[] { (n, "S26-F1", 3), (n + 1, "S26-F2", 5) })
                Sql("insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable, idtaxe_groupe) values (@r, 1, @u, @n, 3, now(), 1, 1, 1);" +
                    "insert into transactions_facture (idtransaction, numero, date, sous_total, taxe1, taxe2, type, renverse, envoyer_edi) select idtransactions, @f, now(), @q * 12.5, 0, 0, 0, 0, 0 from transactions where reference = @r and idclient = @n;" +
                    "insert into transactions_detail (idtransaction, idfacture, ligne, idproduit, idunite_mesure, qte_vendue, qte_expedie, prix, prix_regulier, description) " +
                    "select f.idtransaction, f.idtransactions_facture, 1, @n, 1, @q, @q, 12.5, 12.5, 'Latte S26' from transactions_facture as f where f.numero = @f;",
                    ("@r", reference), ("@u", Auth.Usager.Id), ("@n", n), ("@f", facture), ("@q", qte));
            string dossier = Path.Combine(Racine, ".ftp");
            // Files already on the server are listed so that the one this send creates can be
            // picked out with Except.
            var avant = Directory.Exists(dossier) ? Directory.GetFiles(dossier, "FACT_S26ENV_*") : new string[0];

            var etats = new List<string>();
            FacturationTests.SurFil(() => new frmFacturationEDI(), f =>
            {
                var factures = Champ<List<RENSATIX.Entites.FacturationEDI>>(f, "factures").Where(x => x.Facture.StartsWith("S26-F")).ToList();
                Assert.Equal(2, factures.Count);
                factures.ForEach(x => x.Selectionner = true);
                // Yes to "send electronically?", then the sending window, closed once both files have left.
                var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
                minuterie.Tick += (s, e) =>
                {
                    foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && o.Visible).ToList())
                        if (boite is frmFacturationEDIEnvoieFTP envoi)
                        {
                            var envois = Champ<List<frmFacturationEDIEnvoieFTP.EnvoieFtp>>(envoi, "envoies");
                            // Once every transfer has succeeded or failed, each is logged as the
                            // part of its file name before the first '_' plus its state and error
                            // text, e.g. "FACT:Envoyé", and the window is closed.
                            if (envois.All(x => x.Reussi || x.Erreur)) { etats.AddRange(envois.Select(x => x.Fichier.Split('_')[0] + ":" + x.Etat + x.MsgErreur)); envoi.Close(); }
                        }
                        else
                        {
                            // A message box is logged by its text and any other window by its type
                            // name; then its Yes button is clicked if it has one, or else the
                            // window is closed.
                            etats.Add(boite.GetType().Name == "MessageBoxForm" ? Champ<string>(boite, "msgbox_text") : boite.GetType().Name);
                            var oui = boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                            if (oui != null) oui.PerformClick(); else boite.Close();
                        }
                };
                minuterie.Start();
                // The timer is disposed even if the send throws, so it cannot keep clicking in
                // windows of later tests.
                try { Appeler(f, "qitmEnvoyer_MenuItemActivated", null, null); }
                finally { minuterie.Dispose(); }
            });

            // Sorting makes the check independent of the order in which the windows and transfers
            // finished.
            Assert.Equal(new[] { "Catalogue:Envoyé", "Désirez-vous transmettre électroniquement les factures sélectionnées ?", "FACT:Envoyé" }, etats.OrderBy(x => x));
            var fichier = Directory.GetFiles(dossier, "FACT_S26ENV_*").Except(avant).Single();
            var lignes = File.ReadAllLines(fichier);
            // Each line: sender, invoice, merchant number, then the product, quantity, unit and net price of the line.
            Assert.Equal(new[] { "S26ENV|S26-F1|M26|S26-P1|3|UN|12.50", "S26ENV|S26-F2|M26|S26-P1|5|UN|12.50" },
                lignes.Select(l => l.Split('|')).Select(c => string.Join("|", c[3], c[4], c[18], c[30], decimal.Parse(c[32], System.Globalization.CultureInfo.InvariantCulture).ToString("0.##"), c[33], c[34])).OrderBy(l => l));

            // The archive lists the file with its two invoices (its row is written once the transfer has ended).
            for (int i = 0; i < 50 && Convert.ToInt32(Scalaire("select count(*) from facturation_edi_archive_detail where idfacture in (select idtransactions_facture from transactions_facture where numero like 'S26-F%')")) < 2; i++)
                Thread.Sleep(100);
            using (var archive = new frmFacturationEDIArchive())
            {
                // The first two cells of each grid row are skipped and the rest joined with '|';
                // the row naming the new file must be the only one.
                var ligne = Champ<DataGridView>(archive, "dgvArchives").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Skip(2).Select(c => Convert.ToString(c.Value))))
                    .Single(l => l.Contains(Path.GetFileName(fichier)));
                Assert.Equal("Bannière S26|" + Path.GetFileName(fichier) + "|OK|" + Auth.Usager.NomUsager + "|S26-F1, S26-F2", ligne);
            }
        }

        // The banner's EDI settings (frmFacturationEDIParametre) open with the FTP port saved for it, 5021.
        [Fact]
        public void C11_les_parametres_edi_d_une_banniere_montrent_son_port_ftp()
        {
            Connecter();
            const int n = 92610;
            Sql("delete from parametre_banniere where idbanniere = @n; delete from typeentite where id = @n;" +
                "insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (@n, @banniere, 'Bannière S26P', 'Banner S26P', 0, '');" +
                "insert into parametre_banniere values (@n, 1, 0, 'S26ENV', 'S26REC', 'ftp://127.0.0.1:5021', '', 5021, 'edi', 'edi', 0, 1);",
                ("@n", n), ("@banniere", (int)RENSATIX.Entites.TypesEntite.banniere));
            // The finally block removes the banner rows whatever the outcome of the check.
            try
            {
                using (var f = new frmFacturationEDIParametre())
                {
                    f.Show();
                    Application.DoEvents();
                    // Show and DoEvents let the form build its tabs; the banner's tab is the one
                    // whose Tag equals its id.
                    var page = ImpressionTests.Tous(f).Single(c => c is Syncfusion.Windows.Forms.Tools.TabPageAdv && Equals(c.Tag, n));
                    // Within that tab, the numeric box tagged with the port property must hold the
                    // 5021 saved in parametre_banniere.
                    Assert.Equal(5021m, ImpressionTests.Tous(page).OfType<NumericUpDown>().Single(c => Equals(c.Tag, frmFacturationEDIParametre.Propriete.port)).Value);
                    f.Close();
                }
            }
            finally { Sql("delete from parametre_banniere where idbanniere = @n; delete from typeentite where id = @n;", ("@n", n)); }
        }
    }
}
