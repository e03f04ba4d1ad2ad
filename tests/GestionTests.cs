/*
 * Drives the group's management and accounting screens end to end against the test database. Each
 * test first deletes and reinserts its own rows with fixed ids between 9550 and 9583 through Sql,
 * so a rerun starts from the same state. It then opens the screen as its caller would, fills the
 * controls that Champ returns by name, and clicks buttons or calls private handlers by reflection.
 * The outcome is read back from the database through Ligne or Scalaire, from a grid or chart, or
 * from the report that RapportAffiche takes out of frmPrint. Modal dialogs raised during a call
 * are answered by a WinForms Timer that scans the open forms every 100 ms, and tests that change
 * shared settings or the thread culture restore them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Solvaria_Regroupement;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: supplier payments and reports, the T5018 file, sales statistics, the CRM dashboard, the group's
    // settings and merchant products, the service supplier search and supplier PDF forms.
    public class GestionTests
    {
        /// <summary>
        /// PerformClick raises Click only when the button can be selected, that is visible and
        /// enabled on a shown form, which is why every test calls Show on its form before clicking.
        /// </summary>
        static void Cliquer(Form f, string bouton) => Champ<Button>(f, bouton).PerformClick();

        // The report a screen has just opened in frmPrint; the preview is closed.
        static DevExpress.XtraReports.UI.XtraReport RapportAffiche()
        {
            // Single fails unless exactly one preview is open, so a preview left open by an
            // earlier test would make the next report test fail here.
            var apercu = Application.OpenForms.OfType<frmPrint>().Single();
            // The report is read from the preview's field before the form goes away, and the
            // caller keeps using that reference to extract the text.
            var rapport = Champ<DevExpress.XtraReports.UI.XtraReport>(apercu, "rapport");
            // Closing and disposing removes the preview from Application.OpenForms, which keeps
            // the Single lookup of the next report test down to its own preview.
            apercu.Close();
            apercu.Dispose();
            return rapport;
        }

        /// <summary>
        /// Runs one query on a connection of its own, opened with Commun.Connexion, and returns the
        /// first row's values in the order of the select list; any further rows are ignored.
        /// </summary>
        static object[] Ligne(string sql, params (string, object)[] valeurs)
        {
            using (var cnn = new MySqlConnector.MySqlConnection(Commun.Connexion))
            using (var cmd = new MySqlConnector.MySqlCommand(sql, cnn))
            {
                // Each tuple is a parameter name as written in the SQL, with its "@" prefix, and
                // its value.
                foreach (var (nom, valeur) in valeurs)
                    cmd.Parameters.AddWithValue(nom, valeur);
                cnn.Open();
                using (var r = cmd.ExecuteReader())
                {
                    // A query that returns no row fails the test here instead of returning an
                    // empty array.
                    Assert.True(r.Read());
                    var ligne = new object[r.FieldCount];
                    // GetValues fills the array column by column, with DBNull.Value for null
                    // columns, so callers convert with Convert.ToInt32 or Convert.ToDecimal rather
                    // than casting.
                    r.GetValues(ligne);
                    return ligne;
                }
            }
        }

        // The group's API access and Acomba path, as the menu opens the screen; "Enregistrer" writes them back.
        [Fact]
        public void G1_les_parametres_du_regroupement_sont_relus_et_enregistres()
        {
            Connecter();
            // The C# literal holds C:\\Acomba9550, which MySQL unescapes to C:\Acomba9550, the
            // value the path field must show below.
            Sql("update parametre_solvaria set username = 'groupe9550', password = 'secret9550', chemin_acomba = 'C:\\\\Acomba9550' where idparametre_solvaria = 1;");

            using (var f = new frmParametreSolvaria())
            {
                // The fields are checked only after Show, so the values come from the screen as
                // the menu displays it.
                f.Show();
                Assert.Equal("groupe9550", Champ<TextBox>(f, "txtUsername").Text);
                Assert.Equal("secret9550", Champ<TextBox>(f, "txtPassword").Text);
                Assert.Equal("C:\\Acomba9550", Champ<TextBox>(f, "txtCheminAcomba").Text);
                Champ<TextBox>(f, "txtUsername").Text = "groupe9551";
                Champ<TextBox>(f, "txtPassword").Text = "secret9551";
                Champ<TextBox>(f, "txtCheminAcomba").Text = "D:\\Acomba9551";
                // Saving happens while the form is still open, before the using block disposes it.
                Cliquer(f, "btnEnregistrer");
            }

            // Assert.Equal on object arrays compares element by element, so the three columns must
            // come back as strings in the order of the select list.
            var ligne = Ligne("select username, password, chemin_acomba from parametre_solvaria where idparametre_solvaria = 1");
            Assert.Equal(new object[] { "groupe9551", "secret9551", "D:\\Acomba9551" }, ligne);
        }

        // The accounts of the Shopify payments to merchants and the commission, as frmPaiementsShopify opens the settings.
        [Fact]
        public void G4_les_comptes_et_la_commission_des_paiements_Shopify_sont_enregistres()
        {
            Connecter();
            // Three accounts are inserted: payable, bank and commission. The commission account
            // starts as null so its box is empty, and the percentage is stored as a fraction,
            // 0.0725.
            Sql("delete from comptes_gl where idcomptes_gl between 9550 and 9552;" +
                "insert into comptes_gl (idcomptes_gl, numero, description, categorie, actif, iddevise, compte_bancaire) values " +
                "(9550, '2955', 'Marchands à payer', 1, 1, 1, 0), (9551, '1955', 'Banque Shopify', 0, 1, 1, 1), (9552, '4955', 'Commissions', 3, 1, 1, 0);" +
                "update parametre_solvaria set username = 'groupe9550', password = 'secret9550', chemin_acomba = '', idcompte_a_payer = 9550, idcompte_bancaire = 9551, idcompte_commission = null, pourcentage_commission = 0.0725 where idparametre_solvaria = 1;");

            using (var f = new frmPaiementShopifyParametre())
            {
                f.Show();
                // Each account is displayed as "number - description".
                Assert.Equal("2955 - Marchands à payer", Champ<TextBox>(f, "txtCompteAPayer").Text);
                Assert.Equal("1955 - Banque Shopify", Champ<TextBox>(f, "txtCompteBancaire").Text);
                Assert.Equal("", Champ<TextBox>(f, "txtCompteCommission").Text);
                // The stored fraction 0.0725 is shown as the percentage 7.25; the expected text
                // uses the same "0.##" format in the current culture, so the decimal separator
                // matches.
                Assert.Equal(7.25m.ToString("0.##"), Champ<TextBox>(f, "txtCommission").Text);
                // The commission account as the account search gives it back; the percentage typed by the user.
                var commission = Champ<TextBox>(f, "txtCompteCommission");
                // Afficher is private and static. It gets the commission box and the account id as
                // a nullable int, the way the result of an account search reaches the screen.
                typeof(frmPaiementShopifyParametre).GetMethod("Afficher", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { commission, (int?)9552 });
                // The percentage is typed in the current culture's format; 12.5 must be saved as
                // the fraction 0.125, as checked below.
                Champ<TextBox>(f, "txtCommission").Text = 12.5m.ToString();
                Cliquer(f, "btnEnregistrer");
            }

            var ligne = Ligne("select username, idcompte_a_payer, idcompte_bancaire, idcompte_commission, pourcentage_commission from parametre_solvaria where idparametre_solvaria = 1");
            // The username stays groupe9550: this screen writes only the accounts and the
            // commission of the settings row.
            Assert.Equal("groupe9550", ligne[0]);
            Assert.Equal(9550, Convert.ToInt32(ligne[1]));
            Assert.Equal(9551, Convert.ToInt32(ligne[2]));
            Assert.Equal(9552, Convert.ToInt32(ligne[3]));
            Assert.Equal(0.125m, Convert.ToDecimal(ligne[4]));
        }

        // Head office approves a product a merchant sent; the stock line and the approval row take the new status.
        [Fact]
        public void G5_approuver_un_produit_de_marchand_met_a_jour_son_stock_et_son_statut()
        {
            Connecter();
            // Sets up one merchant, its product, a stock line that is neither approved nor
            // rejected, and an approval row with status 0.
            Sql("delete from client_s where idclient = 9553; delete from produit_marchand where id_produit_marchand = 9553; delete from produit_approuve where id_produit_marchand = 9553;" +
                "delete from produit_marchand_stock where idproduit_marchand_stock = 9553; delete from produit_approuve_stock where idproduit_marchand_stock = 9553;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9553, 'T4-MAR-9553', 'Marchand Approbation', '1 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into produit_marchand (id_produit_marchand, idmarchand, code_produit, description_fr, description_an, prix_detail) " +
                "values (9553, 9553, 'T4-PM-9553', 'Carreau marchand', 'Merchant tile', 24.95);" +
                "insert into produit_marchand_stock (idproduit_marchand_stock, idproduit_marchand, numero_stock, idstock, approuve, rejette) values (9553, 9553, 3, 0, 0, 0);" +
                "insert into produit_approuve_stock (idproduit_marchand_stock, idproduit_marchand, statut) values (9553, 9553, 0);");

            // As the menu opens it; the user searches the code, selects the line and approves it.
            using (var f = new frmApprobationProduitMarchand())
            {
                f.Show();
                // The code typed here is the search filter; the grid is filled only by
                // btnRechercher.
                Champ<TextBox>(f, "txtCode").Text = "T4-PM-9553";
                Cliquer(f, "btnRechercher");
                var grille = Champ<DataGridView>(f, "dgvProduits");
                // Only the product whose code was searched is listed.
                Assert.Equal(1, grille.Rows.Count);
                // The first five cells hold the merchant's name, the code, the French description,
                // the stock number as an int and the price as text formatted "N2"; the sixth cell,
                // the status, is checked after approval.
                Assert.Equal(new object[] { "Marchand Approbation", "T4-PM-9553", "Carreau marchand", 3, 24.95m.ToString("N2") },
                    grille.Rows[0].Cells.Cast<DataGridViewCell>().Take(5).Select(c => c.Value).ToArray());
                // Setting CurrentCell chooses the line btnApprouver acts on.
                grille.CurrentCell = grille.Rows[0].Cells[0];
                Cliquer(f, "btnApprouver");
                // The status cell changes in place, without a new search.
                Assert.Equal("Approuvé", grille.Rows[0].Cells[5].Value);
            }

            var ligne = Ligne("select s.approuve, s.rejette, a.statut from produit_marchand_stock as s join produit_approuve_stock as a on a.idproduit_marchand_stock = s.idproduit_marchand_stock " +
                "where s.idproduit_marchand_stock = 9553");
            // The approval sets approuve to 1, leaves rejette at 0 and gives the approval row the
            // status of ProduitMarchand.Stock.Statut.approuver.
            Assert.Equal(1, Convert.ToInt32(ligne[0]));
            Assert.Equal(0, Convert.ToInt32(ligne[1]));
            Assert.Equal((int)ProduitMarchand.Stock.Statut.approuver, Convert.ToInt32(ligne[2]));
        }

        // The approved copy of a merchant product takes the company's category named as the merchant's; changed by its
        // merchant (its stock sent again for approval) and approved again, the copy takes the new description and price.
        [Fact]
        public void G5_le_produit_approuve_prend_sa_categorie_puis_les_changements_du_marchand_approuves_de_nouveau()
        {
            Connecter();
            // The stock line is inserted with no approval row and with the default approval
            // columns, and the product carries a category description.
            Sql("delete from client_s where idclient = 9573; delete from produit_marchand where id_produit_marchand = 9573; delete from produit_approuve where id_produit_marchand = 9573;" +
                "delete from produit_marchand_stock where idproduit_marchand_stock = 9573; delete from produit_approuve_stock where idproduit_marchand_stock = 9573;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9573, 'T4-MAR-9573', 'Marchand Catégorie', '1 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into produit_marchand (id_produit_marchand, idmarchand, code_produit, description_fr, description_an, prix_detail, categorie_desc_fr, categorie_desc_an) " +
                "values (9573, 9573, 'T4-PM-9573', 'Dalle marchand', 'Merchant slab', 30, 'Général', 'General');" +
                "insert into produit_marchand_stock (idproduit_marchand_stock, idproduit_marchand, numero_stock, idstock) values (9573, 9573, 1, 0);");
            using (var f = new frmApprobationProduitMarchand())
            {
                f.Show();
                Champ<TextBox>(f, "txtCode").Text = "T4-PM-9573";
                // Two passes are made. The first approval creates the approved copy, and the
                // second must update that copy after the merchant's change. Each expected value is
                // category id, French description and price joined by "|", with the price at the
                // column's scale, so 30 is written as 30.0000.
                foreach (var attendu in new[] { "1|Dalle marchand|30.0000", "1|Dalle grise|35.0000" })
                {
                    // The search is run again on each pass so the grid reloads the line that was
                    // put back for approval.
                    Cliquer(f, "btnRechercher");
                    var grille = Champ<DataGridView>(f, "dgvProduits");
                    grille.CurrentCell = grille.Rows[0].Cells[0];
                    Cliquer(f, "btnApprouver");
                    Assert.Equal(attendu, Scalaire("select concat(idcategorie, '|', description_fr, '|', prix_detail) from produit_approuve where id_produit_marchand = 9573"));
                    // The product is changed, and approuve is reset to 0 so the stock line is
                    // listed again in the next pass.
                    Sql("update produit_marchand set description_fr = 'Dalle grise', prix_detail = 35 where id_produit_marchand = 9573; update produit_marchand_stock set approuve = 0 where idproduit_marchand_stock = 9573;");
                }
            }
        }

        // The supplier invoice list of a period for a range of suppliers, as the screen of the menu builds it and frmPrint shows it.
        [Fact]
        public void F6_le_rapport_fournisseur_liste_les_factures_de_la_periode()
        {
            Connecter();
            // One supplier with three invoices: two in April 2023 and one in May that the April
            // period must leave out.
            Sql("delete from fournisseur_s_facture where idfacture between 9554 and 9556; delete from fournisseur_s where idfournisseur = 9554;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise) " +
                "values (9554, 'T4-F-9554', 'Céramiques Rapport', '2 rue', 'Laval', 1, 1, 'H7A 1A1', 0, 0, 1, 1, 1);" +
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpaye_a, idpayable, date, sous_total, transport, frais_retour, escompte, taxe1, taxe2, type, idsuccursale, iddevise) values " +
                "(9554, 'FA-95541', 9554, 9554, 1, '2023-04-03', 100.00, 10.00, 0, 0, 5.50, 10.97, 0, 1, 1)," +
                "(9555, 'FA-95542', 9554, 9554, 1, '2023-04-20', 250.00, 0, 0, 0, 12.50, 24.94, 0, 1, 1)," +
                // Outside the period.
                "(9556, 'FA-95543', 9554, 9554, 1, '2023-05-02', 999.00, 0, 0, 0, 0, 0, 0, 1, 1);");

            using (var f = new RENSATIX.Comptabilite.frmRapportFournisseur())
            {
                f.Show();
                // The period is April 1 to April 30, and both ends of the supplier range name the
                // same supplier.
                Champ<DateTimePicker>(f, "dtpDu").Value = new DateTime(2023, 4, 1);
                Champ<DateTimePicker>(f, "dtpAu").Value = new DateTime(2023, 4, 30);
                Champ<TextBox>(f, "txtFournDe").Text = "T4-F-9554";
                Champ<TextBox>(f, "txtFournA").Text = "T4-F-9554";
                Cliquer(f, "btnGenerer");
            }
            // The preview opened by btnGenerer outlives the report screen, so it is read after the
            // using block has closed that screen.
            string texte = TexteDuPdf(RapportAffiche());

            Assert.Contains("LISTE DES FACTURES - FOURNISSEUR", texte);
            // Per invoice: number, date, type, subtotal, taxes, total (with the transport) and currency; then the totals.
            Assert.Contains(string.Join("|", "Céramiques rapport", "FA-95541", "2023-04-03", "Facture", 100m.ToString("n2"), 5.50m.ToString("n2"), 10.97m.ToString("n2"), 126.47m.ToString("n2"), "CAD"), texte);
            // Only the first line of the supplier carries its name; 287.44 is 250.00 + 12.50 +
            // 24.94.
            Assert.Contains(string.Join("|", "FA-95542", "2023-04-20", "Facture", 250m.ToString("n2"), 12.50m.ToString("n2"), 24.94m.ToString("n2"), 287.44m.ToString("n2"), "CAD"), texte);
            Assert.DoesNotContain("FA-95543", texte);
            // Column totals of the two April invoices: 100 + 250 = 350, 5.50 + 12.50 = 18, 10.97 +
            // 24.94 = 35.91, and 126.47 + 287.44 = 413.91.
            Assert.Contains(string.Join("|", 350m.ToString("n2"), 18m.ToString("n2"), 35.91m.ToString("n2"), 413.91m.ToString("n2")), texte);
        }

        // The T5018 government file of the management report: the transmitter (frmEnvoieT5018Xml), then one slip per
        // service supplier identified and paid 500 $ or more in the period, and the summary.
        [Fact]
        public void A7_le_fichier_T5018_a_un_feuillet_par_sous_traitant_identifie_paye_500_ou_plus()
        {
            Connecter();
            // Sets up fiscal year 2019 and four service suppliers. The first is paid 400 + 350 =
            // 750 in 2019, and its 1000 in January 2020 is out of the period. The second is paid
            // 600, the third 499.99 (below 500), and the fourth 900 but has no identification
            // number. compte_arc is set for the transmitter and cleared in the finally block.
            Sql("delete from fournisseur_s_paiement where idfournisseur between 9557 and 9560; delete from fournisseur_s where idfournisseur between 9557 and 9560;" +
                "delete from exercice_periode where idexercice_periode = 9557; delete from exercice where idexercice = 9557;" +
                "insert into exercice (idexercice, numero, description, debut, fin) values (9557, 9557, 'Exercice 2019', '2019-01-01', '2019-12-31 23:59:59');" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description) values (9557, 9557, 1, '2019-01-01', '2019-12-31', 'Année 2019');" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise, type_identification, numero_identification) values " +
                "(9557, 'T4-ST-9557', 'Poseurs Compagnie', '3 rue du Chantier', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1, 0, '123456789RT0001')," +
                "(9558, 'T4-ST-9558', 'Poseur Particulier', '4 rue du Chantier', 'Toronto', 1, 2, 'M5V 1A1', 1, 0, 1, 1, 1, 1, '046454286')," +
                "(9559, 'T4-ST-9559', 'Poseur Petit', '5 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1, 0, '987654321RT0001')," +
                "(9560, 'T4-ST-9560', 'Poseur Sans Numero', '6 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1, 0, '');" +
                "insert into fournisseur_s_paiement (idfournisseur_paiement, numero, idfournisseur, idpayable, date, montant) values " +
                "(9557, 95571, 9557, 1, '2019-03-01', 400.00), (9558, 95572, 9557, 1, '2019-09-15', 350.00), (9559, 95573, 9557, 1, '2020-01-10', 1000.00)," +
                "(9560, 95574, 9558, 1, '2019-06-01', 600.00), (9561, 95575, 9559, 1, '2019-06-01', 499.99), (9562, 95576, 9560, 1, '2019-06-01', 900.00);" +
                "update parametre set compte_arc = '111111111RZ0001' where numero = 1;");
            // Path.GetTempPath already ends with a separator, so the path holds a doubled
            // backslash, which Windows accepts. The file name carries today's date, the name the
            // screen is expected to write.
            string fichier = Path.GetTempPath() + "\\T5018" + "\\" + "GOUV-T5018-" + DateTime.Now.ToString("yyyy-MM-dd") + ".xml";
            // File.Delete does nothing for an absent file; removing an earlier file keeps a stale
            // one from passing the checks below.
            File.Delete(fichier);

            var titres = new List<string>();
            // A WinForms Timer ticks on the UI thread, including inside the message loop of a
            // modal dialog, so it can answer dialogs while the reflected call below is blocked in
            // ShowDialog.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // The modal forms are copied to a list first, because closing one changes
                // Application.OpenForms during the loop.
                foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToList())
                {
                    // Titles are kept in the order the dialogs appear, so the first dialog and the
                    // transmitter form can be checked afterwards.
                    titres.Add(autre.Text);
                    if (autre is frmEnvoieT5018Xml t)
                    {
                        // These values fill the transmitter form; they must come back in the T619
                        // record of the file.
                        Champ<TextBox>(t, "txtIdentification").Text = "REF9557";
                        Champ<TextBox>(t, "txtNom").Text = "Responsable Paie";
                        Champ<TextBox>(t, "txtIndicatif").Text = "450";
                        Champ<TextBox>(t, "txtTelephone").Text = "5550123";
                        Champ<TextBox>(t, "txtCourriel").Text = "paie@exemple.test";
                        Champ<Button>(t, "btnEnvoyer").PerformClick();
                    }
                    else
                        autre.DialogResult = DialogResult.Yes; // "Désirez-vous continuer ?"; any later dialog is closed
                }
            };
            try
            {
                using (var f = new frmRapportGestion2())
                {
                    f.Show();
                    // The period is the whole of 2019, set on the DateEdit controls before the XML
                    // is produced.
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2019, 1, 1);
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2019, 12, 31);
                    // The timer starts just before the call that opens the dialogs, so no tick
                    // runs while the form is being set up.
                    minuterie.Start();
                    // The menu item "Produire XML"; the check of the file against the CRA schemas downloads them from GCS, out of reach here.
                    try { typeof(frmRapportGestion2).GetMethod("qProduireXml_MenuItemActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null }); }
                    catch (TargetInvocationException) { }
                }
            }
            finally
            {
                // The timer is disposed and compte_arc is cleared even when the call fails, so no
                // later test sees them.
                minuterie.Dispose();
                Sql("update parametre set compte_arc = '' where numero = 1;");
            }

            // The first dialog is the confirmation, answered Yes by the timer, and a window whose
            // title starts with T5018 is shown afterwards.
            Assert.Equal("Attention", titres.First());
            Assert.Contains(titres, t => t.StartsWith("T5018"));
            // The file is loaded from disk, where the screen wrote it before the schema check
            // failed, and is then deleted.
            var xml = System.Xml.Linq.XDocument.Load(fichier);
            File.Delete(fichier);
            // v gives the text of the first descendant with that name; a missing element makes
            // First throw and fails the test.
            Func<System.Xml.Linq.XElement, string, string> v = (x, n) => x.Descendants(n).First().Value;
            var t619 = xml.Root.Element("T619");
            Assert.Equal("111111111RZ0001", v(t619, "bn15"));
            Assert.Equal("REF9557", v(t619, "sbmt_ref_id"));
            Assert.Equal("Responsable Paie|450|5550123|paie@exemple.test", string.Join("|", t619.Element("CNTC").Elements().Select(x => x.Value)));
            // Only slips of suppliers whose names start with "Poseur" are kept, because other
            // suppliers in the database may also produce slips.
            var feuillets = xml.Descendants("T5018Slip").Where(x => v(x, "l1_nm").StartsWith("Poseur")).ToList();
            // Only the first two suppliers get slips, in this order. The third is below 500 and
            // the fourth has no number.
            Assert.Equal(new[] { "Poseurs Compagnie", "Poseur Particulier" }, feuillets.Select(x => v(x, "l1_nm")));
            // Company number: zero SIN, its account number, type 3; SIN: the SIN, a zero account number, type 1.
            Assert.Equal(new[] { "000000000", "123456789RT0001", "3" }, new[] { v(feuillets[0], "sin"), v(feuillets[0], "rcpnt_bn"), v(feuillets[0], "rcpnt_tcd") });
            Assert.Equal(new[] { "046454286", "000000000RZ0000", "1" }, new[] { v(feuillets[1], "sin"), v(feuillets[1], "rcpnt_bn"), v(feuillets[1], "rcpnt_tcd") });
            // The amounts are read with the invariant culture because the file writes a decimal
            // point; 750 is the sum of the two 2019 payments.
            Assert.Equal(750m, decimal.Parse(v(feuillets[0], "sbctrcr_amt"), System.Globalization.CultureInfo.InvariantCulture));
            Assert.Equal(600m, decimal.Parse(v(feuillets[1], "sbctrcr_amt"), System.Globalization.CultureInfo.InvariantCulture));
            // The second supplier's province and country are written as codes, and its postal code
            // keeps its space.
            Assert.Equal(new[] { "ON", "CAN", "M5V 1A1" }, new[] { v(feuillets[1], "prov_cd"), v(feuillets[1], "cntry_cd"), v(feuillets[1], "pstl_cd") });
            var sommaire = xml.Descendants("T5018Summary").Single();
            // The summary's period end is split into day, month and year elements, taken from the
            // end of the period.
            Assert.Equal("31|12|2019", string.Join("|", sommaire.Element("PRD_END_DT").Elements().Select(x => x.Value)));
            // slp_cnt is compared with every slip in the file, not only the two test suppliers'
            // slips.
            Assert.Equal(xml.Descendants("T5018Slip").Count().ToString(), v(sommaire, "slp_cnt"));
        }

        // Sales statistics of a period for one client (summary report), as the menu opens the screen and "Produire" builds it.
        [Fact]
        public void C9_les_statistiques_de_vente_totalisent_les_ventes_et_couts_factures_du_client()
        {
            Connecter();
            // Child rows are deleted before their parents: details, ledger postings and invoices
            // go before the transactions and the client.
            Sql("delete from transactions_detail where idtransaction between 9561 and 9562; delete from inscription_client where idinscription_client between 9561 and 9562;" +
                "delete from transactions_facture where idtransactions_facture between 9561 and 9562; delete from transactions where idtransactions between 9561 and 9562;" +
                "delete from client_s where idclient = 9561;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9561, 'T4-CLI-9561', 'Boutique Stats', '7 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction) values " +
                "(9561, 9561, 1, @vendeur, 9561, 1), (9562, 9562, 1, @vendeur, 9561, 1);" +
                "insert into transactions_facture (idtransactions_facture, idtransaction, numero, date) values (9561, 9561, 'F-9561', '2022-06-10'), (9562, 9562, 'F-9562', '2022-08-01');" +
                // Both invoices are posted to the ledger; the second is outside the period.
                "insert into inscription_client (idinscription_client, numero, idclient, idfacture, idrecevable, date, inscrit_au_gl, type, idsuccursale) values " +
                "(9561, 9561, 9561, 9561, 1, '2022-06-10', 1, 2, 1), (9562, 9562, 9561, 9562, 1, '2022-08-01', 1, 2, 1);" +
                "insert into transactions_detail (idtransaction, idfacture, ligne, description, qte_vendue, cout, provision_transport, prix, escompte, retenue_contractuelle) values " +
                "(9561, 9561, 1, 'Tapis stats', 2, 10.00, 0, 20.00, 0.15, 0), (9561, 9561, 2, 'Pose stats', 1, 60.00, 0, 100.00, 0, 0), (9562, 9562, 1, 'Hors période', 5, 1, 0, 1000.00, 0, 0);",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));

            using (var f = new frmStatistiqueVente2())
            {
                f.Show();
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpDu").DateTime = new DateTime(2022, 6, 1);
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2022, 6, 30);
                Champ<TextBox>(f, "txtClient").Text = "T4-CLI-9561";
                // The menu handler is private and is called by reflection with null sender and
                // arguments, as the screen has no button for it.
                typeof(frmStatistiqueVente2).GetMethod("qProduire_MenuItemActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
            }
            string texte = TexteDuPdf(RapportAffiche());

            Assert.Contains("RAPPORT DES VENTES", texte);
            // Cost 2 x 10.00 + 60.00, sales 2 x (20.00 less 15 %) + 100.00, profit; the invoice of August is out of the period.
            Assert.Contains(string.Join("|", "Total", 80m.ToString("n2"), 134m.ToString("n2"), 54m.ToString("n2")), texte);
        }

        // The CRM dashboard as the menu opens it; the client filter reloads the quotes / sales orders chart of the last 30 days.
        [Fact]
        public void R2_le_tableau_de_bord_CRM_compte_les_soumissions_et_bons_de_vente_du_client()
        {
            Connecter();
            // The quotes are dated relative to curdate(), at 2, 10, 20 and 60 days back, so the
            // last-30-days window keeps three of them whatever day the test runs.
            Sql("delete from suivi_transaction where idtransaction between 9563 and 9567; delete from transactions where idtransactions between 9563 and 9567;" +
                "delete from client_s where idclient = 9563;" +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9563, 'T4-CLI-9563', 'Client Tableau', '8 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                // Three quotes of the period, one older; two sales orders, one of them invoiced; one quote won.
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values " +
                "(9563, 9563, 1, @vendeur, 9563, 1, curdate() - interval 2 day), (9564, 9564, 1, @vendeur, 9563, 1, curdate() - interval 10 day)," +
                "(9565, 9565, 1, @vendeur, 9563, 1, curdate() - interval 20 day), (9566, 9566, 1, @vendeur, 9563, 1, curdate() - interval 60 day)," +
                "(9567, 9567, 1, @vendeur, 1, 1, curdate() - interval 1 day);" + // another client's
                "insert into suivi_transaction (date, idtransaction, idusager, idclient, idvendeur, type_transaction, action, idsuccursale) values " +
                "(curdate() - interval 5 day, 9563, @vendeur, 9563, @vendeur, 1, 35, 1)," +
                "(curdate() - interval 5 day, 9567, @vendeur, 9563, @vendeur, 2, 1, 1), (curdate() - interval 4 day, 9567, @vendeur, 9563, @vendeur, 2, 20, 1)," +
                "(curdate() - interval 3 day, 9568, @vendeur, 9563, @vendeur, 2, 1, 1);",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));

            using (var f = new RENSATIX.CRM.frmTableauDeBord())
            {
                f.Show();
                // DoEvents processes the messages queued by Show, so the dashboard finishes its
                // first load before the filter changes.
                Application.DoEvents();
                var client = Champ<TextBox>(f, "txtClient");
                client.Text = "T4-CLI-9563";
                // Setting Text from code leaves Modified false. Setting Modified by hand makes the
                // change look typed, as it would be before Validating.
                client.Modified = true;
                // Validating is called directly because no focus change happens in the test; the
                // CancelEventArgs is new and not cancelled.
                typeof(RENSATIX.CRM.frmTableauDeBord).GetMethod("txtClient_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { client, new System.ComponentModel.CancelEventArgs() });

                var points = Champ<DevExpress.XtraCharts.ChartControl>(f, "chartTransactions1").Series["Transactions"].Points;
                // Points come out in the chart's order, each as its argument and first value; the
                // quote 60 days back and the one filed under client 1 are not counted.
                Assert.Equal(new[] { "Soumissions:3", "Bons de vente:2", "Soumissions gagnées:1", "Bons de vente facturés:1" },
                    points.Select(p => p.Argument + ":" + Convert.ToDouble(p.Values[0])));
                // One won quote out of three: 100 / 3 rounded to 33.33, formatted by the current
                // culture and followed by " %".
                Assert.Equal(Math.Round(100m / 3, 2) + " %", Champ<Label>(f, "labPourcSoumission").Text);
            }
        }

        // The CRM dashboard's monthly bars: a quote and a sales order dated on the first of a month (a bucket boundary) count
        // once, in that month, not also in the month before.
        [Fact]
        public void Le_tableau_de_bord_CRM_compte_une_seule_fois_ce_qui_tombe_le_premier_du_mois()
        {
            Connecter();
            // vider is kept so the finally block removes the same rows even when an assertion
            // fails.
            string vider = "delete from suivi_transaction where idtransaction = 9581; delete from transactions where idtransactions = 9581; delete from client_s where idclient = 9580;";
            Sql(vider +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9580, 'T4-CLI-9580', 'Client Mois', '8 rue', 'Laval', 'H7A 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (9581, 9581, 1, @vendeur, 9580, 1, '2019-04-01');" +
                "insert into suivi_transaction (date, idtransaction, idusager, idclient, idvendeur, type_transaction, action, idsuccursale) values ('2019-04-01', 9581, @vendeur, 9580, @vendeur, 2, 1, 1);",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));
            try
            {
                using (var f = new RENSATIX.CRM.frmTableauDeBord())
                {
                    f.Show();
                    Application.DoEvents();
                    // Monthly grouping (the default) from mid-March to mid-April: two buckets, March and April.
                    Champ<ControlesRensatix.ChoixDate>(f, "chxDateDu").Date = new DateTime(2019, 3, 15);
                    Champ<ControlesRensatix.ChoixDate>(f, "chxDateAu").Date = new DateTime(2019, 4, 20);
                    var client = Champ<TextBox>(f, "txtClient");
                    client.Text = "T4-CLI-9580";
                    client.Modified = true;
                    typeof(RENSATIX.CRM.frmTableauDeBord).GetMethod("txtClient_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { client, new System.ComponentModel.CancelEventArgs() });

                    var series = Champ<DevExpress.XtraCharts.ChartControl>(f, "chartTransactions2").Series;
                    // With buckets for March and April, the April 1 quote and sales order each
                    // give 0 for March and 1 for April.
                    Assert.Equal(new[] { 0d, 1d }, series["Soumissions"].Points.Select(p => Convert.ToDouble(p.Values[0])));
                    Assert.Equal(new[] { 0d, 1d }, series["Bons de vente"].Points.Select(p => Convert.ToDouble(p.Values[0])));
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        // The credit notes tab of the CRM dashboard charts the period's credit notes by seller and by product category.
        [Fact]
        public void R2_l_onglet_des_notes_de_credit_montre_les_credits_par_vendeur_et_par_categorie()
        {
            Connecter();
            // vider deletes the detail line, the invoice, the transaction, the product and the
            // category, in that order, and it is run again in finally.
            string vider = "delete from transactions_detail where idtransactions_detail = 9571; delete from transactions_facture where idtransactions_facture = 9571;" +
                "delete from transactions where idtransactions = 9571; delete from produit where id = 9571; delete from categories where idcategories = 9571;";
            Sql(vider +
                "insert into categories (idcategories, code, descriptionfr, descriptionan) values (9571, 'T4-9571', 'Credits tableau', 'Dashboard credits');" +
                "insert into produit (id, numero, descriptionfr, categorieproduit) values (9571, 'T4-PR-9571', 'Produit credite', 9571);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (9571, 9571, 1, @vendeur, 1, 2, '2019-03-07');" +
                // One credit note of the day: one line of 2 returned at 12.50.
                "insert into transactions_facture values (9571, 9571, 'T4-NC-9571', null, '2019-03-07', -25, 0, 0, '', '', '', 1, null, 0, 0, 0);" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, idfacture, idproduit, ligne, qte_vendue, prix, description) values (9571, 9571, 9571, 9571, 1, -2, 12.5, 'Produit credite');",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));
            try
            {
                using (var f = new RENSATIX.CRM.frmTableauDeBord())
                {
                    f.Show();
                    Application.DoEvents();
                    Champ<ControlesRensatix.ChoixDate>(f, "chxDateDu").Date = new DateTime(2019, 3, 7);
                    Champ<ControlesRensatix.ChoixDate>(f, "chxDateAu").Date = new DateTime(2019, 3, 7);
                    // The charts are read only after the credit notes tab has been selected.
                    Champ<TabControl>(f, "customTabDashBoard").SelectedTab = Champ<TabPage>(f, "tabNoteCredit");

                    var vendeur = Champ<DevExpress.XtraCharts.ChartControl>(f, "chartVendeurCredit").Series;
                    // The expected argument is the seller's user name, read from the same row the
                    // transaction was filed under.
                    string nom = Convert.ToString(Scalaire("select nomusager from usager where courriel = 'testeur@exemple.test'"));
                    Assert.Equal(new[] { nom + ":1" }, vendeur["Nombre de crédits émis"].Points.Select(p => p.Argument + ":" + Convert.ToDouble(p.Values[0])));
                    // The stored line of -2 at 12.50 is charted as a positive 25. The series name,
                    // with its double space, must match exactly.
                    Assert.Equal(new[] { nom + ":25" }, vendeur["Sous-total ($) taxes non  incluses"].Points.Select(p => p.Argument + ":" + Convert.ToDouble(p.Values[0])));
                    // The category comes from the product's categorieproduit, so the credit
                    // appears under the test category's French description.
                    Assert.Equal(new[] { "Credits tableau:25" }, Champ<DevExpress.XtraCharts.ChartControl>(f, "chartCategorieCredit").Series["Sous-total ($) taxes non  incluses"].Points
                        .Select(p => p.Argument + ":" + Convert.ToDouble(p.Values[0])));
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        // The leads' origins the CRM dashboards load carry the coordinates of the client's postal prefix (the leads map): 45.5120
        // stays 45.5120 in French under a regional format with a decimal point, and in English under one with a decimal comma.
        [Fact]
        public void R2_les_coordonnees_des_leads_se_lisent_quel_que_soit_le_format_regional()
        {
            Connecter();
            string vider = "delete from client_s_activite_lead where idlead = 9583; delete from client_s_activite where idactivite = 9583;" +
                "delete from client_s where idclient = 9583; delete from geolocalisation_s where code_postal = 'T4Z';";
            Sql(vider +
                "insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idrecevable, type_client, langue, actif) " +
                "values (9583, 'T4-CLI-9583', 'Client Lead', '8 rue', 'Laval', 'T4Z 1A1', 1, 1, 1, 1, 0, 1);" +
                "insert into geolocalisation_s (idpays, code_postal, latitude, longitude, ville) values (1, 'T4Z', '45.5120', '-73.5700', 'Ville T4Z');" +
                "insert into client_s_activite (idactivite, idclient, idusager, date_modification) values (9583, 9583, @vendeur, now());" +
                "insert into client_s_activite_lead (idlead, type_lead, idactivite, date_creation, idusager, provenance) values (9583, 7, 9583, now(), @vendeur, 1);",
                ("@vendeur", Scalaire("select id from usager where courriel = 'testeur@exemple.test'")));
            // The thread culture is saved so the finally block can restore it for the tests that
            // follow.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // Each pass pairs an Auth.langue value with a regional format, so one pass reads
                // with a decimal point and the other with a decimal comma.
                foreach (var (langue, format) in new[] { (0, "en-CA"), (1, "fr-CA") })
                {
                    Auth.langue = langue;
                    System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo(format);
                    // Single requires exactly one origin of map type 1 for the test city; the
                    // coordinates are stored as text in geolocalisation_s.
                    var lead = new RENSATIX.Entites.GetDatabase().GetCrm.getLstProvenance().Single(p => p.TypeMap == 1 && p.NomVille == "Ville T4Z");
                    // Both coordinates must come back as the exact decimals, whatever separator
                    // the culture uses.
                    Assert.Equal((45.5120m, -73.5700m), (lead.Latitude, lead.Longitude));
                }
            }
            finally
            {
                // The language returns to 0 and the culture is restored before the rows are
                // deleted.
                Auth.langue = 0;
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                Sql(vider);
            }
        }

        // The installer / service supplier search the schedule, service calls and reports open: the code typed filters the list,
        // and the highlighted line comes back to the caller.
        [Fact]
        public void La_recherche_de_fournisseur_de_service_rend_le_poseur_choisi()
        {
            Connecter();
            // Both suppliers share the code prefix searched below; the second is inactive and must
            // not be listed.
            Sql("delete from fournisseur_s where idfournisseur between 9569 and 9570;" +
                // No display name: stored as null, as the supplier card saves it.
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, iddevise, nom_affichage) values " +
                "(9569, 'T4-FS-9569', 'Poseur Recherche', '9 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 1, 1, 1, null)," +
                "(9570, 'T4-FS-9570', 'Poseur Inactif', '9 rue', 'Laval', 1, 1, 'H7A 1A1', 1, 0, 0, 1, 1, null);");

            // As frmRapportAppelService opens it.
            using (var f = new frmRechercheFournService2(false, DateTime.Today, false, frmRechercheFournService2.AppelerPar.autre))
            {
                // -1 marks that the Shown handler never ran, which fails the count check
                // distinctly.
                int lignes = -1;
                // ShowDialog blocks the test, so the search and the selection run in the Shown
                // handler, inside the dialog's own message loop.
                f.Shown += (s, e) =>
                {
                    Champ<TextBox>(f, "txtCode").Text = "T4-FS-95";
                    // RemplirTbl is private and is called with true after the code filter is set,
                    // which reloads the grid with that filter.
                    typeof(frmRechercheFournService2).GetMethod("RemplirTbl", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { true });
                    var grille = Champ<DataGridView>(f, "dgvFournisseurs");
                    lignes = grille.Rows.Count;
                    // Highlighting the first line is what the selection handler reads; with an
                    // empty grid nothing is selected.
                    if (lignes > 0) grille.Rows[0].Selected = true;
                    typeof(frmRechercheFournService2).GetMethod("qitmSelectionner_MenuItemActivated", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, null });
                    f.Close(); // in case the item did nothing
                };
                // ShowDialog returns once the handler has closed the form; the selection is read
                // afterwards, before the using block disposes it.
                f.ShowDialog();

                Assert.Equal(1, lignes);
                Assert.Equal(new[] { 9569 }, f.LstFournSelectionne.Select(x => x.IdFournisseur));
                // The display name was stored as null, and the supplier's name is returned in its
                // place.
                Assert.Equal("Poseur Recherche", f.LstFournSelectionne[0].NomAffichage);
            }
        }

        // A supplier's order form (PDF with fields) filled on a transaction line: frmPdfViewer lists its fields,
        // and "Enregistrer" gives back the PDF with the values typed.
        [Fact]
        public void Le_formulaire_PDF_du_fournisseur_est_rendu_rempli()
        {
            Connecter();
            // The form file is written to the temp folder, where the viewer opens and later
            // removes it.
            string chemin = Path.Combine(Path.GetTempPath(), "formulaire9571.pdf");
            File.WriteAllBytes(chemin, FormulairePdf(("Largeur", "10"), ("Hauteur", "")));

            byte[] rempli;
            // As frmTransactionStoreToile opens a copy of the form.
            using (var f = new frmPdfViewer(chemin, null, true))
            {
                var grille = Champ<DataGridView>(f, "dgvChamps");
                // The grid lists one row per field, in the order of the file, with the field's
                // current value; an empty value shows as "".
                Assert.Equal(new[] { "Largeur=10", "Hauteur=" }, grille.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value));
                // The new values are set in the grid cells before Show, as the user would edit
                // them.
                grille.Rows[0].Cells[1].Value = "36";
                grille.Rows[1].Cells[1].Value = "72 po";
                f.Show();
                Cliquer(f, "btnEnregistrer");
                // PDF is read before the using block disposes the viewer.
                rempli = f.PDF;
            }

            Assert.False(File.Exists(chemin)); // the temporary copy is removed when the viewer closes
            // Import mode opens the bytes for reading, and the field values are read from the
            // AcroForm dictionary.
            var doc = PdfReader.Open(new MemoryStream(rempli), PdfDocumentOpenMode.Import);
            // Text field values are PdfString objects, and Value gives their text.
            Assert.Equal("36", ((PdfString)doc.AcroForm.Fields["Largeur"].Value).Value);
            Assert.Equal("72 po", ((PdfString)doc.AcroForm.Fields["Hauteur"].Value).Value);
        }

        // A one-page PDF with one text field per name (value given), written by hand: PDFsharp does not create form fields.
        static byte[] FormulairePdf(params (string nom, string valeur)[] champs)
        {
            // Objects are numbered from 1: 1 is the catalog, 2 the page tree, 3 the page, and
            // fields start at 4. With two fields, "4 0 R 5 0 R" is listed both in the AcroForm's
            // Fields and in the page's Annots.
            var objets = new List<string> { "<< /Type /Catalog /Pages 2 0 R /AcroForm << /Fields [" + string.Join(" ", champs.Select((c, i) => (4 + i) + " 0 R")) + "] >> >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Annots [" + string.Join(" ", champs.Select((c, i) => (4 + i) + " 0 R")) + "] >>" };
            // Each field is also its widget annotation. The rectangles step down 30 points from
            // the top, so field 0 gets [50 700 250 720] and field 1 gets [50 670 250 690].
            objets.AddRange(champs.Select((c, i) => "<< /Type /Annot /Subtype /Widget /FT /Tx /T (" + c.nom + ") /V (" + c.valeur + ") /Rect [50 " + (700 - 30 * i) + " 250 " + (720 - 30 * i) + "] /P 3 0 R >>"));
            var pdf = new System.Text.StringBuilder("%PDF-1.4\n");
            var positions = new List<int>();
            for (int i = 0; i < objets.Count; i++)
            {
                // Each object's offset is its start in the StringBuilder. ASCII encoding writes
                // one byte per char, so char offsets equal byte offsets in the file.
                positions.Add(pdf.Length);
                pdf.Append((i + 1) + " 0 obj\n" + objets[i] + "\nendobj\n");
            }
            // The xref offset is taken before the table is written; startxref points to it below.
            int xref = pdf.Length;
            // The table starts at object 0, the free head entry. With two fields there are five
            // objects, so "0 6" and /Size 6.
            pdf.Append("xref\n0 " + (objets.Count + 1) + "\n0000000000 65535 f \n");
            // Each entry is 20 bytes: a 10-digit offset, a space, generation 00000, a space, "n",
            // and the two-char end " \n".
            foreach (int p in positions) pdf.Append(p.ToString("D10") + " 00000 n \n");
            // The trailer names object 1, the catalog, as the root, and startxref gives the byte
            // position of "xref".
            pdf.Append("trailer\n<< /Size " + (objets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return System.Text.Encoding.ASCII.GetBytes(pdf.ToString());
        }

        // A supplier payment whose total is negative (a credit note refunded) is a refund: frmPaiementFournisseurMsg asks
        // for the supplier's cheque number, which the payment keeps.
        [Fact]
        public void F3_un_remboursement_de_fournisseur_garde_le_numero_de_cheque_du_fournisseur()
        {
            Connecter();
            // Payment details and ledger rows are deleted through joins on the supplier's payments
            // before the payments, then the credit note's ledger lines, the credit note and the
            // supplier.
            Sql("delete d from fournisseur_s_paiement_detail as d join fournisseur_s_paiement as p on p.idfournisseur_paiement = d.idfournisseur_paiement where p.idfournisseur = 9572;" +
                "delete g from fournisseur_s_paiement_gl as g join fournisseur_s_paiement as p on p.idfournisseur_paiement = g.idpaiement where p.idfournisseur = 9572;" +
                "delete from fournisseur_s_paiement where idfournisseur = 9572; delete from fournisseur_s_facture_gl where idfacture = 9572;" +
                "delete from fournisseur_s_facture where idfacture = 9572; delete from fournisseur_s where idfournisseur = 9572;" +
                "delete from exercice_periode where idexercice_periode = 9572;" +
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description) " +
                "select 9572, idexercice, 1, date(debut), date(fin), 'Année' from exercice where numero = 1;" +
                // A supplier of the company's payable, paid in cash (a mode of the payable) by default.
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, type_fournisseur, langue, actif, idpayable, idmode_paiement, iddevise, nom_affichage) " +
                "values (9572, 'T4-F-9572', 'Fournisseur Remboursement', '10 rue', 'Laval', 1, 1, 'H7A 1A1', 0, 0, 1, 1, 1, 1, null);" +
                // A credit note of 50.00: its control line debits the payable account.
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpaye_a, idpayable, idterme_paiement, date, sous_total, type, idsuccursale, iddevise) " +
                "values (9572, 'NC-9572', 9572, 9572, 1, 1, curdate() - interval 10 day, 50.00, 1, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit, montant_devise_etrangere) " +
                "values (9572, (select idcompte_a_payer from payable where idpayable = 1), 1, 50.00, 0, null);");

            // Dialog titles are collected so a failed save can report in its message which dialogs
            // appeared.
            var titres = new List<string>();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var autre in Application.OpenForms.Cast<Form>().Where(o => o.Modal).ToList())
                {
                    titres.Add(autre.Text);
                    // The refund dialog gets the supplier's cheque number and is confirmed; any
                    // other modal dialog is closed unanswered.
                    if (autre is RENSATIX.Comptabilite.frmPaiementFournisseurMsg m)
                    {
                        Champ<TextBox>(m, "txtNumeroCheque").Text = "4455";
                        Champ<Button>(m, "btnConfirmer").PerformClick();
                    }
                    else
                        autre.Close();
                }
            };
            // As the supplier card opens the payment screen for its supplier; the user takes the whole credit note and saves.
            using (var f = new RENSATIX.Comptabilite.frmPaiementFournisseur(0, "T4-F-9572"))
            {
                f.Show();
                // The screen's invoice list is a private field; it must hold only the credit note
                // of this supplier.
                var factures = Champ<List<RENSATIX.Comptabilite.Fournisseur.FactureFournisseur>>(f, "lstFacturesFournisseur");
                Assert.Equal(new[] { "NC-9572" }, factures.Select(x => x.Numero));
                // Selecting the credit note and paying its full -50 makes the payment total
                // negative, the case treated as a refund.
                factures[0].Selectionner = true;
                factures[0].PaiementEnCours = -50m;
                // The amount is typed as the screen shows it: -50 formatted "n2" in the current
                // culture.
                Champ<TextBox>(f, "txtMontant").Text = (-50m).ToString("n2");
                // The timer starts just before the save, the call that opens the dialogs.
                minuterie.Start();
                try
                {
                    // Enregistrer is private and returns whether the save succeeded; its two false
                    // arguments are passed as given. On failure the message lists the dialog
                    // titles seen.
                    Assert.True((bool)typeof(RENSATIX.Comptabilite.frmPaiementFournisseur).GetMethod("Enregistrer", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(f, new object[] { false, false }), string.Join(", ", titres));
                }
                finally { minuterie.Dispose(); }
            }

            // A dialog titled "Décaissement" appeared during the save.
            Assert.Contains("Décaissement", titres);
            // Ligne takes the supplier's first payment row, the only one after the cleanup at the
            // start.
            var ligne = Ligne("select type, numero_cheque_fournisseur, montant from fournisseur_s_paiement where idfournisseur = 9572");
            // The saved payment has the refund type, keeps the cheque number typed in the dialog,
            // and records the negative amount.
            Assert.Equal((int)RENSATIX.Comptabilite.Fournisseur.Paiement.Type.remboursement, Convert.ToInt32(ligne[0]));
            Assert.Equal("4455", ligne[1]);
            Assert.Equal(-50m, Convert.ToDecimal(ligne[2]));
        }
    }
}
