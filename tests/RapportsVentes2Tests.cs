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
using RENSATIX.Entites;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: work in progress, schedule printout, paid installations, terms of sale and design tool printouts,
    // produced by the screens that produce them and read back from their PDF.
    public class RapportsVentes2Tests : IDisposable
    {
        // Numbers are formatted with the thread's culture: read in the invariant culture (see RapportsVentesTests).
        readonly System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        public RapportsVentes2Tests() => System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
        public void Dispose()
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            Sql("delete from client_s where idclient = 10000");
        }

        // The report of the preview (frmPrint) the screen opened, as text of its PDF; the preview is closed.
        static string ApercuOuvert()
        {
            var apercu = Application.OpenForms.OfType<frmPrint>().Last();
            try { return TexteDuPdf(Champ<DevExpress.XtraReports.UI.XtraReport>(apercu, "rapport")); }
            finally { apercu.Close(); apercu.Dispose(); }
        }

        static string n2(decimal d) => d.ToString("n2");

        // A click on the ribbon or toolbar item as the Qios stand-in shows it (on the button part of a split button).
        static void Activer(Form f, string item)
        {
            var part = (ToolStripItem)Champ<object>(f, item).GetType().GetField("Part", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Champ<object>(f, item));
            if (part is ToolStripSplitButton bouton) bouton.PerformButtonClick(); else part.PerformClick();
        }

        // Runs the user's action; a window the screen opens on the way is handed to traiter (true: handled) or
        // closed (or answered yes), so the test cannot hang. Returns the titles of the windows closed.
        static List<string> Boites(Form f, Action action, bool oui = false, Func<Form, bool> traiter = null)
        {
            var titres = new List<string>();
            var deja = Application.OpenForms.Cast<Form>().ToList();
            var minuterie = new Timer { Interval = 100 };
            minuterie.Tick += (s, e) =>
            {
                foreach (var boite in Application.OpenForms.Cast<Form>().Where(o => o != f && !(o is frmPrint) && !deja.Contains(o)).ToList())
                {
                    if (traiter != null && traiter(boite)) continue;
                    titres.Add(boite.Text);
                    var bouton = oui ? boite.Controls.OfType<Button>().FirstOrDefault(b => b.DialogResult == DialogResult.Yes || b.Text.Replace("&", "") == "Yes" || b.Text.Replace("&", "") == "Oui") : null;
                    if (bouton != null) bouton.PerformClick(); else boite.Close();
                }
            };
            minuterie.Start();
            try { action(); }
            finally { minuterie.Dispose(); }
            return titres;
        }

        // A click at the left of the box, then the keys typed, each to the window that has the keyboard focus (a digit as its key and
        // character, → the right arrow).
        static void CliquerPuisTaper(Control boite, string touches)
        {
            Appuyer(boite, new System.Drawing.Point(5, boite.Height / 2));
            foreach (char c in touches)
            {
                var focus = Control.FromHandle((IntPtr)typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI").GetMethod("GetFocus", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null));
                foreach (int message in c == '→' ? new[] { 0x0100, 0x0101 } : new[] { 0x0100, 0x0102, 0x0101 })
                    if (focus != null) Appeler(focus, "WndProc", Message.Create(focus.Handle, message, (IntPtr)(c == '→' ? (int)Keys.Right : c), IntPtr.Zero));
            }
        }

        // A client of this test range.
        static void Client()
        {
            Sql("delete from client_s where idclient = 10000; insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, type_client, langue, actif) " +
                "values (10000, 'H13-10000', 'Planchers Travaux', '7 rue Chantier', 'Laval', 'H7A 1A1', 1, 1, 1, 0, 1);");
        }

        [Fact]
        public void A7_travaux_en_cours_sommaire_par_projet_et_detaille_en_date_du()
        {
            Connecter();
            Client();
            string tec = "tec_cout_reel_engager_achat_marchandise, tec_cout_reel_engager_installation, tec_cout_reel_engager_autres, tec_cout_reel_engager_depenses, tec_prix_facturer_au_client, " +
                "tec_prix_facturer_au_client_installation, tec_prix_facturer_au_client_materiel, tec_cout_reel_engager_heures_payer, travaux_en_cours";
            string vider = string.Concat(tec.Split(',').Select(t => $"delete from {t.Trim()} where {(t.Contains("heures_payer") || t.Contains("facturer") || t.Contains("travaux_en_cours") ? "idtransaction" : "idtransactions")} between 10000 and 10002;")) +
                "delete from transactions where idtransactions between 10000 and 10002; delete from projet_contracteur where id = 10000;";
            Sql(vider +
                "insert into projet_contracteur (id, num, nom, idclient) values (10000, 'P-10000', 'Projet Alpha', 10000);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idprojet_contracteur) values " +
                "(10000, 1000001, 1, 1, 10000, 2, '2024-03-01', 10000), (10001, 1000002, 1, 1, 10000, 2, '2024-03-02', 0), (10002, 1000003, 1, 1, 10000, 2, '2024-03-03', 0);" +
                // The snapshot of the estimates on the date (and one of the month before, not read): project price and cost (with and
                // without freight provision), material and installation shares.
                "insert into travaux_en_cours (idtransaction, date, cout_total, cout_total_sans_prov, sous_total, cout_total_mat, cout_total_mat_sans_prov, sous_total_mat, cout_total_ins, sous_total_ins) values " +
                "(10000, '2024-03-31', 1000, 950, 1500, 600, 570, 900, 400, 600), (10001, '2024-03-31', 200, 190, 300, 200, 190, 300, 0, 0), (10002, '2024-03-31', 500, 500, 800, 500, 500, 800, 0, 0)," +
                "(10000, '2024-02-29', 9, 9, 9, 9, 9, 9, 0, 0);" +
                // Costs committed up to the date: goods + installation − requisitions + paid hours; an expense after the date is left out.
                "insert into tec_cout_reel_engager_achat_marchandise (idtransactions, date, coutreelengager) values (10000, '2024-03-15', 300);" +
                "insert into tec_cout_reel_engager_installation (idtransactions, date, coutreelengager) values (10000, '2024-03-20', 100);" +
                "insert into tec_cout_reel_engager_autres (idtransactions, date, coutreelengagerrequisition, coutreelengagerappeldeservice) values (10000, '2024-03-25', 50, 77);" +
                "insert into tec_cout_reel_engager_depenses (idtransactions, date, coutreelengager) values (10000, '2024-04-15', 999);" +
                "insert into tec_cout_reel_engager_heures_payer (idtransaction, fin_travaux, coutreelengager) values (10001, '2024-03-10', 250);" +
                "insert into tec_prix_facturer_au_client (idtransaction, date, prixfacturer) values (10000, '2024-03-20', 700);" +
                "insert into tec_prix_facturer_au_client_installation (idtransaction, date, prixfacturerprogressif, prixfacturerforfaitaire) values (10000, '2024-03-20', 200, 50);" +
                "insert into tec_prix_facturer_au_client_materiel (idtransaction, date, prixfacturerprogressif, prixfacturerforfaitaire) values (10000, '2024-03-20', 400, 0);");
            Connecter();
            try
            {
                // As qitmRapportGestion opens the management report: "Work in progress" of the client as of March 31.
                using (var f = new frmRapportGestion2())
                {
                    f.Show();
                    Champ<RadioButton>(f, "rdnTravauxEnCours").Checked = true;
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 3, 31);
                    Champ<TextBox>(f, "txtClient").Text = "H13-10000";
                    Champ<CheckBox>(f, "chkGrouperParProjet").Checked = true;
                    Assert.Empty(Boites(f, () => Activer(f, "qProduire")));
                    string sommaire = ApercuOuvert();

                    Assert.Contains("TRAVAUX EN COURS", sommaire);
                    // Under its project: price, cost with provision, committed cost (300 + 100 − 50), billed, progress 350 / 1000.
                    Assert.Contains(string.Join("|", "P-10000 - Projet Alpha", "1000001", "2024-03-01", "Planchers travaux", n2(1500), n2(1000), n2(350), n2(700), 0.35m.ToString("p1")), sommaire);
                    // Without a project; paid hours beyond the estimate: progress capped at 100 %.
                    Assert.Contains(string.Join("|", "Aucun projets", "1000002", "2024-03-02", "Planchers travaux", n2(300), n2(200), n2(250), n2(0), 1m.ToString("p1")), sommaire);
                    // No cost committed yet: left out.
                    Assert.DoesNotContain("1000003", sommaire);
                    // The project's total, then the report's.
                    Assert.Contains(string.Join("|", 0.35m.ToString("p1"), n2(1500), n2(1000), n2(350), n2(700), n2(1800), n2(1200), n2(600), n2(700)), sommaire);

                    // Detailed, without freight provision, not grouped.
                    Champ<RadioButton>(f, "rdnDetaille").Checked = true;
                    Champ<CheckBox>(f, "chkGrouperParProjet").Checked = false;
                    Champ<CheckBox>(f, "chkExclureTransportCalculAvancement").Checked = true;
                    Assert.Empty(Boites(f, () => Activer(f, "qProduire")));
                    string detail = ApercuOuvert();
                    f.Close();

                    Assert.DoesNotContain("Projet Alpha", detail);
                    // Material price and cost, installation price and cost, billed, progress 350 / 950.
                    Assert.Contains(string.Join("|", "1000001", "2024-03-01", "Planchers travaux", n2(900), n2(570), n2(600), n2(400), n2(700), (350m / 950m).ToString("p1")), detail);
                    Assert.Contains(string.Join("|", "1000002", "2024-03-02", "Planchers travaux", n2(300), n2(190), n2(0), n2(0), n2(0), 1m.ToString("p1")), detail);
                    Assert.Contains(string.Join("|", n2(1200), n2(760), n2(600), n2(400), n2(700)), detail);
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        // A project whose goods cost comes from an order line not yet billed by the supplier: the transport share of that
        // line has no supplier invoice to read, and the report is still produced.
        [Fact]
        public void A7_travaux_en_cours_avec_une_ligne_de_commande_non_facturee_par_le_fournisseur()
        {
            Connecter();
            Client();
            string vider = "delete from tec_cout_reel_engager_achat_marchandise where idtransactions = 10040; delete from travaux_en_cours where idtransaction = 10040;" +
                "delete from transactions where idtransactions = 10040;";
            Sql(vider +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, idprojet_contracteur) values " +
                "(10040, 1000040, 1, 1, 10000, 2, '2024-03-04', 0);" +
                "insert into travaux_en_cours (idtransaction, date, cout_total, cout_total_sans_prov, sous_total, cout_total_mat, cout_total_mat_sans_prov, sous_total_mat, cout_total_ins, sous_total_ins) values " +
                "(10040, '2024-03-31', 500, 500, 800, 500, 500, 800, 0, 0);" +
                "insert into tec_cout_reel_engager_achat_marchandise (idtransactions, date, coutreelengager, idlignecommande) values (10040, '2024-03-15', 200, 10040);");
            Connecter();
            try
            {
                using (var f = new frmRapportGestion2())
                {
                    f.Show();
                    Champ<RadioButton>(f, "rdnTravauxEnCours").Checked = true;
                    Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 3, 31);
                    Champ<TextBox>(f, "txtClient").Text = "H13-10000";
                    Assert.Empty(Boites(f, () => Activer(f, "qProduire")));
                    string texte = ApercuOuvert();
                    f.Close();

                    // Price, cost, committed goods cost, billed, progress 200 / 500.
                    Assert.Contains(string.Join("|", "1000040", "2024-03-04", "Planchers travaux", n2(800), n2(500), n2(200), n2(0), 0.4m.ToString("p1")), texte);
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        [Fact]
        public void A7_le_rapport_choisi_apres_un_autre_au_menu_est_celui_produit()
        {
            Connecter();
            string texte = null;
            List<string> boites = null;
            bool commission = true;
            FacturationTests.SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmRapportGestion_ItemActivated", null, null);
                var f = m.MdiChildren.OfType<frmRapportGestion2>().Single();
                // The user first picks the commissions, then changes his mind for the work in progress as of March 31.
                Champ<RadioButton>(f, "rdnCommission").PerformClick();
                Champ<RadioButton>(f, "rdnTravauxEnCours").PerformClick();
                commission = Champ<RadioButton>(f, "rdnCommission").Checked;
                Champ<DevExpress.XtraEditors.DateEdit>(f, "dtpAu").DateTime = new DateTime(2024, 3, 31);
                boites = Boites(f, () => Activer(f, "qProduire"));
                texte = ApercuOuvert();
                f.Close();
            });
            Assert.False(commission);
            Assert.Empty(boites);
            Assert.Contains("TRAVAUX EN COURS", texte);
        }

        // The dates cleared by the delivery-slip report, « Commissions » asks for its period instead of running on today,
        // and both boxes show no date, on opening as after the clearing; a date typed after one click in each blank box is the one the report
        // is for.
        [Fact]
        public void A7_les_commissions_sans_dates_demandent_une_date_de_debut_et_de_fin()
        {
            Connecter();
            new GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            var messages = new List<string>();
            var dates = new List<string>();
            string rapport = null;
            FacturationTests.SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmRapportGestion_ItemActivated", null, null);
                var f = m.MdiChildren.OfType<frmRapportGestion2>().Single();
                void Dates() => dates.AddRange(new[] { "dtpDu", "dtpAu" }.Select(d => Champ<DevExpress.XtraEditors.DateEdit>(f, d).Text));
                Dates();
                Champ<RadioButton>(f, "rdnBonLivraison").PerformClick();
                Champ<RadioButton>(f, "rdnCommission").PerformClick();
                Dates();
                void Produire() => Boites(f, () => Activer(f, "qProduire"), traiter: b => { messages.Add(FacturationTests.Texte(b)); b.Close(); return true; });
                Produire();
                CliquerPuisTaper(Champ<Control>(f, "dtpDu"), "2025→11→28");
                CliquerPuisTaper(Champ<Control>(f, "dtpAu"), "2025→12→03");
                Produire();
                rapport = ApercuOuvert();
                f.Close();
            });
            Assert.Equal(new[] { "Vous devez sélectionner une date de début et une date de fin" }, messages);
            Assert.All(dates, d => Assert.Equal("", d.Trim()));
            Assert.Contains("novembre 28, 2025|Du|Au|décembre 3, 2025", rapport);
        }

        [Fact]
        public void V11_horaire_hebdomadaire_imprime_les_installations_de_la_semaine()
        {
            Connecter();
            Client();
            // The weekly schedule opens on the current week (Sunday to Saturday).
            var dimanche = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            string vider = "delete from installationoccurence_fs where idoccurence between 10000 and 10004; delete from installationoccurence where id between 10000 and 10004;" +
                "delete from installationassignation where id between 10000 and 10002; delete from fournisseur_s where idfournisseur = 10000;" +
                "delete from transactions where idtransactions = 10010;";
            Sql(vider +
                "insert into fournisseur_s (idfournisseur, numero, nom, nom_affichage, actif) values (10000, 'FS-10000', 'Poseurs Alpha inc.', 'Poseurs Alpha', 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction, expedie_a1, expedie_a2) values " +
                "(10010, 1000011, 1, @moi, 10000, 2, @lundi, '12 rue Nord', 'Terrebonne');" +
                "insert into installationassignation (id, idsuccursale, noreference, idusagervendeur, noclient, type) values " +
                "(10000, 1, 1000010, @moi, 'H13-10000', 0), (10001, 1, 1000011, @moi, 'H13-10000', 0), (10002, 1, 1000012, @moi, 'H13-10000', 1);" +
                "insert into installationoccurence (id, idassignation, date, tempsreserve, statut, commentaire, strtemps_reserve) values " +
                "(10000, 10000, @lundi, 3, 3, 'Pose du bois franc', '8 h'), (10001, 10001, @mardi, 0, 3, 'Sablage', ''), (10002, 10000, @mercredi, 3, (select id from typeentite where type = 7 and numero = 5), 'Annule', '')," +
                "(10003, 10002, @mardi, 3, 3, 'Livraison du tapis', ''), (10004, 10000, @suivante, 3, 3, 'Semaine suivante', '');" +
                "insert into installationoccurence_fs (idfournisseur, idoccurence) values (10000, 10000), (10000, 10001);",
                ("@moi", Auth.Usager.Id), ("@lundi", dimanche.AddDays(1)), ("@mardi", dimanche.AddDays(2)), ("@mercredi", dimanche.AddDays(3)), ("@suivante", dimanche.AddDays(8)));
            Connecter();
            try
            {
                // As qbtnHoraireHebdo opens the weekly schedule (installations), then Print.
                using (var f = new frmHoraireHebdomadaire())
                {
                    f.Show();
                    Assert.Empty(Boites(f, () => Activer(f, "qbtnImprimer")));
                    string texte = ApercuOuvert();
                    f.Close();

                    Assert.Contains("HORAIRE HEBDOMADAIRE", texte);
                    // One line per installation of the week: date, reference, client, address (the transaction's ship-to
                    // address when it has one), installer, reserved time (the text entered, else the period), salesman, comment.
                    Assert.Contains(string.Join("|", dimanche.AddDays(1).ToShortDateString(), "1000010", "Planchers Travaux", "7 rue Chantier, Laval", "Poseurs Alpha", "8 h", "Test Testeur", "Pose du bois franc"), texte);
                    Assert.Contains(string.Join("|", dimanche.AddDays(2).ToShortDateString(), "1000011", "Planchers Travaux", "12 rue Nord Terrebonne", "Poseurs Alpha", "Aucun", "Test Testeur", "Sablage"), texte);
                    // Cancelled, a delivery (another tab) and next week's are not printed.
                    Assert.DoesNotContain("Annule", texte);
                    Assert.DoesNotContain("Livraison du tapis", texte);
                    Assert.DoesNotContain("Semaine suivante", texte);
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        [Fact]
        public void V11_le_rapport_des_livraisons_se_lit_sans_la_permission_de_tous_les_usagers_ou_avec_un_fournisseur_choisi()
        {
            Connecter();
            var horaire = new GetDatabase().GetHoraire;
            // A user without the all-users schedule permission, then one who has it and picks a service supplier.
            Assert.Empty(horaire.GetLstRapportLivraison(RENSATIX.Entites.Horaire.TypeHoraire.livraison, false, null, null, null, null, false,
                DateTime.Today, DateTime.Today, new List<int>(), false, idfs: 10000, horairetoususagers: false));
            Assert.Empty(horaire.GetLstRapportLivraison(RENSATIX.Entites.Horaire.TypeHoraire.livraison, false, null, "10000", null, null, false,
                DateTime.Today, DateTime.Today, new List<int>(), false, horairetoususagers: true));
        }

        [Fact]
        public void F2_installations_payees_d_une_transaction_imprimees_depuis_la_facturation_fournisseur()
        {
            Connecter();
            Client();
            string vider = "delete from fournisseur_s_facture_detail where idfacture between 10020 and 10021; delete from fournisseur_s_facture where idfacture between 10020 and 10021;" +
                "delete from transactions_detail where idtransaction = 10020; delete from transactions where idtransactions = 10020; delete from produit where id between 10020 and 10021;" +
                "delete from categories where idcategories between 10020 and 10021; delete from fournisseur_s where idfournisseur = 10020;";
            Sql(vider +
                "insert into fournisseur_s (idfournisseur, numero, nom, numero_rbq, actif) values (10020, 'FS-10020', 'Poseurs Beta', '5678-1234-01', 1);" +
                // Installation lines are those of categories with an incidence on the installation (1 or 3).
                "insert into categories (idcategories, code, aucune_incidence) values (10020, 'INS13', 1), (10021, 'MAT13', 0);" +
                "insert into produit (id, numero, descriptionfr, categorieproduit, actif) values (10020, 'INS-10020', 'Pose', 10020, 1), (10021, 'MAT-10021', 'Bois', 10021, 1);" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10020, 1000020, 1, 1, 10000, 2, '2024-05-01');" +
                "insert into transactions_detail (idtransactions_detail, idtransaction, ligne, idproduit, qte_vendue, cout, prix, description) values " +
                "(10020, 10020, 1, 10020, 100, 2.5, 4, 'Pose de bois franc'), (10021, 10020, 2, 10020, 1, 80, 120, 'Escalier'), (10022, 10020, 3, 10021, 100, 3, 6, 'Bois franc');" +
                // Two invoices of the installer paid line 1 (the first in two parts); line 2 is not paid yet.
                "insert into fournisseur_s_facture (idfacture, numero, idfournisseur, date, sous_total) values (10020, 'FP-10020', 10020, '2024-05-10', 200), (10021, 'FP-10021', 10020, '2024-05-20', 50);" +
                "insert into fournisseur_s_facture_detail (idfacture, idtransaction_detail, montant_paye, type_commande) values (10020, 10020, 150, 1), (10020, 10020, 50, 1), (10021, 10020, 50, 1);");
            Connecter();
            try
            {
                // As qitmFacturesFournisseurs opens the supplier invoices: the transaction's installations are loaded, then Print.
                using (var f = new RENSATIX.Comptabilite.frmFactureFournisseur(RENSATIX.Comptabilite.Fournisseur.FactureFournisseur.Type.facture))
                {
                    f.Show();
                    var transaction = Champ<TextBox>(f, "txtTransaction");
                    transaction.Text = "1000020";
                    transaction.Modified = true;
                    Assert.Empty(Boites(f, () => f.GetType().GetMethod("txtTransaction_Validating", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { transaction, new System.ComponentModel.CancelEventArgs() })));
                    Assert.Empty(Boites(f, () => Activer(f, "qitmImprimer")));
                    string texte = ApercuOuvert();
                    f.Close();

                    Assert.Contains("INSTALLATIONS PAYÉES", texte);
                    Assert.Contains("Transaction : 1000020", texte);
                    // Under the installer: one line per invoice that paid an installation line (latest first), with the line's cost and what that invoice paid on it.
                    Assert.Contains(string.Join("|", "FS-10020 - Poseurs Beta 5678-1234-01", "1000020", "1", "Pose de bois franc", "FP-10021", "2024-05-20", n2(250), n2(50),
                        "1000020", "1", "Pose de bois franc", "FP-10020", "2024-05-10", n2(250), n2(200)), texte);
                    // The unpaid installation line is listed without invoice; the material line is not an installation.
                    Assert.Contains(string.Join("|", "1000020", "2", "Escalier"), texte);
                    Assert.DoesNotContain("Bois franc", texte);
                    // The installer's totals, then the report's (a line paid by two invoices shows its cost on both rows).
                    Assert.Contains(string.Join("|", n2(200), n2(500), n2(250), n2(580), n2(250)), texte);
                }
            }
            finally
            {
                Sql(vider);
            }
        }

        [Fact]
        public void V4_transaction_en_pdf_avec_les_conditions_de_vente_au_verso()
        {
            Connecter();
            Client();
            var dossier = Path.Combine(Path.GetTempPath(), "h13-v4") + Path.DirectorySeparatorChar;
            if (Directory.Exists(dossier)) Directory.Delete(dossier, true);
            Directory.CreateDirectory(dossier);
            string vider = "delete from template_impression_devexpress where nom = 'Conditions 10030'; delete from transactions_detail where idtransaction = 10030; delete from transactions where idtransactions = 10030;";
            Sql(vider +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10030, 1000030, 1, @moi, 10000, 2, '2024-06-03');" +
                "insert into transactions_detail (idtransaction, ligne, qte_vendue, prix, description) values (10030, 1, 2, 49.95, 'Tapis berbere');", ("@moi", Auth.Usager.Id));
            try
            {
                // The terms of sale (back page) as the template designer saves them: the layout of the terms report, compressed.
                var modele = new RENSATIX.Comptabilite.XtraRapportFacturation.XtraConditionsDeVenteVerso(true);
                modele.GetRichTextBox().Rtf = @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\f0\fs20 Les marchandises demeurent la propriete du vendeur jusqu'au paiement complet.\par}";
                var conditions = new RENSATIX.Comptabilite.Template(0, "Conditions 10030", string.Empty, RENSATIX.Comptabilite.Template.Type.conditionsDeVenteVerso,
                    RENSATIX.Comptabilite.Template.AffichageParDefault.autre, Parametre.Langue.francais, Auth.Usager.Id);
                using (var memo = new MemoryStream())
                {
                    modele.SaveLayoutToXml(memo);
                    conditions.Fichier = Methodes.CompressByteArray(memo.ToArray());
                }
                conditions.Insert();
                int idVerso = Convert.ToInt32(Scalaire("select idtemplate from template_impression_devexpress where nom = 'Conditions 10030'"));
                Connecter();

                // As frmImpTransaction prints a batch to PDF in the chosen folder, with the terms chosen for the back.
                Methodes.ImprimerTransaction(new GetDatabase().GetFacturation.GetTransactionParId(10030), 0, frmImpTransaction.Choix.pdf, false, null, idVerso,
                    new System.Drawing.Printing.PrinterSettings(), true, true, false, false, false, false, false, false, null, null, dossier);

                var fichier = Directory.GetFiles(dossier, "*.pdf").Single();
                var doc = PdfReader.Open(fichier, PdfDocumentOpenMode.Import);
                // The transaction's pages (drawn from the invoice template), then the terms on a page of their own at the end.
                Assert.True(doc.PageCount >= 2);
                string verso = string.Join("|", Textes(ContentReader.ReadContent(doc.Pages[doc.PageCount - 1])));
                Assert.Contains("Les marchandises demeurent la propriete du vendeur", verso.Replace("|", " "));
            }
            finally
            {
                Sql(vider);
                Directory.Delete(dossier, true);
            }
        }

        [Fact]
        public void V8_outil_de_conception_imprime_les_materiaux_par_groupe()
        {
            Connecter();
            Client();
            string vider = "delete from transactions_conception_soumission where idtransaction = 10040; delete from transactions where idtransactions = 10040; delete from produit where id between 10040 and 10042;";
            Sql(vider +
                "insert into produit (id, numero, descriptionfr, actif, du_promotion, au_promotion) values (10040, 'BOIS-10040', 'Bois franc', 1, '2000-01-01', '2000-01-01'), (10041, 'SP-10041', 'Sous-plancher', 1, '2000-01-01', '2000-01-01'), (10042, 'CER-10042', 'Ceramique', 1, '2000-01-01', '2000-01-01');" +
                "insert into transactions (idtransactions, reference, idsuccursale, idusager_vendeur, idclient, type_transaction, date_transaction) values (10040, 1000040, 1, @moi, 10000, 1, '2024-07-02');" +
                // The quote's design grid (materials): two groups, their products with quantity, units, cost and price.
                "insert into transactions_conception_soumission (idprojet, idtransaction, idgroupe, description, quantite, nbr_logement, type_ligne, idproduit, nom_groupe, type_categorie, cout, prix, ordre_ligne) values " +
                "(10040, 10040, 1, '', 0, 1, 0, 0, 'Salon', 0, 0, 0, 0), (10041, 10040, 1, 'Bois franc chene', 20, 1, 2, 10040, '', 0, 3, 5, 1), (10042, 10040, 1, 'Sous-plancher', 20, 1, 2, 10041, '', 0, 1, 1.5, 2)," +
                "(10043, 10040, 2, '', 0, 1, 0, 0, 'Cuisine', 0, 0, 0, 0), (10044, 10040, 2, 'Ceramique', 10, 2, 2, 10042, '', 0, 4, 8, 1);", ("@moi", Auth.Usager.Id));
            Connecter();
            try
            {
                // As qitmGenererSoumission opens the design tool of the quote, then Print with the settings' defaults.
                using (var f = new frmGenererSoumission(10040, new List<Transaction.Detail>()))
                {
                    // Shown loads the grids.
                    f.Show();
                    Application.DoEvents();
                    Assert.Empty(Boites(f, () => Activer(f, "qitmImprimer"),
                        traiter: reglages => { if (!(reglages is frmGenererSoumissionImpression)) return false; Activer(reglages, "qitmImprimer"); return true; }));
                    string texte = ApercuOuvert();
                    Assert.Empty(Boites(f, f.Close));

                    // The materials, then the labour (none here), each under its title.
                    Assert.Contains("SOUMISSION # 1000040 (Matériaux)", texte);
                    Assert.Contains("SOUMISSION # 1000040 (Installations)", texte);
                    // Under each group its products: number, description, quantity, units, price and total quantity (quantity × units);
                    // the group's total (costs are not printed by default). The « Unités totales » lines sum each product over the groups:
                    // their total is the materials' (60), and nothing adds them to the groups' again.
                    Assert.Contains(string.Join("|", "Ceramique", n2(10), "2", n2(8), n2(20), n2(60), "Cuisine", "CER-10042", "Ceramique", n2(10), "2", n2(8), n2(20), n2(20)), texte);
                    Assert.Contains(string.Join("|", "Salon", "BOIS-10040", "Bois franc chene", n2(20), "1", n2(5), n2(20), "SP-10041", "Sous-plancher", n2(20), "1", n2(1.5m), n2(20), n2(40), "SOUMISSION # 1000040 (Installations)"), texte);
                    Assert.DoesNotContain("Coût", texte);
                }
            }
            finally
            {
                Sql(vider);
            }
        }
    }
}
