/*
 * Produces the program's inventory, warehouse, label, evaluation and graph reports from a database
 * prepared by raw SQL, and checks the text of each report after TexteDuPdf exports it, with the
 * printed pieces joined by "|". InsererInventaire lays down a shared base (category 9700, two
 * products, three located quantities and an unshipped delivery) that most tests extend with their
 * own rows. Report screens go through Produire, which picks the report by its navigation-bar tag,
 * sets options through private fields and invokes the private Produire handler, and through
 * Apercu, which closes the newest preview and exports its report. Labels and graphs are built
 * directly and exported after CreateDocument; several tests delete their dated rows in a finally
 * block.
 */
using System;
using System.Collections.Generic;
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

namespace Tests
{
    // 004, behind the login: the inventory and warehouse reports, produced by the screens that print them and read back from their PDF export.
    public class RapportsInventaireTests
    {
        // The report that the screen opened in its preview window (frmPrint), as text; the window is closed.
        static string Apercu()
        {
            // Last picks the most recently opened preview and throws when none is open; closing it
            // drops it from Application.OpenForms so the next call cannot reach it again.
            var apercu = Application.OpenForms.OfType<frmPrint>().Last();
            var rapport = (XtraReport)Champ(apercu, "rapport");
            apercu.Close();
            apercu.Dispose();
            return TexteDuPdf(rapport);
        }

        // Category 9700 with two stocked products in a location of branch 1 (and a negative quantity elsewhere).
        static void InsererInventaire()
        {
            // Deletes precede inserts so the base can be laid down again on a database that still
            // holds these ids. Stock 9700 (wool, cost 10.00 plus 1.50 transport) has 3 in location
            // T7-A and -1 in T7-B; stock 9701 (jute, 4.25) has 2 in T7-A. The sale line sells 2 of
            // stock 9700 at cost 10.00 with 1.50 provision, and the delivery takes those 2 from
            // location row 9700.
            Sql("delete from localisationstock where idstock in (9700, 9701); delete from stock where id in (9700, 9701); delete from produit where id in (9700, 9701);" +
                "delete from localisation where id in (9700, 9701); delete from categories where idcategories = 9700; delete from date_priseinv where idcategorie = 9700;" +
                "insert into categories (idcategories, code, descriptionfr, descriptionan, mode_reservation) values (9700, 'INV9700', 'Carpettes essai', 'Test rugs', 0);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, du_promotion, au_promotion) values " +
                "(9700, 'T7-INV-9700', 'Carpette laine', 'Wool rug', 1, 9700, 1, 0, '0001-01-01', '0001-01-01'), (9701, 'T7-INV-9701', 'Carpette jute', 'Jute rug', 1, 9700, 1, 0, '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, coutachat, prixtransport, prixdetail, lotteinture) values (9700, 9700, 0, 10.00, 1.50, 20, 'L1'), (9701, 9701, 0, 4.25, 0, 9, 'L2');" +
                "insert into localisation (id, idsuccursale, nometagere) values (9700, 1, 'T7-A'), (9701, 1, 'T7-B');" +
                "insert into localisationstock (id, idlocalisation, idstock, quantite, priseinventaire) values " +
                "(9700, 9700, 9700, 3, '2024-01-10'), (9701, 9700, 9701, 2, '2024-01-10'), (9702, 9701, 9700, -1, '2024-01-10');" +
                // Two rugs of 9700 sold, taken out of the inventory for delivery T7-LIV-9700 but not shipped yet.
                "delete from transactions_detail where idtransactions_detail = 9700; delete from livraisons where idlivraisons = 9700;" +
                "delete from livraisons_localisation where idlivraison = 9700; delete from livraison_traite where idlivraison = 9700; delete from mouvementinv where idmouvementinv = 9700;" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idproduit, idstock, idunite_mesure, qte_vendue, cout, prix, provision_transport) values (9700, 9700, 9700, 9700, 1, 2, 10.00, 20.00, 1.50);" +
                "insert into livraisons (idlivraisons, numero, idtransaction, date, statut, type, idoccurence_livraison, idsuccursale) values (9700, 'T7-LIV-9700', 9700, '2024-05-20', 1, 1, 0, 1);" +
                "insert into livraisons_localisation (idlivraison, iddetail_transac, idlocalisation_stock, qte_livree) values (9700, 9700, 9700, 2);" +
                "insert into mouvementinv (idmouvementinv, idproduit, idstock, notransaction, datemouvement, provenance, actionposee, idlocalisation) values (9700, 9700, 9700, 'T7-LIV-9700', '2024-05-15', '6', '0', 9700);");
        }

        // As the menu opens frmRapportInventaire: the report is picked in the list, the options set, then "Produire" is clicked.
        static string Produire(frmRapportInventaire f, frmRapportInventaire.Rapport.Type type, Action<Func<string, object>> options)
        {
            // Picks the report whose navigation item Tag equals the enumeration value; First
            // throws when none does.
            var liste = (DevExpress.XtraNavBar.NavBarControl)Champ(f, "navBarControl1");
            liste.SelectedLink = liste.Groups.SelectMany(g => g.ItemLinks).First(l => (int)l.Item.Tag == (int)type);
            // The options callback reads any private field of the form by name.
            options(n => Champ(f, n));
            // The private Produire handler is invoked with a null sender, as the menu item would
            // be; it opens the preview that Apercu reads.
            typeof(frmRapportInventaire).GetMethod("qProduire_MenuItemActivated", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(f, new object[] { null, new Qios.DevSuite.Components.QMenuEventArgs(null, false) });
            return Apercu();
        }

        [Fact]
        public void I12_l_evaluation_d_inventaire_valorise_les_quantites_positives_au_cout_avec_ou_sans_provision()
        {
            InsererInventaire();
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // Summary of one category: 3 × 10.00 + 2 × 4.25; the -1 in the other location does not count.
                string sommaire = Produire(f, frmRapportInventaire.Rapport.Type.evaluationInventaire, c =>
                {
                    ((RadioButton)c("radSommaire")).Checked = true;
                    ((ComboBox)c("cmbCategorie")).SelectedValue = 9700;
                });
                // The title is compared in upper case, so its printed casing does not matter.
                Assert.Contains("ÉVALUATION", sommaire.ToUpper());
                // Amounts use currency format c2 of the current culture.
                Assert.Contains("Valeur de l'inventaire : " + 38.50m.ToString("c2"), sommaire);
                // The 2 wool rugs of the unshipped delivery at the sale line's cost: 2 × 10.00 =
                // 20.00, and 38.50 + 20.00 = 58.50 in total.
                Assert.Contains("Produits vendus non expédiés : " + 20m.ToString("c2"), sommaire);
                Assert.Contains("Total : " + 58.50m.ToString("c2"), sommaire);

                // By category, with the transport provision: (10.00 + 1.50) × 3 + 4.25 × 2.
                string parCategorie = Produire(f, frmRapportInventaire.Rapport.Type.evaluationInventaire, c =>
                {
                    ((ComboBox)c("cmbCategorie")).SelectedIndex = 0;
                    ((RadioButton)c("radSommaire")).Checked = true;
                    ((RadioButton)c("radEvaluationParCategorie")).Checked = true;
                    ((CheckBox)c("chkInclureProvisionEvalInv")).Checked = true;
                });
                // One row per category: code, description, value, unshipped, total.
                Assert.Contains("Catégorie|Description|Valeur|Non expédiés|Total", parCategorie);
                // With the provision the value is 34.50 + 8.50 = 43.00, the unshipped rugs 2 ×
                // (10.00 + 1.50) = 23.00, and 43.00 + 23.00 = 66.00.
                Assert.Contains(string.Join("|", "INV9700", "Carpettes essai", 43m.ToString("n2"), 23m.ToString("n2"), 66m.ToString("n2")), parCategorie);
                f.Close();
            }
        }

        // Month-end "Évaluation" (frmEvaluationInventaire) produced for all branches on a date branch 1 already has: Produire
        // saves each branch's evaluation with Enregistrer, and a second branch (9765) gets its own row's id, under which its
        // stock lines are filed, not branch 1's.
        [Fact]
        public void I12_l_evaluation_d_une_seconde_succursale_prend_l_id_de_sa_propre_ligne()
        {
            // Every evaluation of that date is deleted before and after, so reruns start from the
            // single branch 1 row inserted here.
            const string nettoyer = "delete from evaluationinventaire where date = '2003-03-03';";
            Sql(nettoyer + "insert into evaluationinventaire values (null, '2003-03-03', 1, 0, 1);");
            try
            {
                Connecter();
                // The type is looked up by name in the assembly of Langue and created with
                // Activator for branch 9765.
                var type = typeof(Langue).Assembly.GetType("RENSATIX.Entites.EvaluationInventaire");
                var evaluation = Activator.CreateInstance(type, 0, new DateTime(2003, 3, 3), 1, 0f, 9765);
                Appeler(evaluation, "Enregistrer");
                // The id the object holds after Enregistrer must be that of the row saved for
                // branch 9765, not the branch 1 row of the same date.
                Assert.Equal(Convert.ToInt32(Scalaire("select id from evaluationinventaire where date = '2003-03-03' and idsuccursale = 9765")), type.GetProperty("id").GetValue(evaluation));
            }
            finally { Sql(nettoyer); }
        }

        // "Produire le rapport du jour" of frmEvaluationInventaire on a date that has no evaluation yet (all branches, the default):
        // the evaluation is produced and its stock lines fill the grid.
        [Fact]
        public void I12_produire_l_evaluation_d_une_date_sans_evaluation_la_cree()
        {
            // Detail lines are deleted through a join on their header's date before the headers
            // go, since once the headers are gone the date no longer finds them.
            const string nettoyer = "delete d from detail_evaluationinventaire d join evaluationinventaire e on e.id = d.idevaluationinventaire where e.date = '2003-04-04';" +
                "delete from evaluationinventaire where date = '2003-04-04';";
            InsererInventaire();
            // Produire reads each located stock item of the branch whole: its start and receipt dates, as the program's stock has them.
            Sql(nettoyer + "update stock set datedebut = ifnull(datedebut, '2024-01-10'), datereception = ifnull(datereception, '2024-01-10');");
            Connecter();
            try
            {
                using (var f = new frmEvaluationInventaire())
                {
                    f.Show();
                    // The date is set on the ChoixDate control before producing; the branch choice
                    // stays at the screen's default.
                    Champ<ControlesRensatix.ChoixDate>(f, "chdDate").Date = new DateTime(2003, 4, 4);
                    Appeler(f, "qitmProduire_MenuItemActivated", null, null);
                    // Exactly one evaluation row for branch 1 on that date shows the evaluation
                    // was created.
                    Assert.Equal(1, Convert.ToInt32(Scalaire("select count(*) from evaluationinventaire where date = '2003-04-04' and idsuccursale = 1")));
                    // The first cell of each grid row holds the product number; the base's wool
                    // must be among them.
                    Assert.Contains("T7-INV-9700", Champ<DataGridView>(f, "dgvRapport").Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[0].Value)));
                    f.Close();
                }
            }
            finally { Sql(nettoyer); }
        }

        [Fact]
        public void I12_les_livraisons_non_expediees_listent_les_produits_sortis_de_l_inventaire_et_leur_cout()
        {
            InsererInventaire();
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // Only category 9700 is listed, which holds the delivery of 2 wool rugs.
                string liste = Produire(f, frmRapportInventaire.Rapport.Type.bonsDeLivraison, c => ((ComboBox)c("cmbCategorie")).SelectedValue = 9700);
                Assert.Contains("Livraison|Date|Produit|Description|UM|Qté|Statut|Coût", liste);
                // The delivery's planned date (no occurrence: the delivery's own), the stock code as the query capitalises it, quantity × cost of the sale line.
                Assert.Contains(string.Join("|", "T7-LIV-9700", "2024-05-20", "T7-inv-9700", "Carpette laine", "UN", 2m.ToString("n2")), liste);
                // Searching from the delivery number onward keeps the header out of the match;
                // 20.00 is 2 × 10.00, the sale line's cost, expected twice in a row.
                Assert.Contains(string.Join("|", 20m.ToString("n2"), 20m.ToString("n2")), liste.Substring(liste.IndexOf("T7-LIV-9700")));
                f.Close();
            }
        }

        [Fact]
        public void I12_les_commandes_non_confirmees_et_les_produits_en_commande_listes_a_l_ecran_s_impriment()
        {
            InsererInventaire();
            // Purchase order C9700, not confirmed by supplier T7F9700: 6 wool rugs at 10.00, 2 received, the rest planned for September 15.
            Sql("delete from detail_commande where idcommande = 9700; delete from commande where id = 9700; delete from fournisseur_s where idfournisseur = 9700;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (9700, 'T7F9700', 'Fournisseur Essai', 1);" +
                "insert into commande (id, idsuccursale, nocommande, date, fournisseur, usager, confirme, commentaire) " +
                "values (9700, 1, 'C9700', '2024-09-01', 'T7F9700', (select id from usager where courriel = 'testeur@exemple.test'), 0, 'Rappeler lundi');" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, cout, datelivraisonprevue, receptionfinale, est_backorder, description) " +
                "values (9700, 9700, 1, 9700, 9700, 6, 2, 10.00, '2024-09-15', 0, 0, null);");
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // The supplier is typed and the generate button fills the screen's list, which
                // Produire then prints.
                string nonConfirmees = Produire(f, frmRapportInventaire.Rapport.Type.commandesNonConfirmees, c =>
                {
                    ((TextBox)c("txtNCFournisseur")).Text = "T7F9700";
                    ((Button)c("btnGenererCommandeNonConfirme")).PerformClick();
                });
                Assert.Contains("Fournisseur|Usager|Succursale|Commentaire", nonConfirmees);
                // The earliest planned receipt of the order's lines, the user who ordered, the branch: one line per order of the list.
                Assert.EndsWith(string.Join("|", "C9700", "2024-09-01", "2024-09-15", "Fournisseur Essai", "Test Testeur", "Succursale", "principale", "Rappeler lundi"), nonConfirmees);

                string enCommande = Produire(f, frmRapportInventaire.Rapport.Type.produitsEnCommande, c =>
                {
                    ((TextBox)c("txtFournEnCommande")).Text = "T7F9700";
                    ((Button)c("btnGenererProduitEnCommande")).PerformClick();
                });
                Assert.Contains("Commandé|Reçu|À recevoir|Coût|Prévu le", enCommande);
                // Dates are expected in the current culture's short date pattern; ordered 6,
                // received 2, to receive 6 - 2 = 4, at cost 10.00.
                Assert.Contains(string.Join("|", "C9700", new System.DateTime(2024, 9, 1).ToShortDateString(), "T7-INV-9700", "Carpette laine", "UN",
                    6m.ToString("n2"), 2m.ToString("n2"), 4m.ToString("n2"), 10m.ToString("n2"), new System.DateTime(2024, 9, 15).ToShortDateString()), enCommande);
                // 4 to receive × 10.00.
                Assert.Contains("Total en commande : " + 40m.ToString("c2"), enCommande);
                f.Close();
            }
        }

        [Fact]
        public void I12_le_rapport_min_max_propose_de_commander_jusqu_au_maximum_selon_le_disponible()
        {
            InsererInventaire();
            // Jute rug: minimum 5, maximum 10 at branch 1; 2 on hand, 3 on order.
            Sql("delete from succursale_produit where idproduit = 9701; delete from detail_commande where idlignecommande = 9701;" +
                "insert into succursale_produit (idsuccursale, idproduit, minimum, maximum) values (1, 9701, 5, 10);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, service, receptionfinale, est_backorder) values (9701, 0, 1, 9701, 9701, 3, 0, 0, 0, 0);");
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // rdQteDispo bases the suggestion on the available quantity, and the generate
                // button fills the list before Produire prints it.
                string rapport = Produire(f, frmRapportInventaire.Rapport.Type.minimumMaximum, c =>
                {
                    ((RadioButton)c("rdQteDispo")).Checked = true;
                    ((Button)c("btnGenererMin")).PerformClick();
                });
                Assert.Contains("Selon la quantité disponible", rapport);
                // Columns: minimum, maximum, on hand, reserved, ordered, available, to order.
                Assert.Contains("Produit|Description|UM|Min.|Max.|En main|Réservé|Commandé|Dispo.|À commander", rapport);
                // Available 2 - 0 + 3 = 5, not above the minimum: 10 - 5 to order.
                Assert.Contains(string.Join("|", "T7-INV-9701", "Carpette jute", "UN", 5m.ToString("n2"), 10m.ToString("n2"), 2m.ToString("n2"), 0m.ToString("n2"),
                    3m.ToString("n2"), 5m.ToString("n2"), 5m.ToString("n2")), rapport);
                f.Close();
            }
        }

        [Fact]
        public void I12_le_rapport_min_max_de_toutes_les_succursales_compte_une_fois_l_en_main_d_un_produit_ayant_un_minimum_par_succursale()
        {
            InsererInventaire();
            // Jute rug of supplier T7F9700: a minimum at branches 1 and 2; 2 on hand and 3 on order at branch 1.
            Sql("delete from succursale_produit where idproduit = 9701; delete from detail_commande where idlignecommande = 9701; delete from fournisseur_s where idfournisseur = 9700;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (9700, 'T7F9700', 'Fournisseur Essai', 1); update stock set fournisseur = 'T7F9700' where id = 9701;" +
                "insert into succursale_produit (idsuccursale, idproduit, minimum, maximum) values (1, 9701, 5, 10), (2, 9701, 5, 10);" +
                "insert into detail_commande (idlignecommande, idcommande, idsuccursale, idstock, idproduit, qtecommande, qterecu, service, receptionfinale, est_backorder) values (9701, 0, 1, 9701, 9701, 3, 0, 0, 0, 0);");
            Connecter();
            try
            {
                using (var f = new frmRapportInventaire())
                {
                    f.Show();
                    // SelectedIndex 0 takes the first entry of the branch list, and the supplier
                    // filter narrows the list to the jute rug's supplier.
                    Produire(f, frmRapportInventaire.Rapport.Type.minimumMaximum, c =>
                    {
                        ((ComboBox)c("cmbSuccursale")).SelectedIndex = 0;
                        ((TextBox)c("txtFournisseurMin")).Text = "T7F9700";
                        ((CheckBox)c("chkAffTousLesProduits")).Checked = true;
                        ((Button)c("btnGenererMin")).PerformClick();
                    });
                    // The computed rows are read from the private field lstMin; Single requires
                    // one entry for the jute rug although it has a minimum at two branches.
                    var jute = Champ<List<RENSATIX.Entites.QteMinimale>>(f, "lstMin").Single(q => q.IdProduit == 9701);
                    // On hand 2 and ordered 3 are those of branch 1, counted once rather than
                    // doubled to 4 and 6.
                    Assert.Equal(new[] { 2m, 3m }, new[] { jute.EnMain, jute.Commande });
                    f.Close();
                }
            }
            finally { Sql("delete from succursale_produit where idproduit = 9701 and idsuccursale = 2;"); }
        }

        [Fact]
        public void I12_la_feuille_de_prise_d_inventaire_liste_les_stocks_a_compter_de_la_categorie()
        {
            InsererInventaire();
            // Counting of the category started on June 1st: the stocks last counted before are to count.
            Sql("insert into date_priseinv (date, idcategorie) values ('2024-06-01', 9700); update localisationstock set quantite = 4, priseinventaire = '2024-06-02' where id = 9702;");
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // With the screen's defaults (every category, sorted by location): the stocks to count of every category.
                string defaut = Produire(f, frmRapportInventaire.Rapport.Type.priseInventaire, c => { });
                // Product, description, location, unit, quantity; both T7-A stocks were last
                // counted before the start date, so both are to count.
                Assert.Contains(string.Join("|", "T7-INV-9700", "Carpette laine", "T7-A", "UN", 3m.ToString("n2")), defaut);
                Assert.Contains(string.Join("|", "T7-INV-9701", "Carpette jute", "T7-A", "UN", 2m.ToString("n2")), defaut);
                // The same form is reused: category 9700, sorted by location, the lot column added
                // and the category column removed.
                string feuille = Produire(f, frmRapportInventaire.Rapport.Type.priseInventaire, c =>
                {
                    ((ComboBox)c("cmbCategorie")).SelectedValue = 9700;
                    ((RadioButton)c("rdnTrierParLocalisation")).Checked = true;
                    ((CheckBox)c("chkInclColLotTeinture")).Checked = true;
                    ((CheckBox)c("chkInclColCategorieProduit")).Checked = false;
                });
                Assert.Contains("Produit|Description|Localisation|Lot|UM|Qté", feuille);
                Assert.Contains(string.Join("|", "T7-INV-9700", "Carpette laine", "T7-A", "L1", "UN", 3m.ToString("n2")), feuille);
                Assert.Contains(string.Join("|", "T7-INV-9701", "Carpette jute", "T7-A", "L2", "UN", 2m.ToString("n2")), feuille);
                // Negative and already counted quantities are not listed.
                Assert.DoesNotContain("T7-B", feuille);
                // After the last jute row a 5.00 is expected: the 3 wool and 2 jute listed.
                Assert.Contains(5m.ToString("n2"), feuille.Substring(feuille.LastIndexOf("T7-INV-9701")));
                f.Close();
            }
        }

        [Fact]
        public void I7_le_bon_de_retour_client_figure_a_la_liste_des_retours_et_s_imprime_en_etiquette()
        {
            InsererInventaire();
            // The rug line of sale 9700 (client 9700) comes back: return slip 9700, in transit.
            Sql("delete from requisition_fournisseur_detail where idrequisition_fournisseur = 9700; delete from requisition_fournisseur where idrequisition_fournisseur = 9700;" +
                "delete from transactions where idtransactions = 9700; delete from client_s where idclient = 9700;" +
                "insert into client_s (idclient, numero, nom, type_client, langue, actif, idpays, idprovince) values (9700, 'T7-CLI-9700', 'Distribution Essai', 1, 0, 1, 1, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (9700, 9700, 1, (select id from usager where courriel = 'testeur@exemple.test'), 9700, 1, '2024-05-10');" +
                "insert into requisition_fournisseur (idrequisition_fournisseur, numero, idtransaction, date_ouverture, date_entransit, statut, transporteur, expedie1, expedie2, expedie3, expedie4, description) values " +
                "(9700, 9700, 9700, '2024-07-02', '2024-07-05', 1, 'Purolator', 'Fournisseur Tapis', '12 rue du Retour', 'Laval', 'H7A 1A1', 'Tapis taché');" +
                "insert into requisition_fournisseur_detail (idrequisition_fournisseur, iddetail, idligne_transaction, quantite) values (9700, 9700, 9700, 1);");
            Connecter();
            // Client returns are a module of the distributor companies.
            var session = typeof(Langue).Assembly.GetType("RENSATIX.Entites.Singleton").GetProperty("GetInstance").GetValue(null);
            session.GetType().GetField("moduleDistributeurActif", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(session, true);
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // radEnTransit limits the list to slips in transit.
                string liste = Produire(f, frmRapportInventaire.Rapport.Type.bonDeRetourClient, c => ((RadioButton)c("radEnTransit")).Checked = true);
                Assert.Contains("Client|Produit|Quantité|UM|Commentaire|Statut|En transit", liste);
                // Slip number, opening date, client, product, quantity 1, unit, comment, status
                // and in-transit date, in that order.
                Assert.Contains(string.Join("|", "9700", "2024-07-02", "Distribution Essai", "Carpette laine", "1", "UN", "Tapis taché", "En transit", "2024-07-05"), liste);
                f.Close();
            }
            // As the client's activity opens the slip; then "Étiquette".
            using (var f = new frmRequisitionFournisseur(new RENSATIX.Entites.GetDatabase().GetRequisitionFournisseur.GetRequisitionFournisseurParId(9700)))
            {
                f.Show();
                // The private Étiquette handler is invoked with a null sender; it opens a preview
                // that Apercu exports.
                typeof(frmRequisitionFournisseur).GetMethod("qitmEtiquette_MenuItemActivated", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(f, new object[] { null, new Qios.DevSuite.Components.QMenuEventArgs(null, false) });
                string etiquette = Apercu();
                // The label carries the slip number, the ship-to lines, the carrier and the
                // product count 1.
                Assert.Contains("RETOUR # 9700", etiquette);
                Assert.Contains("Fournisseur Tapis", etiquette);
                Assert.Contains("H7A 1A1", etiquette);
                Assert.Contains("Purolator", etiquette);
                Assert.Contains("Produits : 1", etiquette);
                f.Close();
            }
        }

        // The labels go straight to the printer the user picks: here the same label, built from what the handler reads, is exported instead.
        [Fact]
        public void W1_l_etiquette_d_expedition_porte_l_adresse_de_livraison_la_commande_et_les_palettes()
        {
            InsererInventaire();
            // Transaction 9700 is written again with four ship-to lines and reference 970001, and
            // the base delivery gets a comment.
            Sql("delete from transactions where idtransactions = 9700;" +
                "insert into transactions (idtransactions, reference, idsuccursale, idclient, type_transaction, date_transaction, expedie_a1, expedie_a2, expedie_a3, expedie_a4) " +
                "values (9700, 970001, 1, 9700, 1, '2024-05-10', 'Boutique Essai', '5 rue du Quai', 'Laval QC', 'H7B 2B2');" +
                "update livraisons set commentaire = 'Quai arrière' where idlivraisons = 9700;");
            Connecter();
            // As frmLivraisonNonSorti does for the label column of a delivery, with the 2 pallets typed in.
            var bd = new RENSATIX.Entites.GetDatabase();
            var livraison = bd.GetLivraison.GetLivraisonParId(9700);
            var transaction = bd.GetFacturation.GetTransactionParId(livraison.IdTransaction, null, null, true);
            // 2 is the pallet count; language and branch come from the logged-in session.
            var etiquette = new RENSATIX.Impression.XtraEtiquetteExpedition(livraison, transaction, 2, Langue.IsAnglais(), Auth.IdSuccursale, null, null);
            // CreateDocument builds the pages before the export reads them.
            etiquette.CreateDocument();
            string texte = TexteDuPdf(etiquette);
            Assert.Contains("ÉTIQUETTE D'EXPÉDITION", texte);
            // The four ship-to lines come out as consecutive pieces.
            Assert.Contains("Boutique Essai|5 rue du Quai|Laval QC|H7B 2B2", texte);
            Assert.Contains("Commande : 970001   Livraison : T7-LIV-9700", texte);
            // The delivery's own date is printed.
            Assert.Contains("2024-05-20", texte);
            Assert.Contains("Palettes : 2", texte);
            Assert.Contains("Quai arrière", texte);
        }

        [Fact]
        public void I9_l_etiquette_de_transfert_porte_le_numero_et_la_date_du_transfert()
        {
            Sql("delete from transfert where idtransfert = 9700;" +
                "insert into transfert (idtransfert, numero, date, idfournisseurservice, mode_livraison, commentaire, idtransaction, imprime, idusager, idsuccursale_depart, idstatut) " +
                "values (9700, 'T7-TR-9700', '2024-08-03', 0, 0, 'Deux rouleaux', 0, 0, 0, 1, 0);");
            Connecter();
            // As frmLivraison2 prints the slip of a direct transfer.
            var transfert = new RENSATIX.Entites.GetDatabase().GetTransfert.GetTransfertParId(9700);
            var etiquette = new RENSATIX.Impression.XtraEtiquetteTransfert(transfert, Langue.IsAnglais());
            etiquette.CreateDocument();
            string texte = TexteDuPdf(etiquette);
            // Title, number, date and comment come out as consecutive pieces.
            Assert.Contains("TRANSFERT|T7-TR-9700|2024-08-03|Deux rouleaux", texte);
        }

        // The summary of one category for a past date, read from the saved evaluation, with the transport provision
        // checked gives the saved value with provision.
        [Fact]
        public void I12_l_evaluation_sommaire_d_une_categorie_a_une_date_passee_prend_la_valeur_avec_provision()
        {
            const string nettoyer = "delete from eval_cat_sommaire where date = '2003-05-05';";
            InsererInventaire();
            // The saved row holds 38.50 without and 43.00 with provision; for a past date the
            // report reads this row instead of the stock.
            Sql(nettoyer + "insert into eval_cat_sommaire (date, idcategorie, idsuccursale, code, valeur, valeur_avec_provision, descriptionfr, descriptionan) values " +
                "('2003-05-05', 9700, 1, 'INV9700', 38.50, 43.00, 'Carpettes essai', 'Test rugs');");
            Connecter();
            try
            {
                using (var f = new frmRapportInventaire())
                {
                    f.Show();
                    string sommaire = Produire(f, frmRapportInventaire.Rapport.Type.evaluationInventaire, c =>
                    {
                        ((RadioButton)c("radSommaire")).Checked = true;
                        ((ComboBox)c("cmbCategorie")).SelectedValue = 9700;
                        ((ControlesRensatix.ChoixDate)c("dtpEval")).Date = new DateTime(2003, 5, 5);
                        ((CheckBox)c("chkInclureProvisionEvalInv")).Checked = true;
                    });
                    // The checked provision picks the saved 43.00 rather than 38.50.
                    Assert.Contains("Valeur de l'inventaire : " + 43m.ToString("c2"), sommaire);
                    f.Close();
                }
            }
            finally { Sql(nettoyer); }
        }

        // The summary by supplier of all branches for a past date adds up each supplier's saved values of every branch.
        [Fact]
        public void I12_l_evaluation_par_fournisseur_de_toutes_les_succursales_a_une_date_passee_additionne_les_succursales()
        {
            const string nettoyer = "delete from eval_fournisseur_sommaire where date = '2003-05-06';";
            // Branches 1 and 2 hold 100.00 and 50.00 (110.00 and 55.00 with provision) for the
            // same supplier.
            Sql(nettoyer + "insert into eval_fournisseur_sommaire (date, idfournisseur, idsuccursale, numero_fournisseur, nom_fournisseur, valeur, valeur_avec_provision) values " +
                "('2003-05-06', 9700, 1, 'T7F9700', 'Fournisseur Essai', 100.00, 110.00), ('2003-05-06', 9700, 2, 'T7F9700', 'Fournisseur Essai', 50.00, 55.00);");
            Connecter();
            try
            {
                using (var f = new frmRapportInventaire())
                {
                    f.Show();
                    string parFournisseur = Produire(f, frmRapportInventaire.Rapport.Type.evaluationInventaire, c =>
                    {
                        ((ComboBox)c("cmbSuccursale")).SelectedIndex = 0;
                        ((ComboBox)c("cmbCategorie")).SelectedIndex = 0;
                        ((RadioButton)c("radSommaire")).Checked = true;
                        ((RadioButton)c("rdnEvaluationParFournisseur")).Checked = true;
                        ((ControlesRensatix.ChoixDate)c("dtpEval")).Date = new DateTime(2003, 5, 6);
                    });
                    // With the provision unchecked: 100.00 + 50.00 = 150.00 on one supplier row.
                    Assert.Contains(string.Join("|", "Fournisseur Essai", 150m.ToString("n2")), parFournisseur);
                    f.Close();
                }
            }
            finally { Sql(nettoyer); }
        }

        [Fact]
        public void A7_le_graphique_de_provision_totalise_la_provision_par_fournisseur()
        {
            // Nord has two purchases with provision 10 each and Sud one with 5; costs play no part
            // in the totals asserted.
            var achats = new List<RENSATIX.Rapports.Gestion.Achat>
            {
                new RENSATIX.Rapports.Gestion.Achat { Fournisseur = "Tapis Nord", Cout = 100m, Provision = 10m },
                new RENSATIX.Rapports.Gestion.Achat { Fournisseur = "Tapis Sud", Cout = 50m, Provision = 5m },
                new RENSATIX.Rapports.Gestion.Achat { Fournisseur = "Tapis Nord", Cout = 200m, Provision = 10m },
            };
            // As frmRapportGestion2 does for the transport provision as a graph, grouped by supplier (its group 4).
            var groupes = new List<frmStatistiqueVente2.Group> { new frmStatistiqueVente2.Group(4, "Fournisseur", 0, frmStatistiqueVente2.EnumGroup.fournisseur) };
            // The report gets a header, the purchases, the supplier grouping and the provision
            // kind of report.
            var graphique = new RENSATIX.Rapports.Gestion.XtraProvisionGraph(new RENSATIX.Rapports.ReportHeader { Title = "PROVISION TRANSPORT", Company = "Compagnie" }, achats, groupes, RENSATIX.Rapports.Gestion.XtraProvisionGraph.Rapport.provision);
            graphique.CreateDocument();
            string texte = TexteDuPdf(graphique);
            // The largest bar is 40 wide, the others in proportion; then the total.
            Assert.Contains(string.Join("|", "Tapis Nord", new string('#', 40), 20m.ToString("n2")), texte);
            Assert.Contains(string.Join("|", "Tapis Sud", new string('#', 10), 5m.ToString("n2")), texte);
            // The report ends with the grand total 20 + 5 = 25.
            Assert.EndsWith("|" + 25m.ToString("n2"), texte);
        }
    }
}
