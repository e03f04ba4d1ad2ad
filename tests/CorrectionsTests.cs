/*
 * Drives the application's Windows Forms screens much as a user would and checks what they leave
 * behind, mostly in the database, with one xUnit fact per corrected behaviour. Most tests call
 * Connecter, seed or clear their own rows by fixed ids or numbers through Sql, and open a form.
 * They then fill its controls, fetched by name with Champ, and run its handlers through Appeler,
 * Activer or a button's PerformClick. Results are read back with Scalaire, or from the form's own
 * controls and fields. Boites wraps any step that may open modal windows: it closes them from a
 * timer and returns their texts, so a test can assert that none appeared. The AcombaX tests point
 * ACOMBAX_DONNEES at a temporary company folder, and their finally blocks restore that variable
 * along with, where it was changed, the shared session and the company parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENSATIX;
using WELMEVEX;
using WELMEVEX.Acomba.PocoContext;
using WELMEVEX.SDK.API;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // Faults of the code written for the project, each through its screen as the menu opens it, on the
    // test company (internal accounting, the new company's mode).
    public class CorrectionsTests : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this captures the thread's
        /// culture before the constructor switches it to fr-CA.
        /// </summary>
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// xUnit builds a new instance for each fact, so each test runs under fr-CA: an amount
        /// typed as "40,00" parses as 40, and reports print 115 as "115,00".
        /// </summary>
        public CorrectionsTests() => System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-CA");
        /// <summary>
        /// Puts back the captured culture and clears Auth.Usager, so neither carries into the next
        /// test.
        /// </summary>
        public void Dispose() { System.Threading.Thread.CurrentThread.CurrentCulture = culture; Auth.Usager = null; }

        // A click on the toolbar item as the Qios stand-in shows it.
        static void Activer(Form f, string item)
        {
            // The field read from the form holds a ToolStripItem in its Part field, public or not.
            // Champ is called twice with the same name, once to get the field's type and once for
            // the instance. PerformClick raises that item's Click event as a mouse click would.
            var part = (ToolStripItem)Champ<object>(f, item).GetType().GetField("Part", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Champ<object>(f, item));
            part.PerformClick();
        }

        // Closes every message box or dialog the action opens (answering no) and returns their texts.
        static List<string> Boites(Action action)
        {
            // Texts are added in the order the ticks find the windows. The list stays empty when
            // the action opens no modal window.
            var textes = new List<string>();
            // Windows already open, such as the screen under test, are taken as a snapshot so that
            // only windows opened by the action get closed.
            var deja = Application.OpenForms.Cast<Form>().ToList();
            // A Windows Forms timer ticks on the UI thread only while messages are pumped. A modal
            // ShowDialog or MessageBox runs its own message loop, so the tick fires while the
            // action is blocked in that call and can close the window, which lets the call return.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // Only new, visible and modal forms are taken. ToList copies them first because
                // Close removes a form from Application.OpenForms while the loop is still running.
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => !deja.Contains(o) && o.Visible && o.Modal).ToList())
                {
                    // A message box contributes the text held in its msgbox_text field, and any
                    // other dialog contributes its type name, so a failing Assert.Empty shows what
                    // appeared.
                    textes.Add(boite.GetType().Name == "MessageBoxForm" ? Champ<string>(boite, "msgbox_text") : boite.GetType().Name);
                    boite.Close();
                }
            };
            minuterie.Start();
            // The finally disposes the timer even when the action throws, for example a failing
            // Assert inside it, so the timer cannot close windows opened by later steps.
            try { action(); }
            finally { minuterie.Dispose(); }
            return textes;
        }

        #region Comptabilité interne : aucune étape Acomba

        /// <summary>
        /// Saves a category through its screen and checks that nothing asked anything and that the
        /// row holds the typed values.
        /// </summary>
        [Fact]
        public void P3_une_categorie_s_enregistre_en_comptabilite_interne_sans_groupe_Acomba()
        {
            Connecter();
            // Removes any row left by an earlier run, so the code typed below is new to the
            // screen.
            Sql("delete from categories where code = 'C29-CAT';");
            List<string> textes;
            using (var f = new frmCategorie(false))
            {
                f.Show();
                textes = Boites(() =>
                {
                    var code = Champ<TextBox>(f, "txtCode");
                    code.Text = "C29-CAT";
                    // Setting Text in code resets TextBox.Modified to false, so it is set back to
                    // true, as typing would leave it, before the Validating handler runs.
                    code.Modified = true;
                    Appeler(f, "txtCode_Validating", null, new System.ComponentModel.CancelEventArgs());
                    Champ<TextBox>(f, "txtDescription").Text = "Catégorie C29";
                    Champ<TextBox>(f, "txtDescriptionAn").Text = "C29 category";
                    Champ<TextBox>(f, "txtGLVente").Text = "4000";
                    Champ<TextBox>(f, "txtGLAchat").Text = "5000";
                    Champ<RadioButton>(f, "radIncidence").Checked = true;
                    Champ<CheckBox>(f, "chkReserveDispo").Checked = true;
                    Champ<TextBox>(f, "txtCalculDeProfit").Text = "40";
                    Activer(f, "qitmEnregistrer");
                });
                // Closing may open a question of its own; its text is thrown away because only the
                // save's windows are asserted.
                Boites(f.Close);
            }
            // concat_ws skips NULLs but keeps empty strings, so the double bar in the expected
            // value means categorie_acomba holds an empty string; a NULL would give "Catégorie
            // C29|6|7".
            Assert.Empty(textes);
            // The Acomba group the internal mode hides is not asked for.
            Assert.Equal("Catégorie C29||6|7", Convert.ToString(Scalaire("select concat_ws('|', descriptionfr, categorie_acomba, idcompte_gl_vente, idcompte_gl_achat) from categories where code = 'C29-CAT'")));
        }

        /// <summary>
        /// Saves a new supplier while a logged-in AcombaX session sits in Data.acombax, then checks
        /// the local row, the language on a reopened card, and that the session reads no supplier.
        /// </summary>
        [Fact]
        public void F1_un_fournisseur_s_enregistre_sans_etape_Acomba()
        {
            const string societe = "SocieteTestsC29";
            // Ticks in the folder name keep each run's folder apart from one left by an earlier
            // run.
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-c29-" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dossier);
            // The company file holds the same user, password and developer key as the login below,
            // with empty tables, so any supplier read later can only have been written during this
            // test.
            File.WriteAllText(Path.Combine(dossier, societe + ".json"), "{\"Usagers\":{\"supervisor\":\"mdp\"},\"ClesDev\":[\"cle\"],\"Tables\":{}}");
            // The variable is cleared in finally so later tests do not see this folder.
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            // Removes a supplier left by an earlier run, so the save below adds the only row with
            // this number.
            Sql("delete from fournisseur_s where numero = 'C29-F1';");
            Connecter();
            // An Acomba session open in this process: an Acomba step would write the supplier there.
            Data.acombax = new AcombaX("localhost", 8002) { DevKey = "cle" };
            Data.acombax.Login("supervisor", "mdp", societe);
            try
            {
                List<string> textes;
                using (var f = new RENSATIX.Comptabilite.frmFournisseur(0, RENSATIX.Comptabilite.frmFournisseur.FenetreAppeler.fournisseur, false, false, false))
                {
                    f.Show();
                    textes = Boites(() =>
                    {
                        Champ<TextBox>(f, "txtNumero").Text = "C29-F1";
                        Champ<TextBox>(f, "txtNom").Text = "Grossiste C29";
                        Champ<Control>(f, "txtAdresse").Text = "29 rue du Quai";
                        Champ<TextBox>(f, "txtVille").Text = "Lévis";
                        Champ<TextBox>(f, "txtCodePostal").Text = "G6V 2A9";
                        Champ<TextBox>(f, "txtCleTri").Text = "GROSSISTE";
                        // The language is set as the enum's int value, the same form in which the
                        // reopened card's SelectedValue is compared.
                        Champ<ComboBox>(f, "cmbLangue").SelectedValue = (int)RENSATIX.Entites.Parametre.Langue.anglais;
                        // The phone line the grid started (its new row) gets its number.
                        foreach (var t in Champ<List<RENSATIX.Comptabilite.Fournisseur.Telephone>>(f, "lstTelephonesEnCours") ?? new List<RENSATIX.Comptabilite.Fournisseur.Telephone>())
                            t.Numero = "418-555-0291";
                        Activer(f, "qitmEnregistrer");
                        // Waits 1.5 seconds and then pumps pending messages while Boites is still
                        // watching, so work the save queued on the UI thread is handled and any
                        // window it opens is caught.
                        System.Threading.Thread.Sleep(1500);
                        Application.DoEvents();
                    });
                }
                Assert.Empty(textes);
                Assert.Equal("Grossiste C29", Scalaire("select nom from fournisseur_s where numero = 'C29-F1'"));
                // Reopened, the supplier shows the language it was saved with.
                using (var f = new RENSATIX.Comptabilite.frmFournisseur(Convert.ToInt32(Scalaire("select idfournisseur from fournisseur_s where numero = 'C29-F1'"))))
                    Assert.Equal((int)RENSATIX.Entites.Parametre.Langue.anglais, Champ<ComboBox>(f, "cmbLangue").SelectedValue);
                // An empty read from the session shows the save wrote no supplier on that side.
                Assert.Empty(Data.acombax.Read(new QueryParameters<Supplier>()));
            }
            finally
            {
                // Clears the shared session so later screens do not find one logged in.
                Data.acombax = null;
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                Directory.Delete(dossier, true);
            }
        }

        // The reminder of a supplier's note (date, user) is typed on the « Note » tab it belongs to (it stood
        // on « Attestation », a tab a purchase supplier never shows, so each note took today as its reminder; the schema also named the creation date's column date_rappel).
        [Fact]
        public void F2_le_rappel_d_une_note_se_saisit_sur_l_onglet_Note()
        {
            Sql("delete n.* from fournisseur_s_note n join fournisseur_s f on f.idfournisseur = n.idfournisseur where f.numero = 'I36-F2'; delete from fournisseur_s where numero = 'I36-F2';");
            Connecter();
            // Three days ahead differs from today, so a note that takes today as its reminder
            // fails the check below.
            var rappel = DateTime.Today.AddDays(3);
            List<string> textes;
            using (var f = new RENSATIX.Comptabilite.frmFournisseur(0, RENSATIX.Comptabilite.frmFournisseur.FenetreAppeler.fournisseur, false, false, false))
            {
                f.Show();
                textes = Boites(() =>
                {
                    // The number typed and left (its validation opens the card).
                    var numero = Champ<TextBox>(f, "txtNumero");
                    numero.Text = "I36-F2";
                    // Modified is set back to true because the Text assignment above reset it.
                    numero.Modified = true;
                    Appeler(f, "txtNumero_Validating", null, null);
                    Champ<TextBox>(f, "txtNom").Text = "Grossiste I36";
                    Champ<Control>(f, "txtAdresse").Text = "36 rue du Quai";
                    Champ<TextBox>(f, "txtVille").Text = "Lévis";
                    Champ<TextBox>(f, "txtCodePostal").Text = "G6V 2A9";
                    Champ<TextBox>(f, "txtCleTri").Text = "GROSSISTE I36";
                    foreach (var t in Champ<List<RENSATIX.Comptabilite.Fournisseur.Telephone>>(f, "lstTelephonesEnCours") ?? new List<RENSATIX.Comptabilite.Fournisseur.Telephone>())
                        t.Numero = "418-555-0236";
                    Champ<TabControl>(f, "customTabCtrl1").SelectedTab = Champ<TabPage>(f, "tabNote");
                    // Pumping messages lets the tab change take effect. Control.Visible reads
                    // false while any parent is hidden, so the assert below tells whether the date
                    // control sits on the selected tab.
                    Application.DoEvents();
                    var date = Champ<ControlesRensatix.ChoixDate>(f, "dtpDateRappelNote");
                    // If this assert fails inside the action, the exception leaves Boites, whose
                    // finally still disposes its timer.
                    Assert.True(date.Visible, "la date de rappel n'est pas sur l'onglet « Note »");
                    date.Date = rappel;
                    Champ<TextBox>(f, "txtTitreNote").Text = "Représentant";
                    Champ<Control>(f, "txtCorpsNote").Text = "Rappeler pour la liste de prix";
                    Champ<Button>(f, "btnEnregistrerNote").PerformClick();
                });
            }
            try
            {
                Assert.Empty(textes);
                // Both sides use year-month-day, so the comparison does not depend on the fr-CA
                // culture. A missing note makes Scalaire's result convert to an empty or null
                // string, which fails the Equal.
                Assert.Equal(rappel.ToString("yyyy-MM-dd"), Convert.ToString(Scalaire("select date_format(n.date_rappel, '%Y-%m-%d') from fournisseur_s_note n join fournisseur_s f on f.idfournisseur = n.idfournisseur where f.numero = 'I36-F2'")));
            }
            // The user's reminder list would open it in the next tests' windows.
            finally { Sql("delete n.* from fournisseur_s_note n join fournisseur_s f on f.idfournisseur = n.idfournisseur where f.numero = 'I36-F2';"); }
        }

        // A phone deleted from the supplier's card leaves the grid too: a stale row kept what was typed in it from the list.
        [Fact]
        public void F3_le_telephone_supprime_quitte_la_grille_du_fournisseur()
        {
            Connecter();
            // Phones are deleted before their supplier. The same string clears leftovers before
            // seeding and runs again in finally.
            const string nettoyer = "delete t from fournisseur_s_telephone t join fournisseur_s f on f.idfournisseur = t.idfournisseur where f.numero = 'F3-F'; delete from fournisseur_s where numero = 'F3-F';";
            // The second insert joins the supplier with a two-row derived table, which gives it
            // two phones, so one should remain after a single delete.
            Sql(nettoyer + "insert into fournisseur_s (numero, nom, actif, idpayable, idpays, idprovince, idtaxe_groupe) values ('F3-F', 'Grossiste F3', 1, 1, 1, 1, 1);" +
                "insert into fournisseur_s_telephone (idfournisseur, numero) select idfournisseur, n from fournisseur_s, (select '4185550301' n union select '4185550302') t where numero = 'F3-F';");
            try
            {
                using (var f = new RENSATIX.Comptabilite.frmFournisseur(Convert.ToInt32(Scalaire("select idfournisseur from fournisseur_s where numero = 'F3-F'"))))
                {
                    f.Show();
                    Application.DoEvents();
                    var grille = Champ<DataGridView>(f, "dgvTelephones");
                    // The column index of ColSupprimerPhone together with row 0 puts the click on
                    // the first phone's delete cell. Any window the click opens is closed by
                    // Boites.
                    Boites(() => Appeler(f, "dgvTelephones_CellClick", grille, new DataGridViewCellEventArgs(grille.Columns["ColSupprimerPhone"].Index, 0)));
                    Assert.Single(Champ<List<RENSATIX.Comptabilite.Fournisseur.Telephone>>(f, "lstTelephonesEnCours"));
                    // A DataGridView counts its blank new row when AllowUserToAddRows is true, so
                    // one phone left shows as 2 rows in that case and 1 otherwise.
                    Assert.Equal(grille.AllowUserToAddRows ? 2 : 1, grille.Rows.Count);
                }
            }
            finally { Sql(nettoyer); }
        }

        #endregion

        #region Barres d'outils et cases reliées

        /// <summary>
        /// Saves a user from the toolbar after unticking a permission and checks that the change
        /// reached the database.
        /// </summary>
        [Fact]
        public void P2_le_bouton_Enregistrer_de_la_barre_enregistre_l_usager()
        {
            Connecter();
            // User 9529 is deleted together with its permission rows and seeded again with the
            // inventory permission set to 1, so the untick below has to reach the stored row.
            Sql("delete from permission where idusager = 9529; delete from permission_comptabilite where idusager = 9529; delete from usager where id = 9529;" +
                "insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite, type_employe) " +
                "values (9529, 'usager9529', 1, 'Vendeur', 'Barre', 1, 'usager9529@exemple.test', '', 0, 0, 1, 0, 0, 1);" +
                "insert into permission (idusager, client, inventaire) values (9529, 1, 1); insert into permission_comptabilite (idusager) values (9529);");
            using (var f = new frmUsager())
            {
                f.Show();
                // afficher receives the user loaded by id and fills the screen with it.
                Appeler(f, "afficher", new RENSATIX.Entites.GetDatabase().GetUsager.GetUsagerParId(9529));
                Boites(() =>
                {
                    Champ<CheckBox>(f, "chkGeneralInventaire").Checked = false;
                    Activer(f, "qitmEnregistrer");
                });
                // isModify back at false after the toolbar save shows the screen holds no unsaved
                // change.
                Assert.False(Champ<bool>(f, "isModify"));
                Boites(f.Close);
            }
            // A new GetDatabase reloads the user, so this reads the stored permission and not the
            // screen's copy.
            Assert.False(new RENSATIX.Entites.GetDatabase().GetUsager.GetUsagerParId(9529).Permissions.Inventaire);
        }

        /// <summary>
        /// Checks that ticking « même info » on a requisition copies the supplier's name and
        /// address into the delivery fields.
        /// </summary>
        [Fact]
        public void I7_meme_info_copie_l_adresse_du_fournisseur_dans_la_livraison()
        {
            Connecter();
            // Seeds a supplier with a name, street, city and postal code so each copied field can
            // be told apart.
            Sql("delete from fournisseur_s where numero = 'C29-F7';" +
                "insert into fournisseur_s (numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, actif) values ('C29-F7', 'Retours C29', '7 rue du Retour', 'Lévis', 'G6V 7A7', 1, 1, 1, 1);");
            using (var f = new frmRequisition2())
            {
                f.Show();
                // Only the number's text is set here and no Validating handler is called, so the
                // copy has to follow from ticking chkMemeInfo.
                Champ<TextBox>(f, "txtFournisseur").Text = "C29-F7";
                Champ<CheckBox>(f, "chkMemeInfo").Checked = true;
                Assert.Equal("Retours C29", Champ<TextBox>(f, "txtLivraisonNom").Text);
                Assert.Equal("7 rue du Retour", Champ<TextBox>(f, "txtLivraisonAdresse1").Text);
                // The postal code is expected on the third delivery line.
                Assert.Equal("G6V 7A7", Champ<TextBox>(f, "txtLivraisonAdresse3").Text);
                Boites(f.Close);
            }
        }

        /// <summary>
        /// Checks which date mode the schedule form starts in.
        /// </summary>
        [Fact]
        public void V11_la_premiere_inscription_a_l_horaire_est_a_date_simple()
        {
            Connecter();
            // The form is built but never shown, so the checks read the state its constructor
            // leaves.
            using (var f = new frmHoraire())
            {
                Assert.True(Champ<RadioButton>(f, "rdnDateSimple").Checked);
                Assert.False(Champ<RadioButton>(f, "rdnDateMultiple").Checked);
            }
        }

        #endregion

        #region Importation AcombaX, regroupement et boutique

        /// <summary>
        /// Writes a supplier with a contact, an address and a phone into an AcombaX test company,
        /// imports suppliers through the import screen, and checks that the local row took its data
        /// from the contact.
        /// </summary>
        [Fact]
        public void X5_l_importation_des_fournisseurs_lit_leur_contact()
        {
            const string cle = "VOTRE-CLE-DEVELOPPEUR", usager = "supervisor", motDePasse = "VOTRE-MOT-DE-PASSE", societe = "SocieteTestsC29X5";
            // For an 18-digit tick count, Substring(10) keeps the last 8 digits, so the number is
            // "C29X5" followed by 8 digits and differs from run to run.
            string numero = "C29X5" + DateTime.Now.Ticks.ToString().Substring(10);
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-x5-" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dossier);
            File.WriteAllText(Path.Combine(dossier, societe + ".json"), "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            // The company parameter is pointed at the test company, and the previous value is kept
            // so finally can write it back.
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            try
            {
                var acomba = new AcombaX("localhost", 8002) { DevKey = cle };
                acomba.Login(usager, motDePasse, societe);
                // The name, address and phone are all set on the supplier's Contact, which is
                // where the import has to read them.
                var s = acomba.GetNew<Supplier>();
                s.Number = numero; s.SortKey = "TUILES"; s.IsActive = true;
                s.Contact = acomba.GetNew<Contact>();
                s.Contact.Name = "Tuiles du Fleuve";
                var adresse = acomba.GetNew<Address>();
                adresse.StreetAddress = "5 rue du Fleuve"; adresse.City = "Rimouski"; adresse.ZipCode = "G5L 1A1";
                s.Contact.Addresses.Add(adresse);
                var tel = acomba.GetNew<Phone>();
                tel.Number = "418-555-0129";
                s.Contact.Phones.Add(tel);
                acomba.Save(s);
                // Logs out before the import screen runs.
                acomba.Logout();

                using (var f = new frmAcomba())
                {
                    f.Show();
                    Champ<CheckBox>(f, "chkFournisseurs").Checked = true;
                    Champ<Qios.DevSuite.Components.QButton>(f, "btnImporter").PerformClick();
                    // The status label reading "Terminé" shows the import ran through to the end.
                    Assert.Equal("Terminé", Champ<Label>(f, "lblImportation").Text);
                }
                // The order matches the concat_ws columns: name, sort key, address, city and
                // postal code.
                Assert.Equal("Tuiles du Fleuve|TUILES|5 rue du Fleuve|Rimouski|G5L 1A1",
                    Scalaire("select concat_ws('|', nom, cle_tri, adresse, ville, code_postal) from fournisseur_s where numero = @n", ("@n", numero)));
                Assert.Equal("418-555-0129", Scalaire("select t.numero from fournisseur_s_telephone t join fournisseur_s f on f.idfournisseur = t.idfournisseur where f.numero = @n", ("@n", numero)));
            }
            finally
            {
                // A missing previous value is written back as an empty string.
                Sql("update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                Directory.Delete(dossier, true);
            }
        }

        // A customer whose tax group has no local counterpart still gets its receivable, and the migration goes on.
        [Fact]
        public void X6_la_migration_des_recevables_clients_passe_un_groupe_de_taxes_inconnu()
        {
            // The company file written below registers the same user, password and key that this
            // test logs in with.
            const string cle = "<ACOMBA_DEV_KEY>", usager = "supervisor", motDePasse = "<ACOMBA_PASSWORD>", societe = "SocieteTestsX6";
            string numero = "X6C" + DateTime.Now.Ticks.ToString().Substring(10);
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-x6-" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dossier);
            File.WriteAllText(Path.Combine(dossier, societe + ".json"), "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            // The local client starts with idrecevable 0 and idtaxe_groupe 1. A result of 1 and
            // null afterwards shows the migration changed both.
            Sql("delete from client_s where idclient = 10972; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif) " +
                "values (10972, @n, 'Client X6', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 0, 0, 1);", ("@n", numero));
            try
            {
                var acomba = new AcombaX("localhost", 8002) { DevKey = cle };
                acomba.Login(usager, motDePasse, societe);
                var c = acomba.GetNew<Customer>();
                c.Number = numero; c.SortKey = "X6"; c.IsActive = true;
                c.ARAccountingSetup = acomba.GetNew<ARAccountingSetup>();
                // The receivable number is read from local receivable 1, so the migration can map
                // it back to id 1.
                c.ARAccountingSetup.Number = Convert.ToInt32(Scalaire("select numero from recevable where idrecevable = 1"));
                c.TaxGroup = acomba.GetNew<TaxGroup>();
                // A tax group number that has no local counterpart.
                c.TaxGroup.Number = "X6-INCONNU";
                acomba.ARService.SaveCustomer(c);
                acomba.Logout();

                // The migration logs in with its own key and password, on the client it is given.
                RENSATIX.Data.acombax = new AcombaX("localhost", 8002);
                using (var f = new frmImportation())
                {
                    f.Show();
                    // As the button's thread runs it.
                    Appeler(f, "MigrerClientRecevable");
                    f.Close();
                }
                // ifnull prints a NULL tax group as the word null. "1|null" therefore means
                // receivable 1 and no tax group, whereas an untouched row would read "0|1".
                Assert.Equal("1|null", Convert.ToString(Scalaire("select concat(idrecevable, '|', ifnull(idtaxe_groupe, 'null')) from client_s where idclient = 10972")));
            }
            finally
            {
                RENSATIX.Data.acombax = null;
                Sql("delete from client_s where idclient = 10972; update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                Directory.Delete(dossier, true);
            }
        }

        // A supplier whose tax group has no local counterpart is completed without one, and the migration goes on.
        [Fact]
        public void X7_les_champs_manquants_des_fournisseurs_passent_un_groupe_de_taxes_inconnu()
        {
            const string cle = "YOUR_ACOMBA_DEV_KEY", usager = "supervisor", motDePasse = "YOUR_PASSWORD", societe = "SocieteTestsX7";
            string numero = "X7F" + DateTime.Now.Ticks.ToString().Substring(10);
            var dossier = Path.Combine(Path.GetTempPath(), "acombax-x7-" + DateTime.Now.Ticks);
            Directory.CreateDirectory(dossier);
            File.WriteAllText(Path.Combine(dossier, societe + ".json"), "{\"Usagers\":{\"" + usager + "\":\"" + motDePasse + "\"},\"ClesDev\":[\"" + cle + "\"],\"Tables\":{}}");
            Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", dossier);
            var ancienneSociete = (string)Scalaire("select societeacomba from parametre where numero = 1");
            Sql("update parametre set societeacomba = @s where numero = 1", ("@s", societe));
            Connecter();
            // The supplier is seeded with idtaxe_groupe 1, so reading null afterwards shows the
            // migration cleared it.
            Sql("delete from fournisseur_s where idfournisseur = 10973; insert into fournisseur_s (idfournisseur, numero, nom, adresse, ville, idpays, idprovince, code_postal, langue, actif, idpayable, idmode_paiement, iddevise, idtaxe_groupe) " +
                "values (10973, @n, 'Fournisseur X7', '5 rue du Port', 'Laval', 1, 1, 'H7A 5A0', 0, 1, 1, 2, 1, 1);", ("@n", numero));
            try
            {
                var acomba = new AcombaX("localhost", 8002) { DevKey = cle };
                acomba.Login(usager, motDePasse, societe);
                var s = acomba.GetNew<Supplier>();
                s.Number = numero; s.SortKey = "X7"; s.IsActive = true;
                s.TaxGroup = acomba.GetNew<TaxGroup>();
                s.TaxGroup.Number = "X7-INCONNU";
                acomba.Save(s);
                acomba.Logout();

                RENSATIX.Data.acombax = new AcombaX("localhost", 8002);
                using (var f = new frmImportation())
                {
                    f.Show();
                    // Called on the test thread, and the check reads the row right after it.
                    Appeler(f, "MigrerChampManquantFourn");
                    f.Close();
                }
                // "null" means the tax group was emptied; "1" would mean the row was left
                // untouched.
                Assert.Equal("null", Convert.ToString(Scalaire("select ifnull(idtaxe_groupe, 'null') from fournisseur_s where idfournisseur = 10973")));
            }
            finally
            {
                RENSATIX.Data.acombax = null;
                Sql("delete from fournisseur_s where idfournisseur = 10973; update parametre set societeacomba = @s where numero = 1", ("@s", ancienneSociete ?? ""));
                Environment.SetEnvironmentVariable("ACOMBAX_DONNEES", null);
                Directory.Delete(dossier, true);
            }
        }

        /// <summary>
        /// Opens the grouping parameters with no row 1 present, saves a user name and password, and
        /// puts the earlier row back afterwards.
        /// </summary>
        [Fact]
        public void G1_les_parametres_du_regroupement_s_ouvrent_et_s_enregistrent_sans_ligne()
        {
            Connecter();
            Sql("create temporary table if not exists c29_solvaria as select * from parametre_solvaria;");
            // concat_ws skips NULL columns, and Convert.ToString gives "" when there is no row,
            // which is the case the restore below tests for.
            var ancienne = Convert.ToString(Scalaire("select concat_ws('|', username, password, chemin_acomba) from parametre_solvaria where idparametre_solvaria = 1"));
            // Row 1 is removed so the screen opens and saves with nothing to load.
            Sql("delete from parametre_solvaria where idparametre_solvaria = 1;");
            try
            {
                using (var f = new RENSATIX.Solvaria_Regroupement.frmParametreSolvaria())
                {
                    f.Show();
                    Champ<TextBox>(f, "txtUsername").Text = "regroupement29";
                    Champ<TextBox>(f, "txtPassword").Text = "secret29";
                    Champ<Button>(f, "btnEnregistrer").PerformClick();
                }
                // The trailing bar means chemin_acomba was saved as an empty string; a NULL would
                // be dropped along with its bar.
                Assert.Equal("regroupement29|secret29|", Convert.ToString(Scalaire("select concat_ws('|', username, password, chemin_acomba) from parametre_solvaria where idparametre_solvaria = 1")));
            }
            finally
            {
                // Example: a stored NULL path gives "u|p", which splits into two parts, so
                // ElementAtOrDefault(2) is null and the path goes back as "". An empty snapshot
                // puts no row back.
                var v = ancienne.Split('|');
                Sql("delete from parametre_solvaria where idparametre_solvaria = 1;" + (ancienne == "" ? "" :
                    "insert into parametre_solvaria (idparametre_solvaria, username, password, chemin_acomba) values (1, @u, @p, @c);"), ("@u", v[0]), ("@p", v.ElementAtOrDefault(1) ?? ""), ("@c", v.ElementAtOrDefault(2) ?? ""));
            }
        }

        /// <summary>
        /// Builds the payments report from three lines and checks the text of its PDF, both a
        /// detail line and the totals.
        /// </summary>
        [Fact]
        public void G4_les_totaux_du_rapport_des_paiements_Shopify_deduisent_les_remboursements()
        {
            Connecter();
            // What the report button hands over: a capture and a partial refund of one order, a sale of another.
            RENSATIX.Solvaria_Regroupement.frmPaiementsShopify.PaiementShopify P(string commande, string type, decimal paiement, decimal total, decimal net, int jour) =>
                new RENSATIX.Solvaria_Regroupement.frmPaiementsShopify.PaiementShopify { OrderNumber = commande, Kind = type, Status = "SUCCESS", Payment = paiement, Total = total,
                    TotalPaymentNet = net, PaymentCreatedAt = new DateTime(2026, 3, jour), Marchand = "Marchand C29" };
            var lignes = new List<RENSATIX.Solvaria_Regroupement.frmPaiementsShopify.PaiementShopify>
                { P("#C29A", "CAPTURE", 115m, 115m, 100m, 10), P("#C29A", "REFUND", 15m, 115m, 100m, 12), P("#C29B", "SALE", 50m, 50m, 50m, 11) };
            var texte = TexteDuPdf(new RENSATIX.Solvaria_Regroupement.Impressions.XtraPaiementsShopify(new RENSATIX.Rapports.ReportHeader(), lignes));
            // The columns read order, date, kind, the status shown as Autorisé, total 115, payment
            // 15 and net 100.
            Assert.Contains("#C29A|2026-03-12|REFUND|Autorisé|115,00|15,00|100,00", texte);
            // Payments net of the refund; each order's total and net counted once (group and report).
            Assert.Contains("165,00|150,00|150,00", texte);
            // The totals are 115 + 50 = 165, then 115 − 15 + 50 = 150 for payments, then 100 + 50
            // = 150 for net. 280 is 115 + 115 + 50, order A's total counted once per line.
            Assert.DoesNotContain("280,00", texte);
        }

        /// <summary>
        /// Publishes three products to the shop, raises their local stock, runs the synchronisation
        /// program in mode 0, and checks that only the recently moved product of department 3
        /// changed in the shop.
        /// </summary>
        [Fact]
        public void M1_le_mode_0_envoie_seulement_les_produits_recents_du_departement()
        {
            string sku = "C29-" + DateTime.Now.Ticks;
            // The shop settings point at AdresseShopify with the same token that QuantiteBoutique
            // sends.
            Sql("delete from parametre_en_ligne; insert into parametre_en_ligne (idparametre, url, api_password) values (1, @url, 'jeton-des-tests');", ("@url", AdresseShopify));
            // Department 3 (a category): product 2931 moved 2 days ago, 2932 moved 30 days ago; product 2933 of category 2939 moved today.
            Sql("delete from categories where idcategories in (3, 2939); insert into categories (idcategories, code, descriptionfr, en_ligne) values (3, 'C29D', 'Département 3', 1), (2939, 'C29A', 'Autre', 1);" +
                "delete from produit where id between 2931 and 2933; delete from stock where id between 2931 and 2933; delete from stock_en_ligne where idstock between 2931 and 2933;" +
                "delete from localisationstock where idstock between 2931 and 2933; delete from mouvementinv where idstock between 2931 and 2933;" +
                "insert into produit (id, numero, descriptionfr, categorieproduit, actif, du_promotion, au_promotion) values " +
                "(2931, concat(@sku, '-1'), 'Récent', 3, 1, '2000-01-01', '2000-01-01'), (2932, concat(@sku, '-2'), 'Ancien', 3, 1, '2000-01-01', '2000-01-01'), (2933, concat(@sku, '-3'), 'Autre', 2939, 1, '2000-01-01', '2000-01-01');" +
                "insert into stock (id, idproduit, prixdetail, en_ligne) values (2931, 2931, 10, 1), (2932, 2932, 10, 1), (2933, 2933, 10, 1);" +
                "insert into stock_en_ligne (idstock) values (2931), (2932), (2933);" +
                "delete from localisation where id = 2931; insert into localisation (id, idsuccursale) values (2931, 1);" +
                "insert into localisationstock (idlocalisation, idstock, quantite) values (2931, 2931, 4), (2931, 2932, 4), (2931, 2933, 4);" +
                "insert into mouvementinv (idproduit, idstock, datemouvement) values (2931, 2931, now() - interval 2 day), (2932, 2932, now() - interval 30 day), (2933, 2933, now());",
                ("@sku", sku));
            var sync = new ShopifySync.Synchronisation(Commun.Connexion, null, null, null, 0);
            // This first in-process run publishes the three products with the local quantity of 4
            // each.
            sync.Start(null, null, sync.GetParametreEnLigne(), ShopifySync.Synchronisation.Boutique.boutiquePrincipal, ShopifySync.Poco.Cache.Options.categoriesProduits, 0, 0);
            // All three local quantities rise to 9; only what the program run below sends reaches
            // the shop.
            Sql("update localisationstock set quantite = 9 where idstock between 2931 and 2933;");

            string exe = Path.Combine(Racine, "002_ShopifySync", "bin", "Debug", "ShopifySync.exe");
            // The built executable runs as a separate process with the arguments 0, the connection
            // string, 7 and 3, and has to exit with code 0.
            Assert.Equal(0, Executer(exe, "0 \"" + Commun.Connexion + "\" 7 3"));
            // Expected "9|4|4": product 1, in department 3 and moved 2 days ago, gets 9, while
            // product 2, moved 30 days ago, and product 3, of another category, keep 4.
            Assert.Equal("9|4|4", string.Join("|", Enumerable.Range(1, 3).Select(i => QuantiteBoutique(sku + "-" + i))));
        }

        /// <summary>
        /// Reads at most 250 products from the shop, picks the one product that has a variant with
        /// this sku, and returns its first variant's inventory quantity. Single throws when no
        /// product or several match.
        /// </summary>
        static int QuantiteBoutique(string sku)
        {
            using (var client = new System.Net.Http.HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Shopify-Access-Token", "jeton-des-tests");
                // .Result blocks until the response has arrived and been read.
                var json = Newtonsoft.Json.Linq.JObject.Parse(client.GetStringAsync(AdresseShopify + "/admin/api/2024-01/products.json?limit=250").Result);
                var produit = json["products"].Cast<Newtonsoft.Json.Linq.JObject>().Single(p => p["variants"].Any(v => (string)v["sku"] == sku));
                return (int)produit["variants"][0]["inventory_quantity"];
            }
        }

        #endregion

        #region Ventes : échantillons et soumissions multiples

        /// <summary>
        /// Records a sample deposit of 40 with a payment, refunds 25 of it from the return screen,
        /// and checks the ledger lines of both the deposit and the refund.
        /// </summary>
        [Fact]
        public void V10_le_depot_d_un_echantillon_est_rembourse_depuis_son_paiement()
        {
            Connecter();
            // Rows are deleted from the deepest table upward, from settlement details to the
            // client, so no row is left pointing at a deleted parent. The same string runs before
            // seeding and in finally.
            const string nettoyer = "delete d from echantillons_reglement_detail d join echantillons_reglement r on r.idechantillons_reglement = d.idechantillons_reglement join echantillons_paiement p on p.idechantillons_paiement = r.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10290;" +
                "delete r from echantillons_reglement r join echantillons_paiement p on p.idechantillons_paiement = r.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10290;" +
                "delete g from echantillons_paiement_gl g join echantillons_paiement p on p.idechantillons_paiement = g.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10290;" +
                "delete p from echantillons_paiement p join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10290;" +
                "delete d from echantillons_detail d join echantillons e on e.idechantillons = d.idechantillons where e.idclient = 10290; delete from echantillons where idclient = 10290;" +
                "delete from client_s where idclient = 10290;";
            // A client of the company's default receivable (its sample-deposit account and cash mode come with a new company).
            Sql(nettoyer +
                "insert into client_s (idclient, numero, nom, idpays, idprovince, idrecevable, idtaxe_groupe, type_client, langue, actif) values (10290, 'C29-C', 'Échantillons C29', 1, 1, 1, 1, 1, 0, 1);");
            try
            {
                int id;
                List<string> textes;
                using (var f = new frmEchantillons(""))
                {
                    f.Show();
                    textes = Boites(() =>
                    {
                        Champ<TextBox>(f, "txtClient").Text = "C29-C";
                        Appeler(f, "txtClient_Validating", null, new System.ComponentModel.CancelEventArgs());
                        Champ<TextBox>(f, "txtPieces").Text = "Tapis persan";
                        // Under fr-CA, "40,00" is read as 40.
                        Champ<TextBox>(f, "txtDepot").Text = "40,00";
                        Champ<ComboBox>(f, "cmbModePaiement").SelectedValue = 1;
                        Activer(f, "qitmEnregistrer");
                    });
                    // The id is read while the form is still open, after its save.
                    id = Convert.ToInt32(Scalaire("select idechantillons from echantillons where idclient = 10290"));
                }
                Assert.Empty(textes);
                // Expected 40.0000 as the amount, payment mode 1, receivable 1, and 1 because the
                // payment date falls inside the period it was posted to.
                Assert.Equal("40.0000|1|1|1", Convert.ToString(Scalaire("select concat_ws('|', p.montant, p.idmode_paiement, p.idrecevable, p.date between e.debut and e.fin) from echantillons_paiement p " +
                    "join exercice_periode e on e.idexercice_periode = p.idperiode where p.idechantillons = @id", ("@id", id))));

                // The return refunds 25 of the deposit in cash.
                using (var r = new frmRetourEchantillons(id))
                {
                    r.Show();
                    textes = Boites(() =>
                    {
                        // Refunds 25 of the 40 deposited.
                        Champ<TextBox>(r, "txtMtnRemis").Text = "25";
                        Champ<ComboBox>(r, "cmbModePaiement").SelectedValue = 1;
                        Activer(r, "qitmConfirmer");
                    });
                }
                // The deposit's ledger lines (debit_credit 0 debit, 1 credit; the amount signed for the account's side): cash
                // (1000, an asset) debited, the sample deposits (2400, a liability) credited.
                Assert.Equal("1000|0|40.0000,2400|1|40.0000", Convert.ToString(Scalaire("select group_concat(concat_ws('|', c.numero, g.debit_credit, g.montant) order by c.numero) from echantillons_paiement_gl g " +
                    "join comptes_gl c on c.idcomptes_gl = g.idcompte join echantillons_paiement p on p.idechantillons_paiement = g.idechantillons_paiement where p.idechantillons = @id", ("@id", id))));
                // The refund's settlement, posted on the deposit it refunds: its two ledger lines of 25, the other way round.
                Assert.Equal("1000|1|-25.0000,2400|0|-25.0000", Convert.ToString(Scalaire("select group_concat(concat_ws('|', c.numero, round(d.debit_credit), d.montant) order by c.numero) from echantillons_reglement_detail d " +
                    "join comptes_gl c on c.idcomptes_gl = d.idcompte join echantillons_reglement r on r.idechantillons_reglement = d.idechantillons_reglement " +
                    "join echantillons_paiement p on p.idechantillons_paiement = r.idechantillons_paiement where p.idechantillons = @id", ("@id", id))));
            }
            finally { Sql(nettoyer); }
        }

        /// <summary>
        /// Refunds 25 with the books kept in both systems, then deletes both grid rows that refund
        /// produced and checks that the amount returned goes back to 0 and not below.
        /// </summary>
        [Fact]
        public void V10_le_remboursement_annule_en_double_tenue_ne_baisse_le_montant_remis_qu_une_fois()
        {
            Connecter();
            const string nettoyer = "delete d from echantillons_reglement_detail d join echantillons_reglement r on r.idechantillons_reglement = d.idechantillons_reglement join echantillons_paiement p on p.idechantillons_paiement = r.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10974;" +
                "delete r from echantillons_reglement r join echantillons_paiement p on p.idechantillons_paiement = r.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10974;" +
                "delete g from echantillons_paiement_gl g join echantillons_paiement p on p.idechantillons_paiement = g.idechantillons_paiement join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10974;" +
                "delete p from echantillons_paiement p join echantillons e on e.idechantillons = p.idechantillons where e.idclient = 10974;" +
                "delete d from echantillons_detail d join echantillons e on e.idechantillons = d.idechantillons where e.idclient = 10974; delete from echantillons where idclient = 10974;" +
                "delete from client_s where idclient = 10974;";
            Sql(nettoyer +
                "insert into client_s (idclient, numero, nom, idpays, idprovince, idrecevable, idtaxe_groupe, type_client, langue, actif) values (10974, 'C29-R', 'Échantillons R', 1, 1, 1, 1, 1, 0, 1);");
            // The current accounting mode is kept so finally can put it back.
            object gestion = Scalaire("select gestion_comptabilite from parametre where numero = 1");
            try
            {
                int id;
                using (var f = new frmEchantillons(""))
                {
                    f.Show();
                    Boites(() =>
                    {
                        Champ<TextBox>(f, "txtClient").Text = "C29-R";
                        Appeler(f, "txtClient_Validating", null, new System.ComponentModel.CancelEventArgs());
                        Champ<TextBox>(f, "txtPieces").Text = "Tapis persan";
                        Champ<TextBox>(f, "txtDepot").Text = "40,00";
                        Champ<ComboBox>(f, "cmbModePaiement").SelectedValue = 1;
                        Activer(f, "qitmEnregistrer");
                    });
                    id = Convert.ToInt32(Scalaire("select idechantillons from echantillons where idclient = 10974"));
                }
                // Books kept in RENSATIX and Acomba: the refund of 25 writes a refund row and a settlement, two grid rows.
                Sql("update parametre set gestion_comptabilite = @g where numero = 1", ("@g", (int)RENSATIX.Entites.Parametre.GestionComptabilite.rensatixEtacomba));
                using (var r = new frmRetourEchantillons(id))
                {
                    r.Show();
                    Boites(() =>
                    {
                        Champ<TextBox>(r, "txtMtnRemis").Text = "25";
                        Champ<ComboBox>(r, "cmbModePaiement").SelectedValue = 1;
                        Activer(r, "qitmConfirmer");
                    });
                }
                // 25 of the 40 deposit is recorded as returned.
                Assert.Equal(25, Convert.ToInt32(Scalaire("select mtn_remis from echantillons where idechantillons = @id", ("@id", id))));
                // Both rows of that one refund are deleted, each question answered yes.
                using (var r = new frmRetourEchantillons(id))
                {
                    r.Show();
                    var grille = Champ<DataGridView>(r, "dgvRemboursement");
                    // The refund row and the settlement row of that one refund of 25.
                    Assert.Equal(2, grille.Rows.Count);
                    // Unlike Boites, this timer sets DialogResult to Yes before closing, so each
                    // question is accepted. It excludes no earlier form, but the return screen was
                    // opened with Show and is not modal.
                    var oui = new Timer { Interval = 100 };
                    oui.Tick += (s, e) =>
                    {
                        foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o.Visible && o.Modal).ToList()) { boite.DialogResult = DialogResult.Yes; boite.Close(); }
                    };
                    oui.Start();
                    try
                    {
                        // Both clicks hit row 0, which the test relies on to reach the row left
                        // after the first deletion.
                        for (int fois = 0; fois < 2; fois++)
                            Appeler(r, "dgvRemboursement_CellClick", grille, new DataGridViewCellEventArgs(Champ<DataGridViewColumn>(r, "ColSupprimer").Index, 0));
                    }
                    finally { oui.Dispose(); }
                }
                // The returned amount is 0 and not −25, so deleting two rows of one refund lowered
                // it only once.
                Assert.Equal(0, Convert.ToInt32(Scalaire("select mtn_remis from echantillons where idechantillons = @id", ("@id", id))));
            }
            finally { Sql("update parametre set gestion_comptabilite = @g where numero = 1;" + nettoyer, ("@g", gestion)); }
        }

        /// <summary>
        /// Builds a multiple-quote project from the quote typed as its model and checks that the
        /// project and its client row point back at that transaction.
        /// </summary>
        [Fact]
        public void V8_un_projet_de_soumissions_multiples_se_bati_sur_la_soumission_choisie()
        {
            Connecter();
            // Seeds client 10291 with transaction 10291 holding one line of 2 at 50, after
            // removing any project, transaction or client left by an earlier run.
            Sql("delete from projet_multiple_client where idprojetmultiple in (select id from projet_multiple where num = 'C29-PM'); delete from projet_multiple where num = 'C29-PM';" +
                "delete from transactions_detail where idtransaction = 10291; delete from transactions where idtransactions = 10291; delete from client_s where idclient = 10291;" +
                "insert into client_s (idclient, numero, nom, idpays, idprovince, idrecevable, idtaxe_groupe, type_client, langue, actif) values (10291, 'C29-PM', 'Projet C29', 1, 1, 1, 1, 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idclient, type_transaction, date_transaction, idsuccursale, idrecevable, idusager_vendeur) " +
                "values (10291, 10291, 10291, 1, now(), 1, 1, (select id from usager where courriel = 'testeur@exemple.test'));" +
                "insert into transactions_detail (idtransaction, qte_vendue, prix, escompte) values (10291, 2, 50, 0);");
            // As the ribbon's multiple-quote item opens it: no model yet.
            using (var f = new frmProjetGestion(frmProjetGestion.AppelePar.soumissionMultiple, 0, frmProjetGestion.ActionApresEnregistrement.aucun))
            {
                f.Show();
                Champ<TextBox>(f, "txtNumero").Text = "C29-PM";
                Champ<TextBox>(f, "txtNom").Text = "Tours C29";
                var modele = Champ<TextBox>(f, "txtModele");
                modele.Text = "10291";
                // Validating is called with the model box as sender once the quote number has been
                // typed.
                Appeler(f, "txtModele_Validating", modele, new System.ComponentModel.CancelEventArgs());
                Champ<Button>(f, "btnEnregistrer").PerformClick();
                // One quote in the grid after the save, built on the chosen quote.
                Assert.Equal(1, Champ<DataGridView>(f, "dgvSoumissions").Rows.Count);
            }
            // The model, the client and the transaction all come out as the seeded 10291.
            Assert.Equal("10291|10291|10291", Convert.ToString(Scalaire("select concat_ws('|', p.idmodele, c.idclient, c.idtransaction) from projet_multiple p join projet_multiple_client c on c.idprojetmultiple = p.id where p.num = 'C29-PM'")));
        }

        #endregion

        #region Écrans reconstruits

        /// <summary>
        /// Opens the receiving screen and checks its rebuilt labels and column header.
        /// </summary>
        [Fact]
        public void La_reception_montre_ses_libelles()
        {
            Connecter();
            using (var f = new frmReception())
            {
                f.Show();
                Assert.Equal("No de stock", Champ<Label>(f, "lblNoStockEntete").Text);
                Assert.Equal("Emplacement", Champ<DataGridView>(f, "dgvInventaire").Columns["colonneEmplacement"].HeaderText);
                // The stock label is empty because no stock has been chosen yet.
                Assert.Equal("", Champ<Label>(f, "lblNoStock").Text);
                f.Close();
            }
        }

        /// <summary>
        /// Opens the inventory report and checks that its grid starts empty and can be drawn.
        /// </summary>
        [Fact]
        public void Le_rapport_d_inventaire_s_ouvre()
        {
            Connecter();
            using (var f = new frmRapportInventaire())
            {
                f.Show();
                // Pumps messages so any loading queued when the form was shown runs before the
                // grid is read.
                Application.DoEvents();
                var grille = Champ<DataGridView>(f, "dgvProduitBO");
                Assert.Equal(0, grille.Rows.Count);
                // Refresh forces the grid to repaint while the form is open, so a drawing error
                // would surface inside the test.
                grille.Refresh();
                f.Close();
            }
        }

        #endregion
    }
}
