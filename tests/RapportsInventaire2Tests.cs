/*
 * Drives the inventory reports screen frmRapportInventaire and its dialogs through private
 * handlers and fields reached by reflection, then reads each produced report back as text through
 * TexteDuPdf, where the assertions expect the printed pieces joined by "|". Most tests first
 * rewrite their own rows with InsererInventaire and raw SQL, then call Connecter before touching a
 * screen or the data layer. Produire selects a report in the navigation bar, applies the options
 * and invokes the Produire menu handler; Apercu then takes the newest preview window, closes it
 * and exports its report. Dialogs that open modally are handled either by Timer callbacks that
 * poll Application.OpenForms or by FacturationTests.Repondre.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using Xunit;
using static Tests.Commun;
using Colonne = RENSATIX.Entites.Usager.RapportColonne.ListeInventaire;

namespace Tests
{
    // 004, behind the login: the inventory list, the stocktaking variance and the back orders of the inventory reports screen, read back from their PDF export.
    public class RapportsInventaire2Tests
    {
        /// <summary>
        /// Calls a private menu handler by name on any form, with a null sender and an empty
        /// QMenuEventArgs, as a click on the menu item would; an exception raised inside the
        /// handler comes out wrapped in a TargetInvocationException, and a misspelt name makes
        /// GetMethod return null so Invoke fails.
        /// </summary>
        static void Menu(object f, string nom) => f.GetType().GetMethod(nom, BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(f, new object[] { null, new Qios.DevSuite.Components.QMenuEventArgs(null, false) });

        // The report that the screen opened in its preview window (frmPrint), as text; the window is closed.
        static string Apercu()
        {
            // Last picks the most recently opened preview and throws when none is open, so a
            // report that failed to open stops the test here.
            var apercu = Application.OpenForms.OfType<frmPrint>().Last();
            var rapport = (XtraReport)Champ(apercu, "rapport");
            // Closing the window removes it from Application.OpenForms, so the next call to Apercu
            // cannot pick this stale preview again.
            apercu.Close();
            apercu.Dispose();
            return TexteDuPdf(rapport);
        }

        // Category 9750 (reserved by the sale, mode 2): wool rug 9750 (3 on hand, cost 10) and jute rug 9751 (2 on hand, cost 4) in location H8-A of branch 1.
        static void InsererInventaire()
        {
            // Deletes run before inserts so the rows can be laid down again on a database that
            // still holds these ids, and referring rows (localisationstock, then stock) go before
            // the rows they point to. Sisal 9752 is the only stock with supplier H8F9750 and has 1
            // on hand, which the back-order test relies on; wool and jute carry lots L1 and L2 and
            // no supplier.
            Sql("delete from localisationstock where id between 9750 and 9752; delete from stock where id between 9750 and 9752; delete from produit where id between 9750 and 9752;" +
                "delete from localisation where id = 9750; delete from categories where idcategories = 9750; delete from fournisseur_s where idfournisseur = 9750;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9750, 'INV9750', 'Tapis essai', 'Test carpets', 2);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (9750, 'H8F9750', 'Fournisseur Huit', 1);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, ignorer_reserve, du_promotion, au_promotion) values " +
                "(9750, 'H8-INV-9750', 'Tapis laine', 'Wool carpet', 1, 9750, 1, 0, 1, '0001-01-01', '0001-01-01'), (9751, 'H8-INV-9751', 'Tapis jute', 'Jute carpet', 1, 9750, 1, 0, 1, '0001-01-01', '0001-01-01')," +
                "(9752, 'H8-BO-9752', 'Tapis sisal', 'Sisal carpet', 1, 9750, 1, 0, 1, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, coutachat, prixtransport, prixdetail, lotteinture, fournisseur) values " +
                "(9750, 9750, 0, 10, 0, 20, 'L1', ''), (9751, 9751, 0, 4, 0, 9, 'L2', ''), (9752, 9752, 0, 6, 0, 12, '', 'H8F9750');" +
                "insert into localisation (id, idsuccursale, nometagere) values (9750, 1, 'H8-A');" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite, priseinventaire) values (9750, 9750, 9750, 3, '2024-01-10'), (9751, 9750, 9751, 2, '2024-01-10'), (9752, 9750, 9752, 1, '2024-01-10');");
        }

        // The inventory list is opened from the list of reports: the product search (frmRechercheInv3) comes up, its "Imprimer" opens the print options, whose "Imprimer" previews the list.
        [Fact]
        public void I12_la_liste_d_inventaire_imprime_les_produits_trouves_par_la_recherche()
        {
            InsererInventaire();
            Connecter();
            string liste = null;
            // The screen stays open for the whole test; selecting the report below opens the
            // search and print dialogs, and the timers are what act inside them.
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // Two 100 ms timers poll for each dialog in turn: recherche waits for the search
                // form, impression for the print options it opens. Windows Forms timers tick on
                // the message loop of whatever dialog is showing, so they can act while the call
                // that opened that dialog is still blocked.
                var recherche = new Timer { Interval = 100 };
                var impression = new Timer { Interval = 100 };
                recherche.Tick += (s, e) =>
                {
                    // Only a visible search form counts; until one appears the tick returns and
                    // polling goes on.
                    var r = Application.OpenForms.OfType<frmRechercheInv3>().FirstOrDefault(x => x.Visible);
                    if (r == null) return;
                    // The timer is stopped before acting so a later tick cannot repeat the steps,
                    // and impression is started first because the Imprimer handler below opens the
                    // options and does not return until they are closed.
                    recherche.Stop();
                    impression.Start();
                    try
                    {
                        ((TextBox)Champ(r, "txtCode")).Text = "H8-INV";
                        Menu(r, "qitmRechercher_MenuItemActivated");
                        Menu(r, "qitmImprimer_MenuItemActivated");
                    }
                    finally { impression.Stop(); r.Close(); }
                };
                impression.Tick += (s, e) =>
                {
                    var i = Application.OpenForms.OfType<frmRechercheInv3Impression>().FirstOrDefault(x => x.Visible);
                    if (i == null) return;
                    impression.Stop();
                    try
                    {
                        // The user adds the quantity on hand and the cost columns to those of the list.
                        var colonnes = (CheckedListBox)Champ(i, "lstBoxColonnes");
                        for (int n = 0; n < colonnes.Items.Count; n++)
                        {
                            // Each item is a DataRowView whose ID column holds the column's
                            // number, converted to Int16 and cast to the ListeInventaire
                            // enumeration.
                            var c = (Colonne)Convert.ToInt16(((System.Data.DataRowView)colonnes.Items[n])["ID"]);
                            // Only these three are checked here; every other item keeps the check
                            // state the dialog gave it.
                            if (c == Colonne.qteEnMain || c == Colonne.coutUnitaire || c == Colonne.coutTotal)
                                colonnes.SetItemChecked(n, true);
                        }
                        Menu(i, "qitmImprimer_MenuItemActivated");
                        // The preview is read while the options dialog is still open, since its
                        // Imprimer handler has already opened frmPrint.
                        liste = Apercu();
                    }
                    finally { i.Close(); }
                };
                // Started before the selection, because the search opened by selecting the
                // inventory list is answered only by this timer.
                recherche.Start();
                var nav = (DevExpress.XtraNavBar.NavBarControl)Champ(f, "navBarControl1");
                // The link whose item Tag equals the listeInventaire value is selected; First
                // throws when no link carries that tag.
                nav.SelectedLink = nav.Groups.SelectMany(g => g.ItemLinks).First(l => (int)l.Item.Tag == (int)frmRapportInventaire.Rapport.Type.listeInventaire);
                recherche.Dispose();
                impression.Dispose();
                f.Close();
            }
            // Rows print number, description, unit, category, then quantity on hand, unit cost and
            // total cost in n2 format of the current culture: wool 3 × 10 = 30.00, jute 2 × 4 =
            // 8.00.
            Assert.Contains("LISTE D'INVENTAIRE", liste);
            Assert.Contains(string.Join("|", "H8-INV-9750", "Tapis laine", "UN", "Tapis essai", 3m.ToString("n2"), 10m.ToString("n2"), 30m.ToString("n2")), liste);
            Assert.Contains(string.Join("|", "H8-INV-9751", "Tapis jute", "UN", "Tapis essai", 2m.ToString("n2"), 4m.ToString("n2"), 8m.ToString("n2")), liste);
            // 3 × 10 + 2 × 4.
            Assert.EndsWith("|" + 38m.ToString("n2"), liste);
        }

        // The list detailed per stock (the "# stock" column checked): in a category that numbers its stocks, a product's first
        // stock is number 1; the wool rug has only that one, the jute rug has a second, number 2.
        [Fact]
        public void I12_la_liste_d_inventaire_par_stock_inclut_le_premier_stock_de_chaque_produit()
        {
            // The category now numbers its stocks (mode 0), wool and jute stocks become number 1,
            // and sisal stock 9752 moves to the jute product as its number 2, so jute has two
            // stocks and wool one.
            InsererInventaire();
            Sql("update categories set mode_reservation = 0 where idcategories = 9750; update stock set numero = 1 where id in (9750, 9751); update stock set idproduit = 9751, numero = 2 where id = 9752;");
            Connecter();
            try
            {
                // The connection is opened here because the data method is handed only the command
                // it runs.
                using (var c = new RENSATIX.Connexion(true))
                {
                    c.MySqlCommande.Connection.Open();
                    // Products 9750 and 9751, branch 1 and every option flag off; stock 9752 comes
                    // in only through the jute product it now belongs to.
                    var lignes = new RENSATIX.Entites.GetDatabase2().GetInventaire.GetLstProduitsEtStocksPourImpression(c.MySqlCommande, new List<int> { 9750, 9751 }, 1, false, false, false, false, false, false);
                    // Stock, its printed number (none for the first), its quantity on hand.
                    Assert.Equal(new[] { "9750|0|3", "9751|0|2", "9752|2|1" }, lignes.Select(l => $"{l.IdStock}|{l.NumeroStock}|{l.QteEnMain:0.##}").OrderBy(x => x));
                }
            }
            finally { InsererInventaire(); }
        }

        [Fact]
        public void I12_l_ecart_de_prise_d_inventaire_cumule_les_comptes_par_produit_et_les_totalise_par_categorie()
        {
            InsererInventaire();
            // Counting of category 9750 from June 1st (the program needs a count date for all categories too).
            Sql("delete from ecart_priseinventaire where idstock in (9750, 9751); delete from date_priseinv where idcategorie = 9750;" +
                "insert into date_priseinv (date, idcategorie) values ('2024-06-01', 9750);" +
                "insert into ecart_priseinventaire (idstock, idlocalisation, idsuccursale, date, qte_avant, qte_apres, cout) values " +
                // Wool counted twice (3 → 2, 5 → 4), jute once (2 → 5); a count before June 1st and one without difference are left out.
                "(9750, 9750, 1, '2024-06-02 10:00', 3, 2, 10), (9750, 9750, 1, '2024-06-03 10:00', 5, 4, 10), (9751, 9750, 1, '2024-06-02 11:00', 2, 5, 4)," +
                "(9751, 9750, 1, '2024-05-20', 1, 9, 4), (9751, 9750, 1, '2024-06-04', 7, 7, 4);");
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // The category and the per-product grouping are set before Produire runs; the
                // report text starts with its header row.
                string detail = Produire(f, frmRapportInventaire.Rapport.Type.ecartInventaire, c =>
                {
                    ((ComboBox)c("cmbCategorie")).SelectedValue = 9750;
                    ((RadioButton)c("rdnGrouperParProduit")).Checked = true;
                });
                Assert.Contains("Date|Produit|Description|UM|Avant|Après|Écart|Écart $", detail);
                // Wool's two counts are added up: before 3 + 5 = 8, after 2 + 4 = 6, variance -2,
                // and -2 × cost 10 = -20; the row carries the date of the earlier count, and the
                // unit is expected in lower case.
                Assert.Contains(string.Join("|", "2024-06-02", "H8-INV-9750", "Tapis laine", "un", 8m.ToString("n2"), 6m.ToString("n2"), (-2m).ToString("n2"), (-20m).ToString("n2")), detail);
                // Jute counted once: 5 - 2 = 3 at cost 4 gives 12; the count before the start date
                // and the one from 7 to 7 add nothing.
                Assert.Contains(string.Join("|", "2024-06-02", "H8-INV-9751", "Tapis jute", "un", 2m.ToString("n2"), 5m.ToString("n2"), 3m.ToString("n2"), 12m.ToString("n2")), detail);
                // Report totals: quantity -2 + 3 = 1, value -20 + 12 = -8.
                Assert.EndsWith(string.Join("|", 1m.ToString("n2"), (-8m).ToString("n2")), detail);

                // The same form is reused, so category 9750 chosen above still applies; only the
                // grouping changes.
                string parCategorie = Produire(f, frmRapportInventaire.Rapport.Type.ecartInventaire, c => ((RadioButton)c("rdnGrouperParCategorie")).Checked = true);
                // The category totals, then those by unit of measure.
                Assert.Contains(string.Join("|", "Groupe", "Écart qté", "Écart $", "Tapis essai", 1m.ToString("n2"), (-8m).ToString("n2")), parCategorie);
                // With a single unit of measure in the category, its row repeats the category's 1
                // and -8, and the report ends with that same pair.
                Assert.EndsWith(string.Join("|", "un", 1m.ToString("n2"), (-8m).ToString("n2"), 1m.ToString("n2"), (-8m).ToString("n2")), parCategorie);
                f.Close();
            }
        }

        [Fact]
        public void I12_les_backorders_listent_les_produits_reserves_au_dela_du_disponible()
        {
            InsererInventaire();
            // Sisal: 1 on hand, 5 sold on a sales slip (1 shipped) required October 1st, 2 on order: 1 to order.
            Sql("delete from transactions where idtransactions = 9750; delete from transactions_detail where idtransactions_detail = 9750;" +
                "delete from transactions_detail_ignorer_reserve where idlignetransaction = 9750; delete from detail_commande where idlignecommande = 9750;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idclient, type_transaction, date_transaction, date_requise) values (9750, 9750, 1, 0, 2, '2024-09-01', '2024-10-01');" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, idstock, idunite_mesure, qte_vendue, qte_expedie) values (9750, 9750, 9752, 9752, 1, 5, 1);" +
                "insert into transactions_detail_ignorer_reserve (idlignetransaction, idsuccursale) values (9750, 1);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, service, receptionfinale, est_backorder) values (9750, 0, 1, 9752, 9752, 2, 0, 0, 0, 0);");
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // The supplier is typed, flagged as modified like a keyboard entry, and validated
                // by calling its Validating handler directly; the generate button then fills the
                // list that Produire prints.
                string bo = Produire(f, frmRapportInventaire.Rapport.Type.backorder, c =>
                {
                    var fournisseur = (TextBox)c("txtFournisseurBO");
                    fournisseur.Text = "H8F9750";
                    fournisseur.Modified = true;
                    typeof(frmRapportInventaire).GetMethod("txtFournisseurBO_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, new CancelEventArgs() });
                    ((Button)c("btnGenererBO")).PerformClick();
                });
                Assert.Contains("BACKORDER", bo);
                // Headers that print on two lines come out as two pieces, En|commande and
                // À|commander.
                Assert.Contains("Produit|Description|UM|En main|Réservé|En|commande|Dispo.|À|commander|Requise", bo);
                // Sisal: on hand 1, reserved 5 sold - 1 shipped = 4, on order 2 - 0 received = 2,
                // available 1 - 4 + 2 = -1, so 1 to order, with the sale's required date.
                Assert.Contains(string.Join("|", "Fournisseur Huit", "H8-BO-9752", "Tapis sisal", "UN", 1m.ToString("n2"), 4m.ToString("n2"), 2m.ToString("n2"), (-1m).ToString("n2"), 1m.ToString("n2"), "2024-10-01"), bo);
                // Wool and jute have no supplier on their stock, so the supplier filter leaves
                // them out.
                Assert.DoesNotContain("H8-INV-", bo);
                f.Close();
            }
        }

        // As the menu opens frmRapportInventaire: the report is picked in the list, the options set, then "Produire" is clicked.
        static string Produire(frmRapportInventaire f, frmRapportInventaire.Rapport.Type type, Action<Func<string, object>> options)
        {
            // The report is chosen by matching each navigation item's Tag to the enumeration
            // value; First throws when no item carries it.
            var liste = (DevExpress.XtraNavBar.NavBarControl)Champ(f, "navBarControl1");
            liste.SelectedLink = liste.Groups.SelectMany(g => g.ItemLinks).First(l => (int)l.Item.Tag == (int)type);
            // Options run after the selection, against the form's private fields looked up by
            // name, so the values set are those in place when Produire runs.
            options(n => Champ(f, n));
            Menu(f, "qProduire_MenuItemActivated");
            return Apercu();
        }

        // Rapports d'inventaire › « Début prise d'inventaire » shows the button that starts a count; confirmed, it dates the count of each category anew.
        [Fact]
        public void I6_le_bouton_nouvelle_prise_d_inventaire_est_visible_et_demarre_une_prise()
        {
            Connecter();
            var messages = new List<string>();
            // SurFil creates the main menu form and runs the body with it; Repondre answers each
            // dialog that appears while the body runs, through the callback below.
            FacturationTests.SurFil(() => new menu(), m =>
            {
                using (FacturationTests.Repondre(b =>
                {
                    // A plain Form is taken as handled without being recorded; message boxes are
                    // recorded and answered Oui, which confirms the new count; any other window is
                    // reported as not handled by returning false.
                    if (b.GetType() == typeof(Form)) return true;
                    messages.Add(FacturationTests.Texte(b));
                    if (b.GetType().Name == "MessageBoxForm") { FacturationTests.Oui(b); return true; }
                    return false;
                }, m))
                {
                    // The menu entry opens the reports screen as an MDI child; DoEvents lets it
                    // load before it is looked up, and Single requires exactly one such child.
                    Appeler(m, "qbtnRapportInv_ItemActivated", null, null);
                    Application.DoEvents();
                    var f = m.MdiChildren.OfType<frmRapportInventaire>().Single();
                    var nav = Champ<DevExpress.XtraNavBar.NavBarControl>(f, "navBarControl1");
                    // The button is checked only after this report is selected and the screen has
                    // processed its pending events.
                    nav.SelectedLink = nav.Groups.SelectMany(g => g.ItemLinks).First(l => (int)l.Item.Tag == (int)frmRapportInventaire.Rapport.Type.debutPriseInventaire);
                    Application.DoEvents();
                    var bouton = Champ<Button>(f, "btnNouvellePriseInv");
                    Assert.True(bouton.Visible, "le bouton « Nouvelle prise d'inventaire » n'est pas visible");
                    // The click asks for confirmation, and the Oui given by the responder lets the
                    // reset go through.
                    bouton.PerformClick();
                }
            });
            Assert.Contains(messages, t => t.Contains("La prise d'inventaire sera réinitialisée"));
            // The dates of the count before are wiped; the company's category (GEN, stock generated) is dated today.
            Assert.Equal("1|0", Scalaire("select concat(sum(idcategorie = 1 and date = curdate()), '|', sum(date < curdate())) from date_priseinv"));
        }
    }
}
