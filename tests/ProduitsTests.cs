/*
 * Drives the product forms the way a user does: each test inserts its own rows, opens the form
 * through a menu handler on the main window, fills controls found by field name with Champ, calls
 * handlers with Appeler or clicks buttons, then checks the database with Scalaire. DuMenu owns the
 * window's thread, answers every modal dialog from a timer and returns their texts, which tests
 * compare with the expected prompts; the static Messages exposes the same list while the form is
 * still open. Dispose clears Auth.Usager after each test, because xUnit disposes the instance each
 * test runs on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, product jobs (first commit's own forms): quick code creation, product data entry, product sets,
    // manufacturing processes and workstations, product categories and the product import, each opened from
    // the menu as the user does, on rows the test inserts (ids 10300-10349).
    public class ProduitsTests : IDisposable
    {
        public void Dispose() { Auth.Usager = null; }

        // A click on the toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item) => Champ<ToolStripItem>(Champ<object>(f, item), "Part").PerformClick();

        // The texts of the dialogs shown so far in the running DuMenu.
        static List<string> Messages;

        // The main window on its own STA thread; the job's form is opened by the menu's handler, then handed to surForm.
        // Each dialog shown meanwhile is recorded and answered by repondre (default: closed); a window left open fails the test after 90 s.
        static List<string> DuMenu<T>(string handler, Action<T> surForm, Func<string, DialogResult> repondre = null) where T : Form
        {
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            // The list is kept in the static Messages as well as the local, so a surForm callback
            // can poll it while the window is open (the import test does); each call replaces the
            // previous list.
            var messages = Messages = new List<string>();
            // Exceptions raised on the window thread would never reach xUnit, so they are kept
            // here and rethrown after Join.
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var m = new menu();
                    // The timer runs on the window thread; its ticks still fire while a handler is
                    // blocked in ShowDialog, because the dialog runs its own message loop on that
                    // thread, and that is what lets a tick close it.
                    var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
                    minuterie.Tick += (s, e) =>
                    {
                        // ToList takes a snapshot because closing a dialog changes
                        // Application.OpenForms during the loop; only visible modal forms are
                        // answered, so the menu and its MDI children are left alone.
                        foreach (var d in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.Modal).ToList())
                        {
                            // Mono's message box draws its text (msgbox_text); any other dialog (e.g. an unhandled error) is named and closed.
                            string texte = d.GetType().Name == "MessageBoxForm" ? Champ<string>(d, "msgbox_text") : "[" + d.GetType().Name + "] " + d.Text;
                            messages.Add(texte);
                            // repondre picks the answer from the recorded text; with no repondre,
                            // or when it returns nothing, each dialog gets Cancel.
                            d.DialogResult = repondre?.Invoke(texte) ?? DialogResult.Cancel;
                            d.Close();
                        }
                    };
                    m.Shown += (s, e) =>
                    {
                        // The timer starts before the handler runs, since the handler itself may
                        // open a dialog.
                        minuterie.Start();
                        try
                        {
                            // The first DoEvents lets the window finish its startup messages; the
                            // second lets the form opened by the handler load before it is looked
                            // up.
                            Application.DoEvents();
                            Appeler(m, handler, null, null);
                            Application.DoEvents();
                            // Single fails the test when the handler opened no form of type T, or
                            // more than one.
                            var f = m.MdiChildren.OfType<T>().Single();
                            surForm(f);
                        }
                        catch (Exception ex) { erreur = ex; }
                        finally
                        {
                            // Closing a child may ask to save changes; the still running timer
                            // answers and records those prompts too. An error while closing is
                            // kept only when nothing failed before, so the first error wins.
                            foreach (var c in m.MdiChildren)
                                try { c.Close(); c.Dispose(); } catch (Exception ex) { erreur = erreur ?? ex; }
                            // Closing the menu ends Application.Run and with it the thread.
                            minuterie.Dispose(); m.Close(); m.Dispose();
                        }
                    };
                    Application.Run(m);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            // The program runs in the user's culture (Québec here): amounts are shown as "12,00 $" and read back as such.
            fil.CurrentCulture = fil.CurrentUICulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
            // WinForms windows and their dialogs need a single-threaded apartment.
            fil.SetApartmentState(ApartmentState.STA);
            // As a background thread it cannot keep the test process alive if the window never
            // closes.
            fil.IsBackground = true;
            fil.Start();
            // A window still open after 90 s fails the test; the thread is then abandoned.
            if (!fil.Join(90000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            // The window thread's error is rethrown on the test thread, kept as the inner
            // exception so its own stack trace stays visible.
            if (erreur != null) throw new Exception(erreur.Message, erreur);
            return messages;
        }

        // A category that reserves the available quantity (mode 2, inventory managed), as the product forms list it.
        static void Categorie(int id, string description)
        {
            // Delete then insert makes the helper repeatable for a fixed id; the code is "H19-"
            // followed by the id, which the import test's file uses to name its category. The pair
            // 2 and 4 is what the category form itself saves for an inventory impact with the
            // available quantity reserved, as the category test asserts.
            Sql("delete from categories where idcategories = @id; insert into categories (idcategories, code, mode_reservation, aucune_incidence, descriptionfr, descriptionan) " +
                "values (@id, @code, 2, 4, @d, @d)", ("@id", id), ("@code", "H19-" + id), ("@d", description));
        }

        [Fact]
        public void I5_un_poste_renomme_est_offert_au_procede_qui_l_enregistre_avec_sa_categorie_puis_passe_en_sous_traitance()
        {
            Connecter();
            Categorie(10300, "H19 Comptoirs");
            // Links are deleted before their process, then each station is appended with ordre =
            // count + 1: with k stations already present, H19 COUPE gets k + 1 and H19 SABLAGE k +
            // 2, and n read below is k + 2.
            Sql("delete from procede_fabrication_poste where idprocede in (select idprocede from procede_fabrication where code = 'H19-VERNIS');" +
                "delete from procede_fabrication_categorie where idprocede in (select idprocede from procede_fabrication where code = 'H19-VERNIS');" +
                "delete from procede_fabrication where code = 'H19-VERNIS'; delete from poste_fabrication where nom like 'H19 %';" +
                "insert into poste_fabrication (nom, ordre) select 'H19 COUPE', count(*) + 1 from poste_fabrication;" +
                "insert into poste_fabrication (nom, ordre) select 'H19 SABLAGE', count(*) + 1 from poste_fabrication;");
            int n = Convert.ToInt32(Scalaire("select count(*) from poste_fabrication"));
            // The stations are those of the licence: the user renames and reorders them in the grid (the add box is hidden).
            var messages = DuMenu<frmCreationPosteFabrication>("qbtnPosteFabrication_ItemActivated", f =>
            {
                var grille = Champ<DataGridView>(f, "dgvPostes");
                // Finds a station's grid row by its position in the form's lstPostes list, so it
                // relies on the grid showing that list in the same order; a name no longer in the
                // list gives index -1 and fails.
                DataGridViewCell Cellule(string nom, string colonne) =>
                    grille.Rows[Champ<List<RENSATIX.Entites.ProcedeFabrication.PosteFabrication>>(f, "lstPostes").FindIndex(p => p.Nom == nom)].Cells[colonne];
                // The lower-case rename is accepted; the assertion below reads it back upper-cased
                // as "H19 DÉCOUPE".
                Cellule("H19 COUPE", "ColNom").Value = "h19 découpe";
                Application.DoEvents();
                // The same name for the second station is refused with the duplicate-name dialog
                // even though the first was typed in lower case, so that station stays H19
                // SABLAGE.
                Cellule("H19 SABLAGE", "ColNom").Value = "H19 DÉCOUPE";
                Application.DoEvents();
                // Moving H19 SABLAGE to n - 1 swaps it with the renamed station: the assertion
                // expects SABLAGE at n - 1 and DÉCOUPE at n.
                Cellule("H19 SABLAGE", "ColOrdre").Value = (n - 1).ToString();
                Application.DoEvents();
            });
            Assert.Equal(new[] { "Le nom du poste saisi existe déjà, veuillez saisir un nom de poste différent" }, messages);
            Assert.Equal("H19 SABLAGE|" + (n - 1) + ",H19 DÉCOUPE|" + n, Convert.ToString(Scalaire("select group_concat(concat(nom, '|', ordre) order by ordre) from poste_fabrication where nom like 'H19 %'")));
            // Id of the station the process is linked to below.
            int idPoste = Convert.ToInt32(Scalaire("select idposte_fabrication from poste_fabrication where nom = 'H19 SABLAGE'"));

            // Captured between the two saves, because the second save removes the link.
            string liens = null;
            messages = DuMenu<frmProcedeFabrication>("qbtnCreationProcedeFabrication_ItemActivated", f =>
            {
                var code = Champ<TextBox>(f, "txtCodeProcede");
                code.Text = "H19-VERNIS";
                // Setting Text in code resets Modified to false, so it is set back to true, as
                // typing would, before the Validating handler runs.
                code.Modified = true;
                Appeler(f, "txtCodeProcede_Validating", null, null);
                Champ<TextBox>(f, "txtDescription").Text = "Vernis au comptoir";
                // The first unit of measure, read back below as unit 1.
                Champ<ComboBox>(f, "cmbUniteMesure").SelectedIndex = 0;
                Champ<TextBox>(f, "txtCout").Text = "12";
                Champ<TextBox>(f, "txtPrix").Text = "30";
                var postes = Champ<CheckedListBox>(f, "lstPosteFabrication");
                var categories = Champ<CheckedListBox>(f, "lstCategories");
                // Finds an item by the ID column of its DataRowView, compared as text so integer
                // and database number types match; -1 when absent.
                int Index(CheckedListBox l, object id) => l.Items.Cast<DataRowView>().ToList().FindIndex(r => Convert.ToString(r["ID"]) == Convert.ToString(id));
                postes.SetItemChecked(Index(postes, idPoste), true);
                categories.SetItemChecked(Index(categories, 10300), true);
                Activer(f, "qitmEnregistrer");
                // After the first save the process is linked to exactly idPoste.
                liens = Convert.ToString(Scalaire("select group_concat(p.idposte_fabrication) from procede_fabrication_poste p join procede_fabrication f on f.idprocede = p.idprocede where f.code = 'H19-VERNIS'"));
                // Saved again: the station is left for subcontracting.
                postes.SetItemChecked(Index(postes, idPoste), false);
                // The entry with ID 0 is the subcontracting choice: after this save
                // fabrique_soustraitance is 1 and no station link remains.
                postes.SetItemChecked(Index(postes, 0), true);
                Activer(f, "qitmEnregistrer");
            });
            Assert.Empty(messages);
            Assert.Equal(idPoste.ToString(), liens);
            // Cost and price typed as "12" and "30" come back through the database's format(…, 2)
            // as "12.00" and "30.00".
            Assert.Equal("Vernis au comptoir|12.00|30.00|1|1", Convert.ToString(Scalaire("select concat_ws('|', description, format(cout, 2), format(prix, 2), idunite_mesure, fabrique_soustraitance) from procede_fabrication where code = 'H19-VERNIS'")));
            Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from procede_fabrication_poste p join procede_fabrication f on f.idprocede = p.idprocede where f.code = 'H19-VERNIS'")));
            // The category link survives the second save.
            Assert.Equal("10300", Convert.ToString(Scalaire("select group_concat(c.idcategorie) from procede_fabrication_categorie c join procede_fabrication f on f.idprocede = c.idprocede where f.code = 'H19-VERNIS'")));
        }

        [Fact]
        public void I5_un_procede_existant_modifie_garde_son_type()
        {
            Connecter();
            // The process starts with a type, which a save from the form must keep while the
            // description changes.
            Sql("delete from procede_fabrication where code = 'H19-TEINT';" +
                "insert into procede_fabrication (code, description, cout, prix, idunite_mesure, type, actif, fabrique_soustraitance) values ('H19-TEINT', 'Teinture', 5, 9, 1, 'H19 FINITION', 1, 1);");
            var messages = DuMenu<frmProcedeFabrication>("qbtnCreationProcedeFabrication_ItemActivated", f =>
            {
                var code = Champ<TextBox>(f, "txtCodeProcede");
                code.Text = "H19-TEINT";
                code.Modified = true;
                Appeler(f, "txtCodeProcede_Validating", null, null);
                Champ<TextBox>(f, "txtDescription").Text = "Teinture au comptoir";
                Activer(f, "qitmEnregistrer");
            });
            Assert.Empty(messages);
            Assert.Equal("Teinture au comptoir|H19 FINITION", Convert.ToString(Scalaire("select concat_ws('|', description, type) from procede_fabrication where code = 'H19-TEINT'")));
        }

        [Fact]
        public void I3_l_entree_des_donnees_modifie_le_produit_puis_ajoute_sa_quantite_a_une_localisation_au_nouveau_cout()
        {
            Connecter();
            Categorie(10301, "H19 Carreaux");
            // Removes movements, location links, lot, product and location, then recreates them
            // with fixed ids: the product costs 10 and its single lot, number 0, costs 10 and
            // retails at 25.
            Sql("delete from mouvementinv where idstock = 10301; delete from localisationstock where idstock = 10301 or idlocalisation = 10301;" +
                "delete from stock where id = 10301 or idproduit = 10301; delete from produit where id = 10301; delete from localisation where id = 10301;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, datecreation, du_promotion, au_promotion) " +
                "values (10301, 'H19-CARREAU', 'Carreau H19', 'H19 tile', 1, 10301, 1, 10, now(), '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception, idsuccursale) values (10301, 10301, 0, 25, 10, now(), now(), 1);" +
                "insert into localisation (id, idsuccursale, nometagere) values (10301, 1, 'H19-A10301');");
            string[] grille = null;
            var messages = DuMenu<frmEntreeDesDonnees>("qbtnCreationInventaire_ItemActivated", f =>
            {
                Champ<TextBox>(f, "txtCodeProduit").Text = "H19-CARREAU";
                // Validating the code loads the existing product into the form.
                Appeler(f, "txtCodeProduit_Validating", null, new System.ComponentModel.CancelEventArgs());
                Champ<TextBox>(f, "txtDescription").Text = "Carreau gris H19";
                // The first save stores the edited description, which comes back upper-cased.
                Activer(f, "qitmEnregistrer");
                Champ<RadioButton>(f, "rdnImpressionManuelle").Checked = true;
                // The location is chosen by its shelf name, as the combo box lists it.
                Champ<ComboBox>(f, "cmboxLocalisation").SelectedItem = "H19-A10301";
                Champ<TextBox>(f, "txtQuantite").Text = "4";
                Champ<TextBox>(f, "txtCout").Text = "12";
                // Adding 4 at a cost of 12 creates the location quantity, and both the product's
                // average cost and the lot's purchase cost go from 10 to 12, as the assertions
                // show.
                Champ<Button>(f, "btnAjouterLocStck").PerformClick();
                // Cells 3 and 6 hold the location name and its quantity.
                grille = Champ<DataGridView>(f, "dgvLocStck").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[3].Value + "|" + r.Cells[6].Value).ToArray();
            });
            Assert.Empty(messages);
            Assert.Equal("CARREAU GRIS H19|12", Convert.ToString(Scalaire("select concat(descriptionfr, '|', coutmoyen) from produit where id = 10301")));
            Assert.Equal(12d, Convert.ToDouble(Scalaire("select coutachat from stock where id = 10301")));
            Assert.Equal(4m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idlocalisation = 10301 and idstock = 10301")));
            // The quantity is formatted with the program's own DecimalToString, so the comparison
            // follows that format.
            Assert.Equal(new[] { "H19-A10301|" + Methodes.DecimalToString(4) }, grille);
        }

        // The location grid lists every lot of the product; a quantity changed on another lot's row is logged
        // against that lot, not the one loaded in the form.
        [Fact]
        public void I3_la_quantite_changee_sur_la_ligne_d_un_autre_lot_est_journalisee_sur_ce_lot()
        {
            Connecter();
            Categorie(10345, "H19 Lots");
            // Two lots of one product, 10345 and 10346, sit at one location with 5 and 7 units;
            // the form loads only one of them as stockEnCours.
            Sql("delete from mouvementinv where idstock in (10345, 10346); delete from localisationstock where idstock in (10345, 10346);" +
                "delete from stock where idproduit = 10345; delete from produit where id = 10345 or numero = 'H19-LOTS'; delete from localisation where id = 10345;" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, datecreation, du_promotion, au_promotion) " +
                "values (10345, 'H19-LOTS', 'Lots H19', 'H19 lots', 1, 10345, 1, 10, now(), '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception, idsuccursale) values " +
                "(10345, 10345, 10345, 25, 10, now(), now(), 1), (10346, 10345, 10346, 25, 10, now(), now(), 1);" +
                "insert into localisation (id, idsuccursale, nometagere) values (10345, 1, 'H19-A10345');" +
                "insert into localisationstock (idlocalisation, idstock, quantite, priseinventaire) values (10345, 10345, 5, now()), (10345, 10346, 7, now());");
            int autreLot = 0;
            var messages = DuMenu<frmEntreeDesDonnees>("qbtnCreationInventaire_ItemActivated", f =>
            {
                Champ<TextBox>(f, "txtCodeProduit").Text = "H19-LOTS";
                Appeler(f, "txtCodeProduit_Validating", null, new System.ComponentModel.CancelEventArgs());
                // The lot the form did not load is the one edited, so the test holds whichever lot
                // the form picks.
                autreLot = Champ<RENSATIX.Entites.Stock>(f, "stockEnCours").id == 10345 ? 10346 : 10345;
                Champ<RadioButton>(f, "rdnImpressionManuelle").Checked = true;
                var grille = Champ<DataGridView>(f, "dgvLocStck");
                // Cell 0 holds the localisationstock id; the row whose link belongs to the other
                // lot is found through the database.
                var ligne = grille.Rows.Cast<DataGridViewRow>().Single(r => Convert.ToInt32(Scalaire("select idstock from localisationstock where id = @id", ("@id", r.Cells[0].Value))) == autreLot);
                ligne.Cells[6].Value = "9";
                // The end-of-edit handler is called as the grid would when the user leaves column
                // 6 of that row; setting Value alone does not raise it.
                Appeler(f, "dgvLocStck_CellEndEdit", grille, new DataGridViewCellEventArgs(6, ligne.Index));
            });
            Assert.Empty(messages);
            // The other lot now holds 9 in place of its 5 or 7.
            Assert.Equal(9m, Convert.ToDecimal(Scalaire("select quantite from localisationstock where idstock = @s", ("@s", autreLot))));
            // The movement for the product is logged against the edited lot, not against
            // stockEnCours.
            Assert.Equal(autreLot, Convert.ToInt32(Scalaire("select idstock from mouvementinv where idproduit = 10345")));
        }

        [Fact]
        public void I2_la_creation_rapide_combine_style_et_couleur_en_code_et_cree_le_produit_et_son_stock()
        {
            Connecter();
            Categorie(10302, "H19 Tapis");
            // Removes a product left by an earlier run under the code the combine button will
            // produce.
            Sql("delete from stock where idproduit in (select id from produit where numero = 'H19TAPISBLEU'); delete from produit where numero = 'H19TAPISBLEU';");
            string code = null;
            var messages = DuMenu<frmCreationRapide>("qbtnCreationRapide_ItemActivated", f =>
            {
                Champ<TextBox>(f, "txtStyle").Text = "H19TAPIS";
                Champ<TextBox>(f, "txtCouleur").Text = "BLEU";
                // Combining style and colour gives "H19TAPIS" + "BLEU" = "H19TAPISBLEU".
                Champ<Button>(f, "btnCombiner").PerformClick();
                code = Champ<TextBox>(f, "txtCodeProduit").Text;
                Champ<TextBox>(f, "txtDescription").Text = "Tapis bleu H19";
                Champ<ComboBox>(f, "cmboxCategorie").SelectedItem = "H19 Tapis";
                Champ<ComboBox>(f, "cmboxUVente").SelectedIndex = 0;
                Champ<TextBox>(f, "txtCout").Text = "20";
                Champ<TextBox>(f, "txtPrixDetail").Text = "49";
                Champ<RadioButton>(f, "rdnImpressionManuelle").Checked = true;
                Activer(f, "qitmEnregistrer");
            });
            Assert.Empty(messages);
            Assert.Equal("H19TAPISBLEU", code);
            // The product keeps style and colour separately, gets the upper-cased description and
            // an average cost equal to the cost typed; its one lot is number 0 at branch 1, cost
            // 20, retail 49.
            Assert.Equal("TAPIS BLEU H19|10302|1|H19TAPIS|BLEU|20", Convert.ToString(Scalaire("select concat_ws('|', descriptionfr, categorieproduit, unitemesureproduit, style, couleur, coutmoyen) from produit where numero = 'H19TAPISBLEU'")));
            Assert.Equal("0|20|49|1", Convert.ToString(Scalaire("select concat_ws('|', s.numero, s.coutachat, s.prixdetail, s.idsuccursale) from stock s join produit p on p.id = s.idproduit where p.numero = 'H19TAPISBLEU'")));
        }

        [Fact]
        public void P3_la_categorie_exige_un_mode_de_reservation_puis_s_enregistre_avec_ses_comptes_et_sa_majoration()
        {
            Connecter();
            // Recreates accounting group H19G with purchase and sales accounts 5000 and 4000,
            // matching the values typed in the form.
            Sql("delete from categories where code = 'H19-CERAM'; delete from grandlivre where groupeacomba = 'H19G';" +
                "insert into grandlivre (groupeacomba, achat, vente, description) values ('H19G', '5000', '4000', 'Céramique H19');");
            // -1 until the read between the two saves; the assertion expects 0 there.
            int avantMode = -1;
            var messages = DuMenu<frmCategorie>("qbtnCategorie_ItemActivated", f =>
            {
                var code = Champ<TextBox>(f, "txtCode");
                code.Text = "H19-CERAM";
                code.Modified = true;
                Appeler(f, "txtCode_Validating", null, new System.ComponentModel.CancelEventArgs());
                Champ<TextBox>(f, "txtDescription").Text = "Céramique H19";
                Champ<TextBox>(f, "txtDescriptionAn").Text = "H19 ceramic";
                Champ<TextBox>(f, "txtGroupeAcomba").Text = "H19G";
                Champ<TextBox>(f, "txtGLVente").Text = "4000";
                Champ<TextBox>(f, "txtGLAchat").Text = "5000";
                // Choosing an inventory impact makes a reservation mode mandatory.
                Champ<RadioButton>(f, "radIncidence").Checked = true;
                Champ<TextBox>(f, "txtCalculDeProfit").Text = "40";
                // With an inventory impact, a reservation mode is required.
                Activer(f, "qitmEnregistrer");
                // The first save must have been refused, so no row exists yet.
                avantMode = Convert.ToInt32(Scalaire("select count(*) from categories where code = 'H19-CERAM'"));
                Champ<CheckBox>(f, "chkReserveDispo").Checked = true;
                Activer(f, "qitmEnregistrer");
            });
            // (Closing the window afterwards may ask to save the emptied screen: answered no.)
            Assert.Equal("Vous devez sélectionner un mode de réservation lorsque la catégorie a de l'incidence en inventaire", messages.First());
            Assert.Equal(0, avantMode);
            // Profit calculation "40" is stored as 0.4000, forty percent as a fraction; mode 2 and
            // impact 4 come from the reserve-available box and radIncidence.
            Assert.Equal("Céramique H19|H19 ceramic|H19G|2|4|0.4000|6|7", Convert.ToString(Scalaire(
                "select concat_ws('|', descriptionfr, descriptionan, categorie_acomba, mode_reservation, aucune_incidence, calcul_profit, idcompte_gl_vente, idcompte_gl_achat) from categories where code = 'H19-CERAM'")));
        }

        // Product categories, as the user does it: the inventory impact chosen by its text, then the reservation mode, which a click reaches only when enabled.
        [Fact]
        public void P3_l_incidence_en_inventaire_choisie_a_l_ecran_rend_le_mode_de_reservation_cochable()
        {
            Connecter();
            Sql("delete from categories where code = 'I36-CAT';");
            // Lists every nested control depth first, each followed by its descendants, so
            // controls inside panels and group boxes are found too.
            IEnumerable<Control> Tous(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(Tous(x)));
            var messages = DuMenu<frmCategorie>("qbtnCategorie_ItemActivated", f =>
            {
                var code = Champ<TextBox>(f, "txtCode");
                code.Text = "I36-CAT";
                code.Modified = true;
                Appeler(f, "txtCode_Validating", null, new System.ComponentModel.CancelEventArgs());
                Champ<TextBox>(f, "txtDescription").Text = "Catégorie I36";
                Champ<TextBox>(f, "txtDescriptionAn").Text = "I36 category";
                Champ<TextBox>(f, "txtGLVente").Text = "4000";
                Champ<TextBox>(f, "txtGLAchat").Text = "5000";
                Champ<TextBox>(f, "txtCalculDeProfit").Text = "40";
                // The user first picks no impact, then changes their mind.
                var choix = Tous(f).OfType<RadioButton>().ToList();
                // Radio buttons are found by the labels the user sees; Single fails if a label is
                // missing or repeated.
                choix.Single(r => r.Text == "Aucune incidence sur les quantités en inventaire").Checked = true;
                choix.Single(r => r.Text == "Incidence sur les quantités en inventaire").Checked = true;
                var reserve = Tous(f).OfType<CheckBox>().Single(c => c.Text.StartsWith("Réserve la quantité disponible"));
                // Checked is set only when the box is enabled, since a click would do nothing
                // otherwise; the mode 2 read below therefore shows that choosing the impact
                // enabled it.
                if (reserve.Enabled) reserve.Checked = true;
                Activer(f, "qitmEnregistrer");
            });
            Assert.DoesNotContain("Vous devez sélectionner un mode de réservation lorsque la catégorie a de l'incidence en inventaire", messages);
            Assert.Equal("2", Convert.ToString(Scalaire("select mode_reservation from categories where code = 'I36-CAT'")));
        }

        [Fact]
        public void I4_l_ensemble_enregistre_recoit_ses_produits_avec_quantite_et_prix_de_detail_du_stock()
        {
            Connecter();
            Categorie(10303, "H19 Quincaillerie");
            // Two products with one lot each, screws retailing at 5 and boards at 45: the prices
            // the set's lines must copy.
            Sql("delete from ensemble_produit_detail where idensemble in (select idensemble from ensemble_produit where code_ensemble = 'H19-KIT'); delete from ensemble_produit where code_ensemble = 'H19-KIT';" +
                "delete from stock where id in (10303, 10304); delete from produit where id in (10303, 10304);" +
                "insert into produit (id, numero, descriptionfr, descriptionan, unitemesureproduit, categorieproduit, actif, coutmoyen, datecreation, du_promotion, au_promotion) values " +
                "(10303, 'H19-VIS', 'Vis H19', 'H19 screw', 1, 10303, 1, 2, now(), '0001-01-01', '0001-01-01'), (10304, 'H19-PLANCHE', 'Planche H19', 'H19 board', 1, 10303, 1, 20, now(), '0001-01-01', '0001-01-01');" +
                "insert into stock (id, idproduit, numero, prixdetail, coutachat, datedebut, datereception, idsuccursale) values (10303, 10303, 0, 5, 2, now(), now(), 1), (10304, 10304, 0, 45, 20, now(), now(), 1);");
            string[] grille = null;
            var messages = DuMenu<RENSATIX.Ensemble_produits.frmCreationEnsemble>("qbtnCreationEnsemble_ItemActivated", f =>
            {
                var code = Champ<TextBox>(f, "txtCodeEnsemble");
                // Enters a set code, validates it and saves the set with both descriptions.
                void Ensemble(string codeEnsemble)
                {
                    code.Text = codeEnsemble;
                    code.Modified = true;
                    Appeler(f, "txtCodeEnsemble_Validating", null, new System.ComponentModel.CancelEventArgs());
                    Champ<TextBox>(f, "txtDescriptionFr").Text = "Ensemble terrasse H19";
                    Champ<TextBox>(f, "txtDescriptionAn").Text = "H19 deck kit";
                    Activer(f, "qitmEnregistrer");
                }
                // A product's code can't be a set's (refused; the unsaved set is then left without saving).
                Ensemble("H19-VIS");
                // Switching to a new code while the refused set is unsaved raises the save prompt,
                // which the default answer cancels; the set is then created as H19-KIT.
                Ensemble("H19-KIT");
                // Adds one product line: the product code is validated and the quantity typed
                // before the line button is clicked.
                void Ajouter(string produit, string quantite)
                {
                    var p = Champ<TextBox>(f, "txtCodeProduit");
                    p.Text = produit;
                    p.Modified = true;
                    Appeler(f, "txtCodeProduit_Validating", null, new System.ComponentModel.CancelEventArgs());
                    Champ<TextBox>(f, "txtQte").Text = quantite;
                    Champ<Button>(f, "btnEnregistrerProduit").PerformClick();
                }
                Ajouter("H19-PLANCHE", "4");
                Ajouter("H19-VIS", "50");
                var g = Champ<DataGridView>(f, "dgvEnsembleProduits");
                // The first four cells' formatted values, as the fr-CA window shows them, joined
                // by "|".
                grille = g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Take(4).Select(c => Convert.ToString(c.FormattedValue)))).ToArray();
            });
            Assert.Equal(new[] { "Un code de produit existe déjà pour ce code d'ensemble, veuillez saisir un code d'ensemble différent",
                "Certaines modifications ont été apportées à l'ensemble en cours. Désirez-vous enregistrer?" }, messages);
            Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from ensemble_produit where code_ensemble = 'H19-VIS'")));
            Assert.Equal("ENSEMBLE TERRASSE H19|H19 DECK KIT|1", Convert.ToString(Scalaire("select concat_ws('|', upper(description_fr), upper(description_an), actif) from ensemble_produit where code_ensemble = 'H19-KIT'")));
            Assert.Equal("1|10304|4|45,2|10303|50|5", Convert.ToString(Scalaire(
                "select group_concat(concat_ws('|', d.ligne, d.idproduit, cast(d.quantite as signed), cast(d.prix_detail as signed)) order by d.ligne) from ensemble_produit_detail d join ensemble_produit e on e.idensemble = d.idensemble where e.code_ensemble = 'H19-KIT'")));
            // Quantities show as "4,00 UN": two decimals with a comma, then the unit code.
            Assert.Equal(new[] { "1|H19-PLANCHE|Planche H19|4,00 UN", "2|H19-VIS|Vis H19|50,00 UN" }, grille);
        }

        // Waits on the form's thread (its messages pumped) until the condition holds.
        static void Attendre(Func<bool> condition, string quoi)
        {
            // DoEvents pumps only the calling thread's messages, so this must run on the window
            // thread; it gives up after 60 s with the text of what was awaited.
            var fin = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                if (DateTime.Now > fin) throw new TimeoutException(quoi);
                Application.DoEvents();
                // The sleep keeps the loop from spinning while the background work goes on.
                Thread.Sleep(50);
            }
        }

        [Fact]
        public void P6_l_importation_analyse_le_fichier_excel_puis_cree_les_produits_valides_avec_leur_stock()
        {
            Connecter();
            // Category 10305 gets code H19-10305, the value the file's valid row names.
            Categorie(10305, "H19 Importes");
            // Clears earlier imports by code pattern, then recreates supplier 10305 under number
            // H19-F10305, the number typed in the form.
            Sql("delete from mouvementinv where idproduit in (select id from produit where numero like 'H19-IMP-%');" +
                "delete from stock where idproduit in (select id from produit where numero like 'H19-IMP-%'); delete from produit where numero like 'H19-IMP-%';" +
                "delete from fournisseur_s where idfournisseur = 10305;" +
                "insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, langue, actif, idpayable, idmode_paiement, iddevise) " +
                "values (10305, 'H19-F10305', 'Importations H19', '5 rue du Port', 'Laval', 1, 1, 'H7A 5A0', 0, 1, 1, 2, 1);");
            // The file as the template has it (French headers, one product per row): a valid row, and one whose category is unknown.
            string fichier = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "h19-import-10305.xlsx");
            // The 28 headers in template order; row values go by 1-based column number: code 1,
            // description 5, unit 9, category 10, cost 19, selling price 20.
            string[] entetes = { "CODE DE PRODUIT", "STYLE", "COULEUR", "COLLECTION",
                "DESCRIPTION (Si rien n'est inscrit dans la description anglaise (Colonne « F ») cette description est utilisée pour la description française et anglaise)",
                "DESCRIPTION ANGLAISE (Si rien n'est inscrit dans la description anglaise la description de la colonne « E » est utilisée)",
                "MARQUE PRIVÉE FRANÇAISE", "MARQUE PRIVÉE ANGLAISE", "CODE U. M. RENSATIX", "CODE CATÉGORIE RENSATIX", "LONGUEUR", "LARGEUR",
                "NBRE D'UNITÉ / EMBALLAGE", "EMBALLAGE", "QTÉ TOTAL (EX : EN PIED CARRÉ OU PIED LINÉAIRE)", "NBRE DE BOÎTE / PALETTE", "SE VEND …", "PDSF",
                "DERNIER PRIX PAYÉ (COÛT)", "PRIX DE VENTE", "PRIX 1", "PRIX 2", "PRIX 3", "URL", "CUP", "ÉPAISSEUR", "POID (POID SELON L'UNITÉ DE VENTE)", "UNITÉ DE MESURE DU POID" };
            using (var classeur = new ClosedXML.Excel.XLWorkbook())
            {
                var feuille = classeur.AddWorksheet("Produits");
                // c + 1 because worksheet columns start at 1.
                for (int c = 0; c < entetes.Length; c++) feuille.Cell(1, c + 1).Value = entetes[c];
                void Ligne(int r, string code, string description, string categorie, string cout, string prix)
                {
                    feuille.Cell(r, 1).Value = code; feuille.Cell(r, 5).Value = description; feuille.Cell(r, 9).Value = "UN";
                    feuille.Cell(r, 10).Value = categorie; feuille.Cell(r, 19).Value = cout; feuille.Cell(r, 20).Value = prix;
                }
                Ligne(2, "H19-IMP-1", "Latte de chêne", "H19-10305", "3.25", "7.99");
                // Category H19-INCONNUE matches no category, so this row is the one error the
                // analysis reports.
                Ligne(3, "H19-IMP-2", "Latte inconnue", "H19-INCONNUE", "3", "7");
                classeur.SaveAs(fichier);
            }
            string erreurs = null;
            var messages = DuMenu<frmImporterProduit>("qImporterProduit_ItemActivated", f =>
            {
                var fourn = Champ<TextBox>(f, "txtFourn");
                fourn.Text = "H19-F10305";
                fourn.Modified = true;
                Appeler(f, "txtFourn_Validating", null, new System.ComponentModel.CancelEventArgs());
                // Categories and units are taken from the file's columns rather than chosen on
                // screen.
                Champ<RadioButton>(f, "rdnCatFichier").Checked = true;
                Champ<RadioButton>(f, "rdnUniteFichier").Checked = true;
                // The file chosen in qitmEnregistrer's file dialog, analysed as it does.
                f.GetType().GetField("fichierEnCours", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(f, fichier);
                // The analysis runs on a pool thread and HandleTaskAnalyseFichier receives that
                // Task; the wait below pumps the window thread until the yes button shows the
                // analysis is done.
                Appeler(f, "HandleTaskAnalyseFichier", System.Threading.Tasks.Task.Run(() => Appeler(f, "AnalyseDuFichierV2")));
                var oui = Champ<Button>(f, "btnOui");
                Attendre(() => oui.Visible, "l'analyse n'a pas fini");
                // Read before the import, while the label still shows the analysis count.
                erreurs = Champ<Label>(f, "lblErreursDetectees").Text;
                // Yes starts the import of the rows that passed the analysis.
                oui.PerformClick();
                // Once imported, the program asks whether to print the labels (answered no).
                Attendre(() => Messages.Any(m => m.StartsWith("Voulez-vous imprimer")), "l'importation n'a pas fini");
            }, t => t.StartsWith("Voulez-vous imprimer") ? DialogResult.No : DialogResult.Cancel);
            // Only the unknown-category row counts as an error.
            Assert.Equal("Erreurs détectées : 1", erreurs);
            Assert.Contains("Voulez-vous imprimer une étiquette pour chacun des produits importés?", messages);
            // The valid row is a new product (descriptions in capitals, the French one for both) with its stock from the supplier
            // and its creation in the inventory history; the row of the unknown category is left out.
            Assert.Equal("LATTE DE CHÊNE|LATTE DE CHÊNE|10305|1|3.25|1|3.25|7.99|H19-F10305|1|13", Convert.ToString(Scalaire(
                "select group_concat(concat_ws('|', p.descriptionfr, p.descriptionan, p.categorieproduit, p.unitemesureproduit, p.coutmoyen, p.actif, s.coutachat, s.prixdetail, s.fournisseur, s.idsuccursale, m.provenance)) " +
                "from produit p join stock s on s.idproduit = p.id join mouvementinv m on m.idstock = s.id where p.numero like 'H19-IMP-%'")));
            // Its id is the next free one: the other tests' rows must not meet it.
            Sql("delete from mouvementinv where idproduit in (select id from produit where numero like 'H19-IMP-%');" +
                "delete from stock where idproduit in (select id from produit where numero like 'H19-IMP-%'); delete from produit where numero like 'H19-IMP-%';");
        }
    }
}
