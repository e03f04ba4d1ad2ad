using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using RENSATIX;
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: the design tool's notes, preparation slips, unit list and product prices, and the supplier entries of the company history export.
    public class ConceptionTests
    {
        const BindingFlags Tous = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // Runs the user's action; each window it opens is handed to traiter (true: handled), else its title and
        // text are kept and it is answered Yes (or closed), so the test cannot hang.
        static List<string> Boites(Form f, Action action, Func<Form, bool> traiter = null)
        {
            var titres = new List<string>();
            var deja = Application.OpenForms.Cast<Form>().ToList();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !deja.Contains(o) && o.Visible).ToList())
                {
                    if (traiter != null && traiter(boite)) continue;
                    titres.Add(boite.Text + ": " + boite.GetType().GetField("msgbox_text", Tous)?.GetValue(boite));
                    var oui = boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes);
                    if (oui != null) oui.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            try { action(); }
            finally { minuterie.Dispose(); }
            return titres;
        }

        // A client and a transaction of this test range with the design grid given (materials).
        static void Projet(int type, string lignes)
        {
            Sql("delete from client_s where idclient = 10100; insert into client_s (idclient, numero, nom, adresse, ville, type_client, langue, actif) " +
                "values (10100, 'H15-10100', 'Planchers Conception', '15 rue Plan', 'Laval', 1, 0, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10100, 1000100, 1, @moi, 10100, @type, '2025-04-01');" +
                "insert into produit (id, numero, descriptionfr, actif, du_promotion, au_promotion) values (10100, 'BOIS-10100', 'Bois franc', 1, '2000-01-01', '2000-01-01'), (10101, 'SP-10101', 'Sous-plancher', 1, '2000-01-01', '2000-01-01');" +
                "insert into transactions_conception_soumission (idprojet, idtransaction, idgroupe, description, quantite, nbr_logement, type_ligne, idproduit, nom_groupe, id_ligne_transaction, cout, prix, ordre_ligne) values " + lignes,
                ("@moi", Auth.Usager.Id), ("@type", type));
        }

        const string ViderProjet = "delete from transactions_conception_soumission where idtransaction = 10100; delete from transactions_detail where idtransaction = 10100; " +
            "delete from transactions where idtransactions = 10100; delete from produit where id between 10100 and 10101; delete from client_s where idclient = 10100;";

        [Fact]
        public void V8_une_note_ajoutee_a_un_produit_du_projet_va_a_toutes_ses_lignes()
        {
            Connecter();
            Sql(ViderProjet);
            // Two groups; the hardwood is in both.
            Projet(1, "(10100, 10100, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0), (10101, 10100, 1, 'Bois franc chene', 20, 1, 2, 10100, '', 0, 3, 5, 1), (10102, 10100, 1, 'Sous-plancher', 20, 1, 2, 10101, '', 0, 1, 1.5, 2)," +
                "(10103, 10100, 2, '', 0, 1, 0, 0, 'Cuisine', 0, 0, 0, 0), (10104, 10100, 2, 'Bois franc chene', 10, 1, 2, 10100, '', 0, 3, 5, 1);");
            Connecter();
            try
            {
                // As qitmGenererSoumission opens the design tool of the quote; a click on the note cell of the living room's hardwood.
                using (var f = new frmGenererSoumission(10100, new List<Transaction.Detail>()))
                {
                    f.Show();
                    Application.DoEvents();
                    var projets = Champ<List<Projet>>(f, "lstProjetsMateriaux");
                    int colonne = Champ<DataGridViewColumn>(f, "ColAjoutNoteMat").Index;
                    var clic = new DataGridViewCellEventArgs(colonne, projets.FindIndex(p => p.IdProjet == 10101));
                    var vus = new List<string>();
                    Form note = null;
                    Assert.Empty(Boites(f, () => Appeler(f, "dgvGroupes_CellClick", Champ<DataGridView>(f, "dgvGroupes"), clic), boite =>
                    {
                        if (!(boite is frmAjouterNote)) return false;
                        vus.Add(boite.Text);
                        note = boite;
                        Champ<TextBox>(boite, "txtNote").Text = "  Poser a 45 degres  ";
                        Champ<Button>(boite, "btnOk").PerformClick();
                        return true;
                    }));
                    Assert.Equal(new[] { "Ajouter une note" }, vus);
                    note.Dispose();
                    Assert.Equal("Poser a 45 degres", projets.Single(p => p.IdProjet == 10104).Note);
                    Assert.Empty(Boites(f, f.Close));
                }
                // Saved on every line of the product, in every group; the other product keeps none.
                Assert.Equal("10101:Poser a 45 degres|10102:|10104:Poser a 45 degres",
                    Scalaire("select group_concat(concat(idprojet, ':', note) order by idprojet separator '|') from transactions_conception_soumission where idtransaction = 10100 and type_ligne = 2"));
            }
            finally
            {
                Sql(ViderProjet);
            }
        }

        [Fact]
        public void V8_supprimer_un_groupe_met_en_file_la_ligne_de_transaction_de_son_produit()
        {
            Connecter();
            Sql(ViderProjet);
            // The hardwood in both groups shares transaction line 10100; the subfloor, on line 10101, is only in the kitchen.
            Projet(1, "(10100, 10100, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0), (10101, 10100, 1, 'Bois franc chene', 20, 1, 2, 10100, '', 10100, 3, 5, 1)," +
                "(10103, 10100, 2, '', 0, 1, 0, 0, 'Cuisine', 0, 0, 0, 0), (10104, 10100, 2, 'Bois franc chene', 10, 1, 2, 10100, '', 10100, 3, 5, 1), (10105, 10100, 2, 'Sous-plancher', 10, 1, 2, 10101, '', 10101, 1, 1.5, 2);");
            Connecter();
            try
            {
                using (var f = new frmGenererSoumission(10100, new List<Transaction.Detail>()))
                {
                    f.Show();
                    Application.DoEvents();
                    // A click on the delete cell of the kitchen's group row, answered Yes.
                    var projets = Champ<List<Projet>>(f, "lstProjetsMateriaux");
                    var clic = new DataGridViewCellEventArgs(Champ<DataGridViewColumn>(f, "ColSupprimer").Index, projets.FindIndex(p => p.TypeDeLigne == RENSATIX.Entites.Projet.TypeLigne.groupe && p.IdGroupe == 2));
                    Assert.Single(Boites(f, () => Appeler(f, "dgvGroupes_CellClick", Champ<DataGridView>(f, "dgvGroupes"), clic)));
                    // The subfloor's line is left to delete; the hardwood's stays, the living room still uses it.
                    var aSupprimer = Champ<List<int>>(f, "lstSupprimerLigneTransaction");
                    Assert.Equal(new[] { 10101 }, aSupprimer);
                    // Not regenerated here: the quote has no such lines.
                    aSupprimer.Clear();
                    typeof(frmGenererSoumission).GetField("isModify", Tous).SetValue(f, false);
                    Assert.Empty(Boites(f, f.Close));
                }
            }
            finally
            {
                Sql(ViderProjet);
            }
        }

        [Fact]
        public void V8_les_bons_de_preparation_d_un_groupe_du_projet_livrent_les_produits_choisis()
        {
            Connecter();
            Sql(ViderProjet);
            string vider = "delete from transactions_conception_soumission_livraison where idprojet = 10100; delete ll from livraisons_localisation ll join livraisons l on l.idlivraisons = ll.idlivraison where l.idtransaction = 10100;" +
                "delete from livraisons where idtransaction = 10100; delete from categories where idcategories = 10100; update parametre set desactiver_suivi_livraison = 0 where numero = 1;";
            // Delivery tracking off: no delivery type to choose, every slip is a plain one. Products outside reserves, of a category
            // without reservation nor location (shipped as sold).
            Sql(vider + "update parametre set desactiver_suivi_livraison = 1 where numero = 1;" +
                "insert into categories (idcategories, code, mode_reservation, aucune_incidence) values (10100, 'H15', 3, 4);");
            // A sales slip; the living room holds 10 of each product per unit, for 2 units (the sale lines: 20 each).
            Projet(2, "(10100, 10100, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0), (10101, 10100, 1, 'Bois franc chene', 10, 2, 2, 10100, '', 10100, 3, 5, 1), (10102, 10100, 1, 'Sous-plancher', 10, 2, 2, 10101, '', 10101, 1, 1.5, 2);" +
                "update produit set categorieproduit = 10100, ignorer_reserve = 1 where id between 10100 and 10101;" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, idproduit, qte_vendue, qte_expedie, cout, prix, description) values " +
                "(10100, 10100, 1, 10100, 20, 0, 3, 5, 'Bois franc chene'), (10101, 10100, 2, 10101, 20, 0, 1, 1.5, 'Sous-plancher');");
            Connecter();
            try
            {
                var choix = new List<string>();
                var bons = new List<string>();
                var traites = new HashSet<Form>();
                // As the design tool's button generates the slips of the group shown: 2 slips (one per unit), the subfloor left out.
                using (var f = new frmGenererSoumission(10100, new List<Transaction.Detail>()))
                {
                    f.Show();
                    Application.DoEvents();
                    Champ<ComboBox>(f, "cmbGroupe").SelectedValue = 1;
                    var messages = Boites(f, () => Appeler(f, "btnGenererBonLivraison_Click", null, EventArgs.Empty), boite =>
                    {
                        if (traites.Contains(boite)) return true;
                        if (boite is frmInputBox)
                        {
                            traites.Add(boite);
                            Champ<TextBox>(boite, "txtValeur").Text = "2";
                            Appeler(boite, "qitmConfirmer_MenuItemActivated", null, null);
                        }
                        else if (boite is frmGenererLivraisonOutilConception)
                        {
                            traites.Add(boite);
                            var grille = Champ<DataGridView>(boite, "dgvProduits");
                            choix.Add(Champ<Label>(boite, "lblNombre").Text);
                            foreach (DataGridViewRow r in grille.Rows)
                            {
                                choix.Add(string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)));
                                if (Convert.ToString(r.Cells[1].Value) == "SP-10101") r.Cells[0].Value = false;
                            }
                            Champ<Button>(boite, "btnGenerer").PerformClick();
                        }
                        else if (boite is frmBonPreparation)
                        {
                            traites.Add(boite);
                            // The user picks the date, then saves and closes (after this tick, so the messages on the way are answered).
                            boite.BeginInvoke((Action)(() =>
                            {
                                Champ<Label>(boite, "lblDateIns2").Text = new DateTime(2025, 4, 15).ToLongDateString();
                                Appeler(boite, "qitmEnregistrer_MenuItemActivated", null, null);
                                bons.Add(Champ<TextBox>(boite, "txtNumero").Text);
                                boite.Close();
                            }));
                        }
                        else return false;
                        return true;
                    });
                    Assert.True(messages.Count == 0, string.Join("\n", messages));
                    Assert.Empty(Boites(f, f.Close));
                }
                // The caller leaves its dialogs to the finalizer, which would dispose them off the UI thread.
                foreach (var boite in traites) boite.Dispose();
                Assert.Equal(new[] { "Bons de préparation à créer : 2", "True|BOIS-10100|Bois franc chene||" + 10m.ToString("N2"), "True|SP-10101|Sous-plancher||" + 10m.ToString("N2") }, choix);
                // Two slips, numbered after the transaction, on the date chosen, each filed under the group.
                Assert.Equal(new[] { "1000100-1", "1000100-2" }, bons);
                string liees = "from livraisons l join transactions_conception_soumission_livraison g on g.idlivraison = l.idlivraisons and g.idprojet = 10100 " +
                    "left join livraisons_localisation ll on ll.idlivraison = l.idlivraisons where l.idtransaction = 10100";
                Assert.Equal("1000100-1:2025-04-15|1000100-2:2025-04-15", Scalaire("select group_concat(distinct concat(l.numero, ':', date(l.date)) order by l.numero separator '|') " + liees));
                // Only the hardwood is on them: its 20 sold (2 units × 10) are shipped over the slips, the subfloor stays to ship.
                Assert.Equal("10100", Convert.ToString(Scalaire("select group_concat(distinct ll.iddetail_transac) " + liees)));
                Assert.Equal(20m, Convert.ToDecimal(Scalaire("select sum(ll.qte_livree) " + liees)));
                Assert.Equal("10100:20|10101:0", Scalaire("select group_concat(concat(idtransactions_detail, ':', round(qte_expedie)) order by idtransactions_detail separator '|') from transactions_detail where idtransaction = 10100"));
            }
            finally
            {
                Sql(vider + ViderProjet);
            }
        }

        [Fact]
        public void V8_la_liste_des_unites_montre_leurs_codes_et_un_produit_saisi_prend_son_prix()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Connecter();
            Sql(ViderProjet + "delete from stock where idproduit = 10100;");
            Projet(1, "(10100, 10100, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0);");
            // The hardwood in the seed's category and unit; its last stock item gives its cost and price.
            Sql("update produit set categorieproduit = 1, unitemesureproduit = 1 where id = 10100;" +
                "insert into stock (idproduit, numero, datedebut, datereception, prixdetail, coutachat, idsuccursale) values (10100, 1, '2025-01-01', '2025-01-01', 12.5, 7, 1);");
            Connecter();
            try
            {
                // The culture the program runs under for a French user (scripts/start.sh): amounts are shown with "$".
                System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-CA");
                using (var f = new frmGenererSoumission(10100, new List<Transaction.Detail>()))
                {
                    f.Show();
                    Application.DoEvents();
                    // The unit list: a blank entry, then the company's units by their code.
                    var unites = Champ<ComboBox>(f, "cmbUM");
                    Assert.Equal(("," + Scalaire("select group_concat(codefr order by id) from unite_vente")).Split(','), unites.Items.Cast<object>().Select(unites.GetItemText));
                    // The product typed in the living room, then its quantity, saved in the group.
                    Champ<ComboBox>(f, "cmbGroupe").SelectedValue = 1;
                    var produit = Champ<TextBox>(f, "txtProduit");
                    produit.Text = "BOIS-10100";
                    produit.Modified = true;
                    Assert.Empty(Boites(f, () =>
                    {
                        Appeler(f, "txtProduit_Validating", produit, new System.ComponentModel.CancelEventArgs());
                        Champ<TextBox>(f, "txtQuantite").Text = "4";
                        Appeler(f, "btnEnregistrerDansLeGroupe_Click", null, EventArgs.Empty);
                    }));
                    // The panel emptied after the save shows the blank unit.
                    Assert.Equal("", unites.Text);
                    Assert.Empty(Boites(f, f.Close));
                }
                Assert.Equal("10100:4.0000:1:7.0000:12.5000", Scalaire("select group_concat(concat(idproduit, ':', quantite, ':', idunite, ':', cout, ':', prix)) from transactions_conception_soumission where idtransaction = 10100 and type_ligne = 2"));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                Sql(ViderProjet + "delete from stock where idproduit = 10100;");
            }
        }

        [Fact]
        public void V8_la_majoration_le_prix_et_le_cout_d_une_installation_se_saisissent_dans_l_outil()
        {
            Connecter();
            Sql(ViderProjet);
            Projet(1, "(10100, 10100, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0);");
            Connecter();
            try
            {
                using (var f = new frmGenererSoumission(10100, new List<Transaction.Detail>()))
                {
                    f.Show();
                    Application.DoEvents();
                    // The installations tab, the living room chosen: the code moves the markup into the product panel.
                    Champ<TabControl>(f, "customTabOutil").SelectedTab = Champ<TabPage>(f, "tabInstallation");
                    Champ<ComboBox>(f, "cmbGroupe").SelectedValue = 1;
                    Application.DoEvents();
                    // What a click in the middle of each field reaches is that field (no panel over it).
                    foreach (var nom in new[] { "txtMaj", "txtPrix", "txtCout" })
                    {
                        var champ = Champ<Control>(f, nom);
                        var point = champ.PointToScreen(new System.Drawing.Point(champ.Width / 2, champ.Height / 2));
                        Control atteint = f;
                        for (Control c; (c = atteint.GetChildAtPoint(atteint.PointToClient(point), GetChildAtPointSkip.Invisible)) != null;) atteint = c;
                        Assert.True(atteint == champ, nom + " : " + atteint.Name);
                    }
                    Assert.Empty(Boites(f, f.Close));
                }
            }
            finally
            {
                Sql(ViderProjet);
            }
        }

        [Fact]
        public void P1_l_exportation_de_l_historique_met_les_inscriptions_fournisseur_en_pdf()
        {
            Connecter();
            var dossier = Path.Combine(Path.GetTempPath(), "h15-p1");
            if (Directory.Exists(dossier)) Directory.Delete(dossier, true);
            Directory.CreateDirectory(dossier);
            string vider = "delete from exercice_periode where idexercice_periode = 10100; delete from fournisseur_s_facture_gl where idfacture = 10100; delete from fournisseur_s_facture where idfacture = 10100;" +
                "delete from comptes_gl where idcomptes_gl between 10100 and 10101; delete from fournisseur_s where idfournisseur = 10100;";
            Sql(vider +
                // The export also makes the financial statements of each fiscal year: the seeded year gets its period, as a company has.
                "insert into exercice_periode (idexercice_periode, idexercice, ordre, debut, fin, description, fermer) select 10100, 1, 1, debut, fin, 'Periode H15', 0 from exercice " +
                "where idexercice = 1 and not exists (select 1 from exercice_periode where idexercice = 1);" +
                "insert into fournisseur_s (idfournisseur, numero, nom, actif) values (10100, 'FS-10100', 'Entrepreneurs Inscrits', 1);" +
                "insert into comptes_gl (idcomptes_gl, numero, description, actif, iddevise) values (10100, '5915', 'Achats de bois H15', 1, 1), (10101, '2115', 'Fournisseurs H15', 1, 1);" +
                // An invoice entered as a journal entry (mode inscription): its GL lines are what the export prints.
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, idpayable, date, sous_total, mode_inscription, idsuccursale, iddevise) values " +
                "(10100, 'INS/10100', 10100, 1, '2025-03-14', 250.75, 1, 1, 1);" +
                "insert into fournisseur_s_facture_gl (idfacture, idcompte, ordre, montant, debit_credit) values (10100, 10100, 1, 250.75, 0), (10100, 10101, 2, 250.75, 1);");
            Connecter();
            try
            {
                // As btnExporterHistoriqueCie does once the folder is chosen and confirmed: the export runs off the UI thread, then says where it went.
                using (var f = new frmSysteme2())
                {
                    var messages = Boites(f, () =>
                    {
                        f.Show();
                        // The button is on the companies tab.
                        Champ<TabControl>(f, "customTabCtrl1").SelectedTab = Champ<TabPage>(f, "tabCompagnies");
                        Application.DoEvents();
                        f.GetType().GetField("exporting_inprogress", Tous).SetValue(f, true);
                        Task.Run(() => Appeler(f, "Task_ExporterCiePayable")).ContinueWith(t => Appeler(f, "finAsyncExportCiePayable", t, dossier));
                        var chrono = Stopwatch.StartNew();
                        while (Champ<bool>(f, "exporting_inprogress") && chrono.Elapsed.TotalSeconds < 300)
                        {
                            Application.DoEvents();
                            System.Threading.Thread.Sleep(50);
                        }
                        for (int i = 0; i < 20; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
                    });
                    Assert.True(messages.Contains("Information: L'historique a été exporté dans " + dossier), string.Join("\n", messages));
                    Assert.Empty(Boites(f, f.Close));
                }

                // payable/year/month/date-number (slashes of the number become spaces).
                var fichier = Path.Combine(dossier, "payable", "2025", "03", "20250314-INS 10100.pdf");
                Assert.True(File.Exists(fichier), string.Join("\n", Directory.GetFiles(dossier, "*", SearchOption.AllDirectories)));
                var doc = PdfReader.Open(fichier, PdfDocumentOpenMode.Import);
                string texte = string.Join("|", doc.Pages.Cast<PdfPage>().SelectMany(p => Textes(ContentReader.ReadContent(p))));
                Assert.Contains("INSCRIPTION FOURNISSEUR", texte);
                Assert.Contains("Entrepreneurs Inscrits", texte);
                Assert.Contains("INS/10100 - " + new DateTime(2025, 3, 14).ToLongDateString() + " - CAD", texte);
                // One line per GL line: account, description, the amount in its debit or credit column.
                Assert.Contains(string.Join("|", "5915", "Achats de bois H15", 250.7500m.ToString()), texte);
                Assert.Contains(string.Join("|", "2115", "Fournisseurs H15", 250.7500m.ToString()), texte);
            }
            finally
            {
                Sql(vider);
                Directory.Delete(dossier, true);
            }
        }
    }
}
