/*
 * Drives the system, transport, delivery-zone and CRM settings screens through their real forms:
 * controls are found by name with Champ, handlers are invoked with Appeler, and the rows saved are
 * then read back with SQL. Windows a step opens are answered either by the 100 ms timer in Boites
 * or, for tests run inside the main menu, by the handler given to FacturationTests.Repondre. Tests
 * that change shared settings copy those tables with Garder first and put them back with Remettre
 * in a finally block, so the two always come as a pair for the same tables. Other tests insert
 * rows under fixed ids and delete them before and after.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qios.DevSuite.Components;
using RENSATIX;
using RENSATIX.CRM;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: system settings, transport provisions and purchase surcharge, CRM settings.
    public class SystemeTests
    {
        /// <summary>
        /// Instance members of any visibility, so that private fields of the message box and of
        /// FileDialog can be read.
        /// </summary>
        const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// Invokes a menu item's handler directly by name: "qitmEnregistrer" becomes
        /// qitmEnregistrer_MenuItemActivated, called with a QMenuEventArgs that carries no item.
        /// </summary>
        static void Cliquer(object f, string item) => Appeler(f, item + "_MenuItemActivated", null, new QMenuEventArgs(null, false));

        // Runs the user's action; each window it opens is handed to traiter (true: handled), else its title and
        // text are kept and it is answered Yes (or closed), so the test cannot hang.
        static List<string> Boites(Form f, Action action, Func<Form, bool> traiter = null)
        {
            // Each entry is the window's title, a colon and its message; the message part is empty
            // for a window with no msgbox_text field, since GetField gives null and ?. then yields
            // null, which concatenates as nothing.
            var titres = new List<string>();
            // Snapshot of the windows open before the action, so that only the windows the action
            // opens are answered.
            var deja = Application.OpenForms.Cast<Form>().ToList();
            // A WinForms Timer ticks through the message loop, and a modal dialog runs its own
            // loop, so the tick still fires while the action is blocked in ShowDialog.
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                // The list is copied with ToList before the loop because answering a window closes
                // it, which changes Application.OpenForms. Windows not yet visible are skipped.
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !deja.Contains(o) && o.Visible).ToList())
                {
                    // When the handler returns true, it has dealt with the window itself, which is
                    // then neither recorded nor answered.
                    if (traiter != null && traiter(boite)) continue;
                    titres.Add(boite.Text + ": " + boite.GetType().GetField("msgbox_text", Tous)?.GetValue(boite));
                    // Yes is chosen when the window has such a button; otherwise (an OK box or a
                    // custom form) the window is closed, and a modal form closed this way returns
                    // Cancel to its caller.
                    var oui = boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui != null) oui.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            // The timer is disposed even when the action throws, so no tick remains that could
            // answer another test's windows.
            try { action(); }
            finally { minuterie.Dispose(); }
            return titres;
        }

        // The settings rows a test changes are kept aside and put back, as other tests read them.
        static readonly string[] TablesParametre = { "parametre", "parametre_compagnie", "parametre_courriel_defaut" };

        /// <summary>
        /// Copies each table into h23_&lt;table&gt;, dropping any older copy first so that a run
        /// which stopped before Remettre does not block this one; every table goes in one batch,
        /// for example {"parametre"} gives one drop and one create.
        /// </summary>
        static void Garder(string[] tables) =>
            Sql(string.Concat(tables.Select(t => $"drop table if exists h23_{t}; create table h23_{t} as select * from {t};")));

        /// <summary>
        /// Empties each table, refills it from its h23_ copy and drops the copy; it needs Garder to
        /// have run for the same tables, and any row changed or added in the meantime is replaced
        /// by the saved rows.
        /// </summary>
        static void Remettre(string[] tables) =>
            Sql(string.Concat(tables.Select(t => $"delete from {t}; insert into {t} select * from h23_{t}; drop table h23_{t};")));

        [Fact]
        public void P1_les_parametres_enregistres_sur_trois_onglets_vont_aux_rangees_parametre_et_reviennent_a_la_reouverture()
        {
            Connecter();
            // The copies are taken before the screen changes anything; the outer finally puts them
            // back even when an assertion fails.
            Garder(TablesParametre);
            // The program's culture, as Program.Main sets it (Mono gives fr-CA an Arabic percent sign that the rate fields don't strip).
            var fil = System.Threading.Thread.CurrentThread;
            var culture = fil.CurrentCulture;
            // A thread's current culture can be read-only, so the culture is cloned before its
            // NumberFormat is changed; the original is kept for restoring.
            var programme = (System.Globalization.CultureInfo)culture.Clone();
            programme.NumberFormat.PercentSymbol = "%";
            fil.CurrentCulture = programme;
            try
            {
                // As qbtnSysteme opens it (internal accounting): on the default tab.
                using (var f = new frmSysteme2(frmSysteme2.OngletOuverture.defaut))
                {
                    // The whole sequence runs inside one Boites, so any message raised by the
                    // three saves is recorded, and the assertion below requires that there be
                    // none.
                    var messages = Boites(f, () =>
                    {
                        f.Show();
                        // Lets the form's load and layout run before its controls are read.
                        Application.DoEvents();
                        var onglets = Champ<TabControl>(f, "customTabCtrl1");
                        // Company tab: name, RBQ licence, and the default outgoing e-mail saved with it.
                        onglets.SelectedTab = Champ<TabPage>(f, "tabInfoCompagnie");
                        Application.DoEvents();
                        Champ<TextBox>(f, "txtNomCompagnie").Text = "Planchers H23 inc.";
                        Champ<TextBox>(f, "txtRBQ").Text = "5710-1050-01";
                        Champ<TextBox>(f, "txtCourriel").Text = "ventes@h23.test";
                        Champ<TextBox>(f, "txtHost").Text = "smtp.h23.test";
                        Champ<NumericUpDown>(f, "numPort").Value = 2525;
                        // Each tab is saved by its own click before the next tab is selected.
                        Cliquer(f, "qitmEnregistrer");
                        // Billing tab: three copies of an invoice, distributor.
                        onglets.SelectedTab = Champ<TabPage>(f, "tabFacturation");
                        Application.DoEvents();
                        Champ<NumericUpDown>(f, "nupFactureNombreCopies").Value = 3;
                        Champ<CheckBox>(f, "chkDistributeur").Checked = true;
                        Cliquer(f, "qitmEnregistrer");
                        // Inventory tab: a 27 % default margin, prices rounded to .99.
                        onglets.SelectedTab = Champ<TabPage>(f, "tabInventaire");
                        Application.DoEvents();
                        // Typed as a whole percent: "27" is expected back as 0.27 in DefautProfit.
                        Champ<TextBox>(f, "txtMargeProfit").Text = "27";
                        Champ<CheckBox>(f, "chkInventaireArrondir99cents").Checked = true;
                        Cliquer(f, "qitmEnregistrer");
                    });
                    Assert.Empty(messages);
                    // Any question raised on closing is answered by Boites instead of blocking the
                    // test.
                    Boites(f, f.Close);
                }

                Assert.Equal("Planchers H23 inc.", Scalaire("select nom from parametre_compagnie"));
                // One concatenated scalar checks several columns at once; the port stored as 2525
                // appears as its digits.
                Assert.Equal("ventes@h23.test|smtp.h23.test|2525", Scalaire("select concat(courriel, '|', hote, '|', port) from parametre_courriel_defaut"));
                // The checked boxes for distributor and rounding to .99 are expected to be stored
                // as 1.
                Assert.Equal("5710-1050-01|3|1|1", Scalaire("select concat(LicenceRBQ, '|', CopieFacture, '|', distributeur, '|', Arrondir99) from parametre"));
                // Compared to six decimals, so a stored 0.270000 matches.
                Assert.Equal(0.27, Convert.ToDouble(Scalaire("select DefautProfit from parametre")), 6);

                // Opened again, the screen shows what was saved.
                Connecter();
                // A new form instance, so every value shown has to come from what was stored.
                using (var f = new frmSysteme2(frmSysteme2.OngletOuverture.defaut))
                {
                    // Showing loads the default tab; Boites answers anything the load raises.
                    Boites(f, () => { f.Show(); Application.DoEvents(); });
                    Assert.Equal("Planchers H23 inc.", Champ<TextBox>(f, "txtNomCompagnie").Text);
                    Assert.Equal("5710-1050-01", Champ<TextBox>(f, "txtRBQ").Text);
                    Assert.Equal("smtp.h23.test", Champ<TextBox>(f, "txtHost").Text);
                    Assert.Equal(2525m, Champ<NumericUpDown>(f, "numPort").Value);
                    // Each tab loads when it is entered.
                    var onglets = Champ<TabControl>(f, "customTabCtrl1");
                    // The billing fields are read only after entering their tab, since each tab
                    // loads on entry.
                    Boites(f, () => { onglets.SelectedTab = Champ<TabPage>(f, "tabFacturation"); Application.DoEvents(); });
                    Assert.Equal(3m, Champ<NumericUpDown>(f, "nupFactureNombreCopies").Value);
                    Assert.True(Champ<CheckBox>(f, "chkDistributeur").Checked);
                    Boites(f, () => { onglets.SelectedTab = Champ<TabPage>(f, "tabInventaire"); Application.DoEvents(); });
                    Assert.True(Champ<CheckBox>(f, "chkInventaireArrondir99cents").Checked);
                    // The stored 0.27 is expected back as "P2" text in the culture set above, so
                    // the expected string follows that culture's percent pattern.
                    Assert.Equal(0.27m.ToString("P2"), Champ<TextBox>(f, "txtMargeProfit").Text);
                    Boites(f, f.Close);
                }
            }
            finally
            {
                // Culture first, then the settings tables, both in finally so that a failed
                // assertion still restores them.
                fil.CurrentCulture = culture;
                Remettre(TablesParametre);
            }
        }

        // Paramètres › Système opens on « Info de la société », where the company's fields stand to be typed and saved.
        [Fact]
        public void P1_les_champs_de_la_societe_sont_saisis_sur_l_onglet_info_de_la_societe_et_enregistres()
        {
            Connecter();
            Garder(TablesParametre);
            var messages = new List<string>();
            try
            {
                // The main menu is built and the body run through FacturationTests.SurFil, as in
                // the billing tests; the settings screen is then reached the way a user opens it.
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    // (A bare Form is the menu's own pop-up, left as it is.)
                    using (FacturationTests.Repondre(b => { if (b.GetType() == typeof(Form)) return true; messages.Add(FacturationTests.Texte(b)); return false; }, m))
                    {
                        // Opens the settings screen as the ribbon button does; it appears as an
                        // MDI child of the menu.
                        Appeler(m, "qbtnSysteme_ItemActivated", null, null);
                        Application.DoEvents();
                        // Single also asserts that exactly one settings window was opened.
                        var f = m.MdiChildren.OfType<frmSysteme2>().Single();
                        var onglet = Champ<TabPage>(f, "tabInfoCompagnie");
                        // The screen has to open on the company tab without the test selecting it.
                        Assert.Same(onglet, Champ<TabControl>(f, "customTabCtrl1").SelectedTab);
                        foreach (var (champ, valeur) in new[] { ("txtNomCompagnie", "Planchers P1 inc."), ("txtAdresseCompagnie", "12 RUE DU TEST"), ("txtVilleCompagnie", "Laval"),
                                                                ("txtCodePostalCompagnie", "H7G 2T1"), ("txtCourrielCompagnie", "info@p1.test"), ("txtSiteWebCompagnie", "www.p1.test") })
                        {
                            var c = Champ<Control>(f, champ);
                            // The Parent test requires the field to sit directly on the tab, not
                            // inside a nested box; Visible is false when any parent is hidden, so
                            // the field must really be showing.
                            Assert.True(c.Parent == onglet && c.Visible, champ + " n'est pas sur l'onglet « Info de la société »");
                            c.Text = valeur;
                        }
                        Cliquer(f, "qitmEnregistrer");
                    }
                });
                // The handler kept every message except those of the menu's bare Form; none is
                // allowed.
                Assert.Empty(messages);
                // Six columns joined with '|' are compared in a single read.
                Assert.Equal("Planchers P1 inc.|12 RUE DU TEST|Laval|H7G 2T1|info@p1.test|www.p1.test",
                    Scalaire("select concat(nom, '|', adresse, '|', ville, '|', code_postal, '|', courriel, '|', site_web) from parametre_compagnie"));
            }
            finally { Remettre(TablesParametre); }
        }

        // On « Inventaire », the branch invoiced for purchase orders stands on the tab (not inside the inventory-search box), is chosen and saved.
        [Fact]
        public void La_succursale_a_facturer_des_commandes_d_achat_est_choisie_sur_l_onglet_inventaire_et_enregistree()
        {
            Connecter();
            Garder(TablesParametre);
            var messages = new List<string>();
            try
            {
                // Reset to 0 first, so a stored 1 can come only from this save.
                Sql("update parametre set succ_commande_afacturer = 0");
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    using (FacturationTests.Repondre(b => { if (b.GetType() == typeof(Form)) return true; messages.Add(FacturationTests.Texte(b)); return false; }, m))
                    {
                        Appeler(m, "qbtnSysteme_ItemActivated", null, null);
                        Application.DoEvents();
                        var f = m.MdiChildren.OfType<frmSysteme2>().Single();
                        var onglet = Champ<TabPage>(f, "tabInventaire");
                        Champ<TabControl>(f, "customTabCtrl1").SelectedTab = onglet;
                        var c = Champ<ComboBox>(f, "cmbSuccAFactCommande");
                        // Same placement check as for the company fields: directly on the tab and
                        // showing.
                        Assert.True(c.Parent == onglet && c.Visible, "la succursale à facturer n'est pas sur l'onglet « Inventaire »");
                        c.SelectedItem = "Succursale principale";
                        Cliquer(f, "qitmEnregistrer");
                    }
                });
                Assert.Empty(messages);
                // Choosing the main branch is expected to store 1.
                Assert.Equal(1, Convert.ToInt32(Scalaire("select succ_commande_afacturer from parametre")));
            }
            finally { Remettre(TablesParametre); }
        }

        // « Facturation » edited, then « Inventaire » clicked and Oui answered: the copies are saved, nothing else of the settings changes.
        [Fact]
        public void P1_en_changeant_d_onglet_la_modification_de_l_onglet_quitte_est_enregistree()
        {
            Connecter();
            Garder(TablesParametre);
            var messages = new List<string>();
            // Builds the list of every parametre column except CopieFacture, in table order, so
            // that the concat_ws below snapshots the rest of the row; with columns a,b the query
            // becomes select concat_ws('|', a,b) from parametre.
            string colonnes = (string)Scalaire("select group_concat(column_name order by ordinal_position) from information_schema.columns where table_schema = database() and table_name = 'parametre' and column_name <> 'CopieFacture'");
            string rangee = "select concat_ws('|', " + colonnes + ") from parametre";
            try
            {
                // Snapshot taken before the screen opens, to be compared after closing.
                var avant = Scalaire(rangee);
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    // Every question is recorded and answered Oui; returning true marks it as
                    // handled.
                    using (FacturationTests.Repondre(b => { if (b.GetType() == typeof(Form)) return true; messages.Add(FacturationTests.Texte(b)); FacturationTests.Oui(b); return true; }, m))
                    {
                        Appeler(m, "qbtnSysteme_ItemActivated", null, null);
                        Application.DoEvents();
                        var f = m.MdiChildren.OfType<frmSysteme2>().Single();
                        var onglets = Champ<TabControl>(f, "customTabCtrl1");
                        onglets.SelectedTab = Champ<TabPage>(f, "tabFacturation");
                        Champ<NumericUpDown>(f, "nupFactureNombreCopies").Value = 2;
                        // Leaving the billing tab with an unsaved change raises the save question
                        // this test answers.
                        onglets.SelectedTab = Champ<TabPage>(f, "tabInventaire");
                        Application.DoEvents();
                        // The change was already saved when leaving the tab, so closing must ask
                        // nothing more; the assertion below expects exactly one message.
                        f.Close();
                    }
                });
                Assert.Equal(new[] { "Certaines modifications ont été apporté aux paramètre en cours. Désirez-vous enregistrer?" }, messages);
                // The count of 2 was stored through the Oui given on the tab change.
                Assert.Equal(2, Convert.ToInt32(Scalaire("select CopieFacture from parametre")));
                // No other column of the row moved.
                Assert.Equal(avant, Scalaire(rangee));
            }
            finally { Remettre(TablesParametre); }
        }

        // On « Succursale », a branch typed in the tab's fields (each with its caption before it) and saved is found in the list;
        // the tab scrolled down, a click on its « Supprimer » cell deletes it (after Yes), the same click on the main branch, which a sales slip uses, is refused.
        // Its logo, chosen from « Sélectionner un logo » (not from the list's heading), is saved with it and shown whole when the branch is reopened;
        // the list has no new row, and its columns, as the phones', fill their grid.
        [Fact]
        public void P1_une_succursale_inutilisee_est_supprimee_et_une_succursale_utilisee_est_refusee()
        {
            // vider removes the sales slip inserted below, the row that marks the user's branch as
            // used.
            const string nom = "Succursale P1 créée", vider = "delete from transactions where reference = 10521 and idclient = 0;";
            Connecter();
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            var messages = new List<string>();
            // cible names the branch whose delete cell is being clicked; clic names the link
            // pressed last, recorded when a file dialog opens.
            string cible = null, clic = null, png = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "logo-p1.png");
            var dialogues = new List<string>();
            // A 200×100 image, the size the reopened logo has to keep.
            using (var image = new System.Drawing.Bitmap(200, 100)) image.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            // Mono's file dialog opens on the desktop when it has no last folder of its own that still stands: a user has one, this machine may not.
            System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
            try
            {
                // A transaction in the user's branch, so deleting that branch is refused; it is
                // removed in the outer finally.
                Sql(vider + "insert into transactions (reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10521, @s, @u, 0, 2, now());",
                    ("@s", Auth.IdSuccursale), ("@u", Auth.Usager.Id));
                FacturationTests.SurFil(() => new menu(), m =>
                {
                    using (FacturationTests.Repondre(b =>
                    {
                        if (b.GetType() == typeof(Form)) return true;
                        // Mono's file dialog, answered with the PNG.
                        if (b.GetType().Name == "DialogForm")
                        {
                            // Records which link opened the dialog, so the check below can show
                            // that the heading label opened none.
                            dialogues.Add(clic);
                            // The FileDialog behind the dialog window; its private name box and
                            // Open button are set and pressed as a user would.
                            var dialogue = Champ(b, "owner");
                            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Tous).GetValue(dialogue)).Text = png;
                            ((Button)typeof(FileDialog).GetField("openSaveButton", Tous).GetValue(dialogue)).PerformClick();
                            return true;
                        }
                        string texte = FacturationTests.Texte(b);
                        // Only the delete question for the new branch gets Oui; the same question
                        // for any other branch falls through to No.
                        if (texte.StartsWith("Désirez-vous supprimer") && cible == nom) { messages.Add(texte); FacturationTests.Oui(b); return true; }
                        // Anything else asking is answered No (closing the delete question would not keep the branch).
                        if (!texte.StartsWith("Certaines modifications")) messages.Add(texte);
                        // No is found by its DialogResult or by its text with the accelerator '&'
                        // removed.
                        var non = b.Controls.OfType<Button>().FirstOrDefault(o => o.DialogResult == DialogResult.No || o.Text.Replace("&", "") == "No");
                        non?.PerformClick();
                        // A window without a No button is reported as not handled.
                        return non != null;
                    }, m))
                    {
                        Appeler(m, "qbtnSysteme_ItemActivated", null, null);
                        Application.DoEvents();
                        var f = m.MdiChildren.OfType<frmSysteme2>().Single();
                        try
                        {
                            var onglet = Champ<TabPage>(f, "tabSuccursale");
                            Champ<TabControl>(f, "customTabCtrl1").SelectedTab = onglet;
                            Application.DoEvents();
                            // Country, province and language come filled with the company's.
                            foreach (var (champ, valeur) in new[] { ("txtNomSuccursale", nom), ("txtAdresseSuccursale", "5 rue P1"), ("txtVilleSuccursale", "Laval") })
                            {
                                var c = Champ<Control>(f, champ);
                                // A caption has to stand before each field: a visible label on the
                                // same Top, ending left of the field, with more than one
                                // character.
                                Assert.Contains(c.Parent.Controls.OfType<Label>(), l => l.Visible && l.Top == c.Top && l.Right <= c.Left && l.Text.Length > 1);
                                c.Text = valeur;
                            }
                            Champ<TabControl>(f, "customTabCtrl3").SelectedTab = Champ<TabPage>(f, "tabLogoSuccursale");
                            Application.DoEvents();
                            foreach (var lien in new[] { "label64", "btnSelectionerLogo" })
                                Appuyer(Champ<Label>(f, clic = lien), new System.Drawing.Point(5, 5));
                            // Only the button opened the dialog; the heading label opened none.
                            Assert.Equal(new[] { "btnSelectionerLogo" }, dialogues);
                            Cliquer(f, "qitmEnregistrer");
                            var grille = Champ<DataGridView>(f, "dgvSuccursales");
                            // The list offers no blank row for adding.
                            Assert.DoesNotContain(grille.Rows.Cast<DataGridViewRow>(), r => r.IsNewRow);
                            foreach (var g in new[] { grille, Champ<DataGridView>(f, "dgvTelephonesSuccursale") })
                                Assert.Equal(g.ClientSize.Width, g.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).Sum(c => c.Width));
                            // The branch reopened from the list (its row clicked, then double-clicked): its logo comes back whole, stretched in its box.
                            int rangee = grille.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ColSuccursale"].Value == nom).Index;
                            // Screen rectangle of the new branch's name cell, used to press inside
                            // it before the double-click.
                            var nomAffiche = grille.GetCellDisplayRectangle(0, rangee, false);
                            Appuyer(grille, new System.Drawing.Point(nomAffiche.X + 5, nomAffiche.Y + 5));
                            Appeler(f, "dgvSuccursales_CellDoubleClick", grille, new DataGridViewCellEventArgs(0, rangee));
                            var logo = Champ<PictureBox>(f, "picLogoSuccursale");
                            // Compared as a tuple so that a failure shows both values; with no
                            // image, ?? default gives a 0×0 size that fails.
                            Assert.Equal((PictureBoxSizeMode.StretchImage, new System.Drawing.Size(200, 100)), (logo.SizeMode, logo.Image?.Size ?? default));
                            // The logo box has to lie inside its parent's client area.
                            Assert.True(logo.Parent.ClientRectangle.Contains(logo.Bounds), "le logo déborde du sous-onglet");
                            int colonne = Champ<DataGridViewColumn>(f, "ColSupprimerSuccursale").Index;
                            // A Y beyond the content scrolls the tab as far down as it goes,
                            // bringing the grid's delete cells into view.
                            onglet.AutoScrollPosition = new System.Drawing.Point(0, onglet.DisplayRectangle.Height);
                            Application.DoEvents();
                            // The main branch comes first, so its refusal precedes the delete
                            // question in messages.
                            foreach (var succursale in new[] { "Succursale principale", nom })
                            {
                                cible = succursale;
                                var cellule = grille.GetCellDisplayRectangle(colonne, grille.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ColSuccursale"].Value == succursale).Index, false);
                                var point = new System.Drawing.Point(cellule.X + cellule.Width / 2, cellule.Y + cellule.Height / 2);
                                // The cell's centre is converted from the grid to the screen and
                                // then to the tab, so the check holds for the scrolled position.
                                Assert.True(onglet.ClientRectangle.Contains(onglet.PointToClient(grille.PointToScreen(point))), succursale + " : sa case « Supprimer » n'est pas visible sur l'onglet");
                                Appuyer(grille, point);
                            }
                        }
                        finally { f.Close(); }
                    }
                });
                // Refusal for the used branch, then the question for the new one, in click order.
                Assert.Equal(new[] { "Vous ne pouvez pas supprimer cette succursale puisqu'elle est utilisée", "Désirez-vous supprimer cette succursale?" }, messages);
                // Zero rows: the new branch was deleted after the Oui.
                Assert.Equal(0L, Convert.ToInt64(Scalaire("select count(*) from succursale where nom = @n", ("@n", nom))));
            }
            finally
            {
                Sql(vider);
                // Deletes any branch of that name left over by a failed run, through the entity's
                // own Delete.
                foreach (var s in new RENSATIX.Entites.GetDatabase().GetSuccursale.GetLstSuccursalePourAffichage().Where(s => s.nom == nom)) s.Delete();
            }
        }

        [Fact]
        public void P4_l_entente_de_transport_et_la_surcharge_d_achat_vont_aux_rangees_du_fournisseur()
        {
            string vider = "delete from entente_fournisseur_detail where idfournisseur = 10500; delete from entente_fournisseur where idfournisseur = 10500; " +
                "delete from fournisseur_s where idfournisseur = 10500; delete from categories where idcategories between 10500 and 10501; delete from produit where id = 10500;";
            // Only parametre is copied, as only idproduit_surcharge_achat changes in it.
            Garder(new[] { "parametre" });
            Sql(vider +
                "insert into fournisseur_s (idfournisseur, numero, nom, type_fournisseur, actif) values (10500, 'FS-10500', 'Transports H23', 0, 1);" +
                "insert into categories (idcategories, code, descriptionfr, mode_reservation, aucune_incidence) values (10500, 'H23-CER', 'Ceramique H23', 0, 0), (10501, 'H23-BOI', 'Bois H23', 0, 0);" +
                // The purchase surcharge is active: a transport product is chosen for it.
                "insert into produit (id, numero, descriptionfr, actif, du_promotion, au_promotion) values (10500, 'SUR-10500', 'Surcharge achat H23', 1, '2000-01-01', '2000-01-01');" +
                "update parametre set idproduit_surcharge_achat = 10500;" +
                // The wood already has a provision, with a 1 % surcharge dated in the past.
                "insert into entente_fournisseur_detail (idfournisseur, idcategorie, provision_unitaire, provision_fixe, frequence, date, surcharge, date_surcharge, surcharge_achat) " +
                "values (10500, 10501, 2.5, 0, 0, '2024-01-10', 0, '2020-01-01', 0.01);");
            Connecter();
            try
            {
                // As qbtnTransport opens it; the supplier is picked in the list.
                using (var f = new frmProvisionTransport())
                {
                    var messages = Boites(f, () =>
                    {
                        f.Show();
                        Application.DoEvents();
                        var liste = Champ<ListView>(f, "lstViewFournisseur");
                        // The supplier's item is named by its id.
                        liste.Items.Cast<ListViewItem>().Single(i => i.Name == "10500").Selected = true;
                        Application.DoEvents();
                        // The handler is called directly only when the selection has not already
                        // loaded this supplier.
                        if (Champ<int>(f, "fournEnCours") != 10500) Appeler(f, "lstViewFournisseur_SelectedIndexChanged", liste, EventArgs.Empty);
                        Champ<RichTextBox>(f, "txtDtlEntente").Text = "Livraison sans frais au-dela de 2000 $";
                        Champ<RichTextBox>(f, "txtJourLivraison").Text = "Mardi";
                        // "4" is expected to be stored as 0.0400, the surcharge as a fraction.
                        Champ<TextBox>(f, "txtSurchargeAchat").Text = "4";
                        Champ<Button>(f, "btnEnregistrer").PerformClick();

                        // Both categories checked, then "Apply a purchase surcharge (%)": 5.
                        var grille = Champ<DataGridView>(f, "dgvCategorie");
                        foreach (DataGridViewRow r in grille.Rows)
                            if ((int)r.Cells[0].Value == 10500 || (int)r.Cells[0].Value == 10501) r.Cells["ColSelection"].Value = true;
                        Cliquer(f, "qitmAppliquerSurchargeAchat");
                    }, boite =>
                    {
                        // Only the input box is handled here: it gets 5 and is confirmed; every
                        // other window goes to Boites' default answer.
                        if (!(boite is frmInputBox)) return false;
                        Champ<TextBox>(boite, "txtValeur").Text = "5";
                        Appeler(boite, "qitmConfirmer_MenuItemActivated", null, null);
                        return true;
                    });
                    Assert.Empty(messages);
                    // Each row becomes "code:surcharge:date" for comparison.
                    var lignes = Champ<DataGridView>(f, "dgvCategorie").Rows.Cast<DataGridViewRow>().Where(r => (int)r.Cells[0].Value == 10500 || (int)r.Cells[0].Value == 10501)
                        .Select(r => r.Cells[1].Value + ":" + r.Cells["ColSurcharge"].Value + ":" + r.Cells["ColDateSurcharge"].Value);
                    string aujourdhui = DateTime.Today.ToShortDateString();
                    // Both categories show 5 % with today's date, so the wood's past date has been
                    // replaced.
                    Assert.Equal(new[] { "H23-CER:" + 0.05m.ToString("P2") + ":" + aujourdhui, "H23-BOI:" + 0.05m.ToString("P2") + ":" + aujourdhui }, lignes);
                    Boites(f, f.Close);
                }

                // The agreement: its text, delivery day and a 4 % surcharge dated today.
                Assert.Equal("Livraison sans frais au-dela de 2000 $|Mardi|0.0400|" + DateTime.Today.ToString("yyyy-MM-dd"),
                    Scalaire("select concat(detail_entente, '|', jour_livraison, '|', surcharge_achat, '|', date(date_surcharge)) from entente_fournisseur where idfournisseur = 10500"));
                // The ceramic gets a detail; the wood keeps its provision, its surcharge is 5 % and its past date moves to today.
                Assert.Equal("10500:0:0.0500:" + DateTime.Today.ToString("yyyy-MM-dd") + "|10501:2.5:0.0500:" + DateTime.Today.ToString("yyyy-MM-dd"),
                    Scalaire("select group_concat(concat(idcategorie, ':', provision_unitaire, ':', surcharge_achat, ':', date(date_surcharge)) order by idcategorie separator '|') " +
                             "from entente_fournisseur_detail where idfournisseur = 10500"));
            }
            finally
            {
                // Test rows are deleted before parametre is restored, so the surcharge product id
                // is put back as it was.
                Sql(vider);
                Remettre(new[] { "parametre" });
            }
        }

        // Delivery zones (the branch's "Configurer" button): opening a zone with a second fee, then one without, and saving it
        // stores the second zone without the first one's second fee.
        [Fact]
        public void La_zone_de_livraison_ouverte_apres_une_autre_ne_garde_pas_son_deuxieme_frais()
        {
            Connecter();
            // The amounts are shown and read back as currency in the user's culture.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // Amounts are shown and parsed as currency in fr-CA; the original culture is restored
            // in the finally.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("fr-CA");
            using (var f = new frmZoneLivraison(new RENSATIX.Entites.GetDatabase().GetSuccursale.GetLstSuccursales(false, null, null).Find(s => s.numero == 1)))
            {
                // The zones are inserted after the form is built, since their client id is read
                // from the form, and before Show loads the grid; only the near zone has a second
                // fee.
                Sql("delete from client_s_regroupement_zone_livraison where idzone_livraison in (9590, 9591);" +
                    "insert into client_s_regroupement_zone_livraison (idzone_livraison, idsuccursale, idclient, nom, rayon, prix_minimum, frais_livraison, prix_minimum_02, frais_livraison_02) values " +
                    "(9590, 1, @client, 'Zone proche', 10, 50, 5, 100, 3), (9591, 1, @client, 'Zone loin', 20, 80, 9, 0, 0);",
                    ("@client", Champ<int>(f, "IdClient")));
                try
                {
                    f.Show();
                    Application.DoEvents();
                    var zones = Champ<DataGridView>(f, "DgvLivraisons");
                    // Indexes of the two test rows, found by their "Zone " prefix.
                    var lignes = Enumerable.Range(0, zones.Rows.Count).Where(i => Convert.ToString(zones.Rows[i].Cells["ColNom"].Value).StartsWith("Zone ")).ToList();
                    Assert.Equal(2, lignes.Count);
                    Assert.Empty(Boites(f, () =>
                    {
                        foreach (var i in lignes)
                        {
                            zones.ClearSelection();
                            zones.Rows[i].Selected = true;
                            // Each zone is opened in grid order by invoking the double-click
                            // handler on a freshly selected row.
                            Appeler(f, "DgvLivraisons_CellDoubleClick", zones, new DataGridViewCellEventArgs(0, i));
                        }
                    }));
                    // The far zone, opened last, is the one in the fields.
                    Assert.Equal("Zone loin", Champ<TextBox>(f, "txtNom").Text);
                    // Saving raises no window.
                    Assert.Empty(Boites(f, () => Cliquer(f, "qitmEnregistrer")));
                }
                finally
                {
                    Boites(f, f.Close);
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
            }
            // Checked after the form is disposed, and the zones are deleted even when the check
            // fails.
            try
            {
                // No second fee: the zone stores none (null).
                Assert.Equal("80.0000|9.0000|aucun|aucun", Scalaire("select concat_ws('|', prix_minimum, frais_livraison, ifnull(prix_minimum_02, 'aucun'), ifnull(frais_livraison_02, 'aucun')) from client_s_regroupement_zone_livraison where idzone_livraison = 9591"));
            }
            finally
            {
                Sql("delete from client_s_regroupement_zone_livraison where idzone_livraison in (9590, 9591);");
            }
        }

        [Fact]
        public void R4_les_parametres_crm_et_l_exclusion_d_un_courriel_vont_a_leurs_rangees()
        {
            string vider = "delete from parametre_permission_courriels where courriel = 'client@h23-10500.test'; delete from courriels where idmessage between 10500 and 10503;";
            // The CRM settings table is copied before the row is inserted and restored at the end.
            Garder(new[] { "parametres_crm" });
            // The company's single CRM settings row (id 1), and four e-mails of its history: two to or from the excluded address, one to an address that only contains it.
            Sql(vider + "insert ignore into parametres_crm (idparametres_crm) values (1);" +
                "insert into courriels (idmessage, email_envoyeur, destinataires, sujet) values (10500, 'client@h23-10500.test', 'ventes@h23.test', 'Soumission'), " +
                "(10501, 'ventes@h23.test', 'autre@h23.test; client@h23-10500.test', 'Suivi'), (10502, 'ventes@h23.test', 'autre@h23.test', 'Garder'), " +
                "(10503, 'ventes@h23.test', 'autreclient@h23-10500.test', 'Garder aussi');");
            Connecter();
            try
            {
                // As qRibbonParamCrm opens it; the activities tab comes first.
                using (var f = new frmParametresCrm())
                {
                    var messages = Boites(f, () =>
                    {
                        f.Show();
                        Application.DoEvents();
                        // A quote's follow-up activity 3 days later with status 1; purchase agreements get none; notify after 7 days.
                        Champ<ComboBox>(f, "cmbStatut").SelectedIndex = 1;
                        // Days before the quote's follow-up; read back as nbrjours_reporter.
                        Champ<TextBox>(f, "txtDateReport").Text = "3";
                        // Index 0 and 0 days: no follow-up for purchase agreements.
                        Champ<ComboBox>(f, "cmbStatusBV").SelectedIndex = 0;
                        Champ<TextBox>(f, "txtDateBV").Text = "0";
                        Champ<TextBox>(f, "txtJoursNotif").Text = "7";
                        Cliquer(f, "qitmEnregistrer");
                        // E-mail history tab: the address is excluded, then entered again.
                        Champ<TabControl>(f, "customTabParamCrm").SelectedTab = Champ<TabPage>(f, "tabHistoriqueCourriels");
                        Application.DoEvents();
                        Champ<TextBox>(f, "txtCourriel").Text = "client@h23-10500.test";
                        // The history tab's save; the first entry stores the exclusion.
                        Appeler(f, "btnEnregistrer_Click", null, EventArgs.Empty);
                        // The same address in other case, expected to be refused.
                        Champ<TextBox>(f, "txtCourriel").Text = "CLIENT@h23-10500.test";
                        Appeler(f, "btnEnregistrer_Click", null, EventArgs.Empty);
                    });
                    // The second entry is refused as a duplicate, whatever its case.
                    Assert.Equal(new[] { "Attention: L'adresse courriel saisie existe déjà" }, messages);
                    // Closing may still ask something; Boites answers it.
                    Boites(f, f.Close);
                }

                // Order of the fields: days and status for quotes, then for purchase agreements,
                // then days before notifying.
                Assert.Equal("3|1|0|0|7", Scalaire("select concat(nbrjours_reporter, '|', statut, '|', nbrjours_reporterbv, '|', statutbv, '|', nbrjours_envoyer_notif) from parametres_crm where idparametres_crm = 1"));
                // A single exclusion row: the second entry was not stored.
                Assert.Equal(1L, Convert.ToInt64(Scalaire("select count(*) from parametre_permission_courriels where courriel = 'client@h23-10500.test'")));
                // The excluded address's e-mails leave the history; the others, even to an address that contains it, stay.
                Assert.Equal("10502,10503", Convert.ToString(Scalaire("select group_concat(idmessage order by idmessage) from courriels where idmessage between 10500 and 10503")));
            }
            finally
            {
                Sql(vider);
                Remettre(new[] { "parametres_crm" });
            }
        }
    }
}
