/*
 * Tests that drive screens of the inventory, sample-lending, installer-order and printing modules
 * against the database. Each test logs in with Connecter, deletes and then inserts its own rows so
 * that it can run again, and opens the form the way its caller does. It then works the form's
 * private controls through Champ, calls private handlers by reflection, and checks both the texts
 * on screen and the rows written, read back through Scalaire. Afficher is the harness every form
 * test goes through: the test body runs once the form is shown, and a timer answers or closes each
 * modal dialog the body opens. Lignes, Q and Tous turn what a form shows into strings the
 * assertions compare, and Produit seeds the product, stock and locations that several tests share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the product card, the locations and warehouse stock, the samples lent
    // to clients, the installer order's installation picker, the sort dialog of the inventory list and
    // the report preview (frmPrint), each opened as its caller opens it, on rows the test inserts.
    public class InventaireTests
    {
        // A click on the toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item) => Champ<ToolStripItem>(Champ<object>(f, item), "Part").PerformClick();

        // Shows the form modally; surAffichage runs once it is shown, and each dialog it opens is handed to
        // repondre (posted from a timer of this thread, so that a dialog opened by repondre is seen too), then closed.
        // The texts of the message boxes shown are returned; after 30 s every dialog still open is closed.
        static List<string> Afficher(Form f, Action surAffichage, Action<Form> repondre = null)
        {
            // Filled by the timer as message boxes appear, in the order they are first seen, and
            // returned to the test once the form has closed.
            var messages = new List<string>();
            // Each dialog is handed to repondre only once. On later ticks a dialog still open
            // falls through to the 30 s branch instead of being answered a second time.
            var vus = new HashSet<Form>();
            // The 30 s limit is counted from the call, not from the moment each dialog opened.
            var debut = DateTime.Now;
            // A Windows Forms timer ticks on this thread through whichever message loop is
            // running, so it still fires while a nested modal dialog blocks the test body.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // The form itself is skipped because it is modal too. ToList takes a snapshot,
                // since closing a dialog changes Application.OpenForms during the loop.
                foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o != f && o.Visible && o.Modal).ToList())
                    if (vus.Add(d))
                    {
                        // Mono's message box draws its text (msgbox_text).
                        if (d.GetType().Name == "MessageBoxForm")
                            messages.Add(Champ<string>(d, "msgbox_text"));
                        // Posting lets the tick return before repondre runs. The finally closes
                        // the dialog only if repondre left it visible, so a dialog that closed
                        // itself through its own confirm item is not closed a second time.
                        f.BeginInvoke((Action)(() => { try { repondre?.Invoke(d); } finally { if (d.Visible) d.Close(); } }));
                    }
                    else if (DateTime.Now - debut > TimeSpan.FromSeconds(30))
                        d.Close();
            };
            // The timer starts before the body runs, so dialogs the body opens synchronously are
            // answered. Closing f in the finally ends ShowDialog even if the body throws.
            f.Shown += (s, e) => { minuterie.Start(); try { surAffichage(); } finally { f.Close(); } };
            // The timer is disposed only after ShowDialog returns, so no tick can run once the
            // form and its dialogs are gone.
            try { f.ShowDialog(); } finally { minuterie.Dispose(); }
            return messages;
        }

        /// <summary>
        /// The new-row placeholder is skipped and only the first two cells are kept. A null value
        /// becomes an empty string, so a location with no value reads as "H1-B9401|".
        /// </summary>
        static string[] Lignes(DataGridView g) =>
            g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(2).Select(c => Convert.ToString(c.Value)?.Trim()))).ToArray();

        // A quantity as the grids show it.
        static string Q(decimal d) => Methodes.DecimalToString(d);

        // A product (9400) with its stock #2 (9400) in two locations of branch 1 (9400: 5 on hand; 9401: empty).
        static void Produit()
        {
            // Rows are deleted children first (movements, location stock, stock) before product
            // and locations, so a rerun starts clean. Location 9401 gets no localisationstock row,
            // which makes it the empty location.
            Sql("delete from mouvementinv where idstock = 9400; delete from localisationstock where idstock = 9400 or idlocalisation in (9400, 9401);" +
                "delete from stock where id = 9400; delete from produit where id = 9400; delete from localisation where id in (9400, 9401);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) " +
                "values (9400, 'H1-FICHE-9400', 'Tapis de fiche', 'Card rug', 1, 1, 1, 10, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception) values (9400, 9400, 2, 25, 10, now(), now());" +
                "insert into localisation (id, idsuccursale, nometagere) values (9400, 1, 'H1-A9400'), (9401, 1, 'H1-B9401');" +
                "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9400, 9400, 5, curdate());");
        }

        [Fact]
        public void I1_la_fiche_d_inventaire_montre_le_stock_par_localisation_et_y_ajoute_une_quantite()
        {
            // Connecter logs the test user in; the assertions below compare the movement's user
            // with Auth.Usager.Id.
            Connecter();
            // Produit also deletes the stock's movements, so the adjustment made here is the only
            // one the history query can return.
            Produit();
            // As frmBonPreparation does for a user allowed to adjust: the product and stock are given before ShowDialog.
            using (var f = new frmFicheInventaire(frmFicheInventaire.Mode.ajustement, true) { ProduitSelectionne = "H1-FICHE-9400", StockSelectionne = "2" })
            {
                // These are filled inside the body and read only after Afficher returns, once the
                // form is closed.
                string[] avant = null, apres = null;
                string description = null;
                Afficher(f, () =>
                {
                    // The description label is checked with StartsWith, because the label may
                    // carry more than the French description.
                    description = Champ<Label>(f, "lblDescription").Text;
                    avant = Lignes(Champ<DataGridView>(f, "dgvInventaire"));
                    // Adding a quantity opens frmChangerLocalisation modally; Activer returns only
                    // after the timer has answered and closed it, so apres already holds the new
                    // row.
                    Activer(f, "qitmAjouterQte");
                    apres = Lignes(Champ<DataGridView>(f, "dgvInventaire"));
                }, d =>
                {
                    // frmChangerLocalisation: 3 more in the empty location.
                    Champ<TextBox>(d, "txtQte").Text = "3";
                    // The location combo is set by its display name, the same name the grid shows.
                    Champ<ComboBox>(d, "cmbLocalisation").SelectedItem = "H1-B9401";
                    Activer(d, "qitmConfirmer");
                });

                // The fiche opened on the product given through ProduitSelectionne, whose French
                // description starts the label.
                Assert.StartsWith("Tapis de fiche", description);
                // The first row is the branch total and the others are locations: before the
                // change the total is 5, all of it in H1-A9400.
                Assert.Equal(new[] { "Succursale principale|" + Q(5), "H1-A9400|" + Q(5) }, avant);
                // After adding 3 to H1-B9401 the total is 5 + 3 = 8, and the empty location now
                // has its own row.
                Assert.Equal(new[] { "Succursale principale|" + Q(8), "H1-A9400|" + Q(5), "H1-B9401|" + Q(3) }, apres);
            }
            // The grid's new row is also stored: the location-stock row for 9401 now holds 3.
            Assert.Equal(3m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 9401 and idstock = 9400")));
            // The adjustment is in the stock's history (frmHistorique's list): +3 in that location, by the user, 8 on hand after.
            var m = new RENSATIX.Entites.GetDatabase().GetStock.GetLstMouvementparStock(9400, 9400).Single();
            // Single fails if the adjustment wrote no movement or more than one.
            Assert.Equal(RENSATIX.Entites.MouvementInv.Provenance.ajustement, m.provenance);
            Assert.Equal(3d, m.ValeurModifie);
            // QteEnMain is the branch total after the change (8), not the quantity of the location
            // that changed (3).
            Assert.Equal(8d, m.QteEnMain);
            Assert.Equal("H1-B9401", m.Localisation);
            Assert.Equal(Auth.Usager.Id, m.IdUsager);
        }

        /// <summary>
        /// A product that has no stock row at all.
        /// </summary>
        [Fact]
        public void I1_un_produit_encore_sans_stock_n_a_pas_de_dernier_stock_a_preselectionner()
        {
            // This test needs only a login; it does not show any form.
            Connecter();
            // Stock rows for product 9405 are deleted too, so the product has none when the lookup
            // runs.
            Sql("delete from stock where idproduit = 9405; delete from produit where id = 9405;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) " +
                "values (9405, 'H1-NEUF-9405', 'Tapis neuf', 'New rug', 1, 1, 1, 10, '0001-01-01', '0001-01-01');");
            // As frmRechercheInv2 preselects the last stock of the product chosen with Enter.
            Assert.Equal(0, RENSATIX.Entites.Stock.GetIdDernierStckPourProduit(9405));
        }

        /// <summary>
        /// A location's life cycle: created, renamed, given stock from the warehouse screen, then
        /// deleted.
        /// </summary>
        [Fact]
        public void I11_une_localisation_creee_puis_renommee_recoit_du_stock_a_l_entrepot_puis_est_supprimee()
        {
            Connecter();
            Produit();
            // The LIKE pattern also removes the renamed "H1-LOC-9402B" left by an earlier run.
            Sql("delete from localisation where nometagere like 'H1-LOC-9402%'");
            // Only known after the first save, because the form chooses the new location's id.
            int id = 0;
            object texteListe = null;
            // As qBtnCreationLoc (menu.BoutonsMenu) opens it; the branch is the user's.
            using (var f = new frmLocalisation())
                Afficher(f, () =>
                {
                    Champ<TextBox>(f, "txtNom").Text = "H1-LOC-9402";
                    Champ<TextBox>(f, "txtAnglais").Text = "Shelf 9402";
                    Champ<CheckBox>(f, "chkPos").Checked = true;
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                    // Looked up in branch 1, the logged-in user's branch, where frmLocalisation
                    // files new locations.
                    id = Convert.ToInt32(Scalaire("select id from localisation where nometagere = 'H1-LOC-9402' and idsuccursale = 1"));
                    var liste = Champ<ListBox>(f, "lstLocalisations");
                    var item = liste.Items.Cast<RENSATIX.Entites.Localisation>().Single(l => l.Id == id);
                    // Read before the rename, so the list text is checked against the name given
                    // at creation.
                    texteListe = liste.GetItemText(item);
                    // Changed: the selected location is saved again under the same id (the English name is kept from the creation).
                    liste.SelectedItem = item;
                    Champ<TextBox>(f, "txtNom").Text = "H1-LOC-9402B";
                    Champ<CheckBox>(f, "chkPrioritaire").Checked = true;
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                });
            Assert.Equal("H1-LOC-9402", texteListe);
            // concat_ws reads name, English name, POS flag, priority flag and sale block in one
            // string: renamed, English kept, 1, 1 and 0.
            Assert.Equal("H1-LOC-9402B|Shelf 9402|1|1|0", Scalaire("select concat_ws('|', nometagere, anglais, localisation_pos, localisation_prioritaire, bloque_vente) from localisation where id = @id", ("@id", id)));

            // As qitmGestionLocalisation (menu.ItemsComptabiliteEtCRM) opens the warehouse stock: the product is typed, then 2 are put in the new location.
            string[] lignes = null;
            // The warehouse stock screen opened with no product, as the menu opens it.
            using (var f = new frmInventaireEntrepot(null))
                Afficher(f, () =>
                {
                    // The product box is filled before the Enter handler runs, which then loads
                    // the product's stock into the locations grid.
                    Champ<TextBox>(f, "txtProduit").Text = "H1-FICHE-9400";
                    // The KeyDown handler is called directly with a null sender and an Enter key
                    // event.
                    f.GetType().GetMethod("txtProduit_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new KeyEventArgs(Keys.Enter) });
                    // The added quantity goes through frmChangerLocalisation again, answered
                    // below.
                    Activer(f, "qitmAjouterQte");
                    lignes = Lignes(Champ<DataGridView>(f, "dgvLocalisations"));
                }, d =>
                {
                    Champ<TextBox>(d, "txtQte").Text = "2";
                    Champ<ComboBox>(d, "cmbLocalisation").SelectedItem = "H1-LOC-9402B";
                    Activer(d, "qitmConfirmer");
                });
            // Contains is used because the grid may also list rows that this test did not insert.
            Assert.Contains("H1-A9400|" + Q(5), lignes);
            // The 2 units went into the renamed location, so the grid lists it under its new name.
            Assert.Contains("H1-LOC-9402B|" + Q(2), lignes);

            // Deleted after the confirmation.
            List<string> questions;
            // A fresh form, so the deleted location is picked from a list loaded again from the
            // database.
            using (var f = new frmLocalisation())
                questions = Afficher(f, () =>
                {
                    var liste = Champ<ListBox>(f, "lstLocalisations");
                    liste.SelectedItem = liste.Items.Cast<RENSATIX.Entites.Localisation>().Single(l => l.Id == id);
                    // Deleting asks for confirmation in a message box, which the timer hands to
                    // the answer below.
                    Champ<Button>(f, "btnSupprimer").PerformClick();
                }, d =>
                {
                    // The message box's buttons are found by their text, so the Yes button is
                    // clicked by its text.
                    d.Controls.OfType<Button>().First(b => b.Text == "Yes").PerformClick();
                });
            // Exactly one message box was shown, the confirmation question.
            Assert.Equal(new[] { "Supprimer cette localisation ?" }, questions);
            // The row is gone once Yes was clicked.
            Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from localisation where id = @id", ("@id", id))));
        }

        /// <summary>
        /// A sample of two products lent to a client, saved, then returned in part.
        /// </summary>
        [Fact]
        public void V10_un_echantillon_prete_au_client_est_enregistre_puis_un_produit_revient()
        {
            // The sample is stored with the logged-in user and branch 1, which the assertions
            // below compare against.
            Connecter();
            // Detail rows are deleted through a join on their header, before the headers and the
            // client.
            Sql("delete d from echantillons_detail d join echantillons e on e.idechantillons = d.idechantillons where e.idclient = 9403;" +
                "delete from echantillons where idclient = 9403; delete from client_s where idclient = 9403;" +
                "insert into client_s (idclient, numero, nom, prenom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9403, 'H1-ECH-9403', 'Planchers Echantillon', 'Paul', '1 rue des Tapis', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                // The return is dated today: an open accounting period must cover it.
                "delete from exercice_periode where idexercice_periode = 9404;" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) select 9404, 1, 1, " +
                "date_format(curdate(), '%Y-%m-01'), last_day(curdate()), 'Période du test', 0 from dual where not exists (select 1 from exercice_periode where curdate() between date(debut) and date(fin));");
            // The return column as shown once the return dialog has closed.
            string[] apresRetour = null;
            string numero = null;
            List<string> messages;
            // As qbtnEchantillon (menu.BoutonsMenu) opens it: a new sample.
            using (var f = new frmEchantillons(string.Empty))
                messages = Afficher(f, () =>
                {
                    // The client's number is typed, then its Validating handler is called directly
                    // with an empty CancelEventArgs, as leaving the box would.
                    Champ<TextBox>(f, "txtClient").Text = "H1-ECH-9403";
                    f.GetType().GetMethod("txtClient_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new System.ComponentModel.CancelEventArgs() });
                    Champ<TextBox>(f, "txtPieces").Text = "2 carrés";
                    Champ<TextBox>(f, "txtDepot").Text = "40";
                    var produits = Champ<DataGridView>(f, "dgvProduits");
                    // Rows hold a product and an empty return date, the same two cells Lignes
                    // reads back.
                    produits.Rows.Add("CHENE-NATUREL", "");
                    produits.Rows.Add("ERABLE-GRIS", "");
                    // Saving gives the sample its number, which then shows on lblNumero.
                    Activer(f, "qitmEnregistrer");
                    numero = Champ<Label>(f, "lblNumero").Text;
                    // Back: the oak sample is returned, the maple one stays out.
                    Activer(f, "qitmRetour");
                    apresRetour = Lignes(produits);
                }, d =>
                {
                    var g = Champ<DataGridView>(d, "dgvProduit");
                    // The row is found by its product cell, so the order of the dialog's rows does
                    // not matter.
                    g.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ColProduit"].Value == "ERABLE-GRIS").Cells["ColRetourne"].Value = false;
                    Activer(d, "qitmConfirmer");
                });

            // No message box came up: neither the save nor the return was refused.
            Assert.Empty(messages);
            // The client was cleared beforehand, so this sample is the client's only one.
            int id = Convert.ToInt32(Scalaire("select idechantillons from echantillons where idclient = 9403"));
            // The number label starts with "# ", the sample's id and " - ".
            Assert.StartsWith("# " + id + " - ", numero);
            // The deposit of 40 comes back with four decimals, "40.0000", as MySQL shows the
            // stored decimal.
            Assert.Equal("2 carrés|40.0000|" + Auth.Usager.Id + "|1", Scalaire("select concat_ws('|', pieces, depot, idusager, succursale) from echantillons where idechantillons = @id", ("@id", id)));
            // Only the oak row gets today's date, in this thread's short date format; the maple
            // row's date cell stays empty.
            Assert.Equal(new[] { "CHENE-NATUREL|" + DateTime.Today.ToShortDateString(), "ERABLE-GRIS|" }, apresRetour);
            // Only detail rows whose return date is after year 1 match, and the single one is oak,
            // returned by this user in branch 1.
            Assert.Equal("CHENE-NATUREL|" + Auth.Usager.Id + "|1", Scalaire("select concat_ws('|', produit, idusager_retour, succ_retour) from echantillons_detail where idechantillons = @id and year(retour) > 1", ("@id", id)));
        }

        /// <summary>
        /// The chart of accounts goes from frmComptesGL to the frmPrint preview, and from there to
        /// a PDF file.
        /// </summary>
        [Fact]
        public void frmPrint_enregistre_en_pdf_la_charte_des_comptes_imprimee_par_frmComptesGL()
        {
            Connecter();
            // An account of the test, so the PDF must show at least one known row besides the
            // standing ones.
            Sql("delete from comptes_gl where idcomptes_gl = 9406;" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise) values (9406, '9406', 'Compte du test H1', 3, 1, 1);");
            // A fixed name in the temp folder, typed into the save dialog as a full path.
            string fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "h1-charte-9406.pdf");
            // Deleted first, so the file opened later can only come from this run; File.Delete
            // does not throw when the file is absent.
            System.IO.File.Delete(fichier);
            string titre = null, propose = null;
            // As the menu opens the chart of accounts; its print item opens the preview, whose PDF item asks where to save.
            using (var f = new RENSATIX.Comptabilite.frmComptesGL(""))
                Afficher(f, () =>
                {
                    // The preview is still open when Activer returns, so it is not modal and it is
                    // looked up in Application.OpenForms.
                    Activer(f, "qitmImprimer");
                    using (var apercu = Application.OpenForms.OfType<frmPrint>().Single())
                    {
                        titre = apercu.Text;
                        // The PDF item opens the save dialog modally; it is answered below before
                        // Activer returns.
                        Activer(apercu, "qitmPdf");
                        apercu.Close();
                    }
                }, d =>
                {
                    // Mono's save dialog: the file name box holds the name the preview proposes; a full path is typed over it.
                    var nom = Tous(d).OfType<ComboBox>().Single(c => c.Text.EndsWith(".pdf") && !c.Text.Contains("*"));
                    propose = nom.Text;
                    nom.Text = fichier;
                    Tous(d).OfType<Button>().Single(b => b.Text == "Save").PerformClick();
                });
            // Import mode is enough to read the page contents.
            var doc = PdfReader.Open(fichier, PdfDocumentOpenMode.Import);
            // Textes, from Commun, pulls the text strings out of each page's content stream; they
            // are joined with "|" so neighbouring cells can be matched.
            string texte = string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
            Assert.Equal("Charte des comptes du grand livre", titre);
            // The proposed file name is the preview's title plus ".pdf".
            Assert.Equal(titre + ".pdf", propose);
            Assert.Contains("9406|Compte du test H1", texte);
            // "1000|Encaisse" is an account already in the chart, not one this test inserted.
            Assert.Contains("1000|Encaisse", texte);
        }

        /// <summary>
        /// The inventory list's print form, sorted through frmTrierPar and then cancelled on a
        /// second try.
        /// </summary>
        [Fact]
        public void La_liste_d_inventaire_se_trie_selon_la_colonne_et_le_sens_choisis_dans_frmTrierPar()
        {
            Connecter();
            // Product 9400 comes from Produit; 9407 is added so there are two codes to sort.
            Produit();
            Sql("delete from stock where id = 9407; delete from produit where id = 9407;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (9407, 'H1-FICHE-9407', 'Tapis de tri', 'Sort rug', 1, 1, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, datedebut, datereception) values (9407, 9407, 2, 30, now(), now());");
            // The products are handed to the print form directly, as frmRechercheInv3 passes its
            // results.
            var produits = new List<frmRechercheInv3.Produit> { new frmRechercheInv3.Produit { IdProduit = 9400, CodeProduit = "H1-FICHE-9400" }, new frmRechercheInv3.Produit { IdProduit = 9407, CodeProduit = "H1-FICHE-9407" } };
            var entete = new RENSATIX.Rapports.ReportHeader { Title = "LISTE D'INVENTAIRE", Company = "Compagnie" };
            string libelle = null, libelleApresAnnulation = null;
            string[] ordre = null;
            int dialogue = 0;
            // As frmRechercheInv3's print item opens it: sorted by product code, ascending.
            using (var f = new frmRechercheInv3Impression(produits, new frmTrierPar.SortedResult(SortOrder.Ascending, RENSATIX.Entites.Usager.RapportColonne.ListeInventaire.numeroProduit), 1,
                       true, false, false, false, false, false, entete))
                Afficher(f, () =>
                {
                    var trier = Champ<Label>(f, "lblTrierPar");
                    // A click on the label opens frmTrierPar modally; the first answer picks
                    // descending and confirms.
                    f.GetType().GetMethod("lblTrierPar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { trier, EventArgs.Empty });
                    libelle = trier.Text;
                    // Cancelled: the sort stays as it was.
                    f.GetType().GetMethod("lblTrierPar_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { trier, EventArgs.Empty });
                    libelleApresAnnulation = trier.Text;
                    // The private method builds the print list in the current sort order; it is
                    // called here with false, an empty column list and false.
                    var imp = (List<frmRechercheInv3Impression.IMP>)f.GetType().GetMethod("GetProduitsPourImpression", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f, new object[] { false, new List<RENSATIX.Entites.Usager.RapportColonne.ListeInventaire>(), false });
                    ordre = imp.Select(p => p.NumeroProduit).ToArray();
                }, d =>
                {
                    // frmTrierPar: the column given by the caller is selected; descending, then confirmed; the second time, cancelled.
                    dialogue++;
                    Champ<RadioButton>(d, "rbDecroissant").Checked = dialogue == 1;
                    Activer(d, dialogue == 1 ? "qitmConfirmer" : "qitmAnnuler");
                });
            string colonne = RENSATIX.Entites.Usager.RapportColonne.ListeInventaireToString(RENSATIX.Entites.Usager.RapportColonne.ListeInventaire.numeroProduit);
            // The label joins the column's display name and the French word for the sort
            // direction.
            Assert.Equal(colonne + " - Décroissant", libelle);
            Assert.Equal(libelle, libelleApresAnnulation);
            // Descending by code puts H1-FICHE-9407 before H1-FICHE-9400.
            Assert.Equal(new[] { "H1-FICHE-9407", "H1-FICHE-9400" }, ordre);
        }

        /// <summary>
        /// An installer order for a transaction that imports one installable sale line, with its
        /// quantity and cost.
        /// </summary>
        [Fact]
        public void F5_la_commande_au_poseur_importe_la_ligne_installable_choisie_avec_sa_quantite_et_son_cout()
        {
            Connecter();
            // Order details and orders go first, then the sale lines and the category, product and
            // supplier they point to.
            Sql("delete d from commande_poseur_detail d join commande_poseur c on c.idcommande_poseur = d.idcommande_poseur where c.idtransaction = 9408; delete from commande_poseur where idtransaction = 9408;" +
                "delete from transactions_detail where idtransaction = 9408; delete from produit where id = 9408; delete from categories where idcategories = 9408; delete from fournisseur_s where idfournisseur = 9408;" +
                "insert into categories (idcategories, code, aucune_incidence) values (9408, 'H1-POSE', 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, du_promotion, au_promotion) " +
                "values (9408, 'H1-POSE-9408', 'Pose', 'Installation', 1, 9408, 1, '0001-01-01', '0001-01-01');" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, ligne, qte_vendue, cout, prix, description, piece, note) values " +
                "(9408, 9408, 9408, 1, 12, 300, 500, 'Pose plancher salon', 'RDC', 'Salon'), (9409, 9408, 9408, 2, 3, 50, 90, 'Pose escalier', '', '');" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise) " +
                "values (9408, 'H1-POSEUR-9408', 'Poseurs Test', '1 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1);");
            // The dialog's lines as "line|description".
            string[] proposees = null;
            string numero = null, installation = null, cout = null, quantite = null, note = null;
            // As frmTransaction2 opens it for a transaction; the subcontractor is typed, then the installation is searched.
            List<string> messages;
            // The order is opened on transaction 9408 alone; no transaction row is inserted, only
            // its sale lines.
            using (var f = new frmCommandePoseur2(9408, 0, null, 0, frmCommandePoseurInstallation.Importer.sansQte, 0))
                messages = Afficher(f, () =>
                {
                    var fournisseur = Champ<TextBox>(f, "txtFournisseur");
                    fournisseur.Text = "H1-POSEUR-9408";
                    // The box is marked as modified, as typing would, before its Validating
                    // handler is called with null arguments.
                    fournisseur.Modified = true;
                    f.GetType().GetMethod("txtFournisseur_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                    // The order is saved first (its lines attach to it), with the work dates.
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDebut").Date = new DateTime(2026, 3, 2);
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpFin").Date = new DateTime(2026, 3, 4);
                    // Saving fills txtNumero, which is compared with the stored row below.
                    Activer(f, "qitmEnregistrer");
                    numero = Champ<TextBox>(f, "txtNumero").Text;
                    // The installation search opens frmCommandePoseurInstallation modally,
                    // answered below before PerformClick returns.
                    Champ<Button>(f, "btnRechercherInstallation").PerformClick();
                    installation = Champ<Label>(f, "lblInstallation").Text;
                    cout = Champ<TextBox>(f, "txtCout").Text;
                    quantite = Champ<TextBox>(f, "txtQuantite").Text;
                    note = Champ<TextBox>(f, "txtNote").Text;
                }, d =>
                {
                    // frmCommandePoseurInstallation: the installable lines of the transaction; the first is imported with its quantity.
                    var g = Champ<DataGridView>(d, "dgvInstallations");
                    // Cell 1 holds the line number and cell 3 the description.
                    proposees = g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + "|" + r.Cells[3].Value).ToArray();
                    // Cell 0 is the row's tick box; only the first line, the living-room one, is
                    // ticked.
                    g.Rows[0].Cells[0].Value = true;
                    // With this box ticked the line's quantity (12) is imported too, not only its
                    // cost.
                    Champ<CheckBox>(d, "chkAvecQte").Checked = true;
                    Activer(d, "qitmImporter");
                });
            // Neither the save nor the import was refused with a message box.
            Assert.Empty(messages);
            // The saved order carries the number shown, the supplier typed and the start date.
            Assert.Equal(numero + "|9408|2026-03-02", Scalaire("select concat_ws('|', numero, idfournisseurservice, date(debut_travaux)) from commande_poseur where idtransaction = 9408"));
            // Both sale lines of the transaction are offered, in line order.
            Assert.Equal(new[] { "1|Pose plancher salon", "2|Pose escalier" }, proposees);
            Assert.Equal("Pose plancher salon", installation);
            // Cost and quantity follow this thread's culture: 300 as currency, 12 with two
            // decimals.
            Assert.Equal(300m.ToString("C"), cout);
            Assert.Equal(12m.ToString("N2"), quantite);
            // The line's note and room are joined with a space, note first: "Salon" and "RDC".
            Assert.Equal("Salon RDC", note);
        }

        // Opened from its menu item with no transaction, the screen asks for the transaction's reference
        // first; the field stands outside the tabs that stay disabled until a transaction is chosen, so it can be typed in.
        [Fact]
        public void F5_par_le_menu_la_reference_de_la_transaction_se_saisit_avant_les_onglets_desactives()
        {
            // The menu is built and driven on its own thread by FacturationTests.SurFil.
            Connecter();
            FacturationTests.SurFil(() => new menu(), m =>
            {
                // The menu handler is called as its item would call it, with no transaction.
                Appeler(m, "qitmGestionInstallations_ItemActivated", null, null);
                // Lets the new MDI child finish showing before it is looked up.
                Application.DoEvents();
                var f = m.MdiChildren.OfType<frmCommandePoseur2>().Single();
                var reference = Champ<TextBox>(f, "txtTransaction");
                // With no transaction the tabs stay disabled.
                Assert.False(Champ<Control>(f, "customTabCtrl2").Enabled);
                Assert.True(reference.Visible && reference.Enabled, "la référence de la transaction ne peut pas être saisie");
            });
        }

        /// <summary>
        /// Every control under c, depth first: each child comes before its descendants. The save
        /// dialog's boxes are nested, so a search of the top level alone would miss them.
        /// </summary>
        static IEnumerable<Control> Tous(Control c) => c.Controls.Cast<Control>().SelectMany(e => new[] { e }.Concat(Tous(e)));

        // The installer's order printed on screen (« Imprimer », then « Écran », which saves it first): the preview shows
        // its page (the screen output has no printer chosen).
        [Fact]
        public void F5_la_commande_au_poseur_s_affiche_a_l_ecran()
        {
            // This test needs a real transaction, client and seller, because the printed order
            // reads them.
            Connecter();
            // The transaction's seller is the logged-in user.
            Sql("delete from commande_poseur where idtransaction = 9410; delete from transactions where idtransactions = 9410; delete from client_s where idclient = 9410; delete from fournisseur_s where idfournisseur = 9410;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (9410, 'H1-C9410', 'Client Pose', '1 rue', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idterme_paiement, idrecevable) values (9410, 94100, 1, @u, 9410, 2, now(), 1, 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise) " +
                "values (9410, 'H1-POSEUR-9410', 'Poseurs Test', '1 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1);", ("@u", Auth.Usager.Id));
            // Filled by ImpressionTests.Pages from the preview window.
            int pages = 0;
            using (var f = new frmCommandePoseur2(9410, 0, null, 0, frmCommandePoseurInstallation.Importer.sansQte, 0))
                Assert.Empty(Afficher(f, () =>
                {
                    var fournisseur = Champ<TextBox>(f, "txtFournisseur");
                    fournisseur.Text = "H1-POSEUR-9410";
                    fournisseur.Modified = true;
                    // As typed: the supplier box is marked as modified, then validated.
                    f.GetType().GetMethod("txtFournisseur_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpDebut").Date = new DateTime(2026, 3, 2);
                    Champ<ControlesRensatix.ChoixDate>(f, "dtpFin").Date = new DateTime(2026, 3, 4);
                    // Printing first opens frmImpressionDialog modally; the answer below picks the
                    // screen output, which opens a preview.
                    Appeler(f, "qitmImprimer_MenuItemActivated", null, null);
                    // Last is the newest preview, in case an earlier one is still open.
                    var p = Application.OpenForms.OfType<PrintPreviewDialog>().Last();
                    pages = ImpressionTests.Pages(p);
                    p.Close();
                }, d => { if (d is frmImpressionDialog i) { Champ<RadioButton>(i, "radEcran").Checked = true; Champ<Button>(i, "btnImprimer").PerformClick(); } }));
            // The order fits on one page.
            Assert.Equal(1, pages);
        }

        // The stock a shipment is picked from (frmSelectionnerStockExpedition, as frmBonPreparation opens it): with the
        // locations blocked for sale ignored, a location blocked for sale is not offered, in either list.
        [Fact]
        public void I11_la_localisation_bloquee_a_la_vente_n_est_pas_offerte_pour_l_expedition()
        {
            // Location 9401 is blocked for sale and given 4 units, so it would be listed if the
            // block were not applied.
            Connecter();
            Produit();
            // Produit left 9401 empty; the new row gives it stock so it would show in both lists.
            Sql("update localisation set bloque_vente = 1 where id = 9401; insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (9401, 9400, 4, curdate());");
            var inventaire = new RENSATIX.Entites.GetDatabase().GetInventaire;
            // The available list and the on-hand list for product 9400 in branch 1 are both called
            // with the same false and true flags.
            Assert.Equal(new[] { "H1-A9400" }, inventaire.GetLstStockDisponibleParSuccPourExpeditionExclureResCommande(9400, 1, false, true).Select(l => l.nomlocalisation));
            Assert.Equal(new[] { "H1-A9400" }, inventaire.GetLstStockEnMainParSuccPourExpeditionExclureResCommande(9400, 1, false, true).Select(l => l.nomlocalisation));
            // Logs the user out, so a later test does not run with this login.
            Auth.Usager = null;
        }
    }
}
