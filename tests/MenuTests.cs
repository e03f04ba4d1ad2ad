using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using RENSATIX.Comptabilite;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004: behind the login, the main window (menu) and the counter shell (menucomptoir) open on the test
    // company, with their constructor, Load and Shown (background watchers included), and their client-card
    // item opens frmClient (at the counter, after the PIN form).
    public class MenuTests : IDisposable
    {
        // The login state is left as the other tests expect it (no user).
        public void Dispose() { Auth.Usager = null; Auth.UsagerComptoir = null; }

        // A click on the ribbon or toolbar item as the Qios stand-in shows it.
        static void Activer(object item) => ((ToolStripItem)Champ(item, "Part")).PerformClick();

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        // Disposed after Close: its hidden transaction list (frmLstTransacMenuPrin) cancels every close, so the menu stays open.
        internal static void SurFil(Func<Form> creer, Action<Form> surAffichage)
        {
            Exception erreur = null;
            var fil = new Thread(() =>
            {
                try
                {
                    var f = creer();
                    f.Shown += (s, e) => { try { Application.DoEvents(); surAffichage(f); } catch (Exception ex) { erreur = ex; } finally { f.Close(); f.Dispose(); } };
                    Application.Run(f);
                }
                catch (Exception e) { erreur = erreur ?? e; }
            });
            fil.SetApartmentState(ApartmentState.STA);
            fil.IsBackground = true;
            fil.Start();
            if (!fil.Join(60000)) throw new TimeoutException("la fenêtre ne s'est pas refermée (dialogue bloquant ?)");
            if (erreur != null) throw new Exception(erreur.Message, erreur);
        }

        // Pages of the ribbon as the stand-in shows them (a tab control in the ribbon), as "name=title".
        static string[] Onglets(Form f, string ruban) =>
            ((Control)Champ(f, ruban)).Controls.OfType<TabControl>().Single().TabPages.Cast<TabPage>().Select(p => p.Name + "=" + p.Text).ToArray();

        [Fact]
        public void Le_menu_s_ouvre_avec_ses_onglets_et_la_fiche_client_ouvre_frmClient()
        {
            Connecter();
            // The user has ticked "ne plus afficher" on the news pop-up, which is modal (splashControl1_SplashClosed).
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            string[] onglets = null;
            string titre = null;
            bool fiche = false;
            SurFil(() => new menu(), m =>
            {
                titre = m.Text;
                onglets = Onglets(m, "qMenu");
                Activer(Champ(m, "qbtnFicheDeClient"));
                Application.DoEvents();
                fiche = m.MdiChildren.OfType<frmClient>().Any(c => c.Visible);
            });
            foreach (var o in new[] { "qrClient=Ventes", "qRibbonClient=Clients", "qRibbonFournisseur=Fournisseurs", "qRibbonComptabilite=Comptabilité", "qrInventaire=Inventaire" })
                Assert.Contains(o, onglets);
            // Warehouse and settings pages take their title from the strings resource (Strings.en_CA.Menu).
            Assert.Contains(onglets, o => o.StartsWith("qRibbonPage1="));
            Assert.Contains(onglets, o => o.StartsWith("qrParametre="));
            // The company keeps its own books (parametre), so the AcombaX accounting page is hidden.
            Assert.DoesNotContain(onglets, o => o.StartsWith("qrComptabilite="));
            Assert.Equal("RENSATIX - COMPAGNIE", titre);
            Assert.True(fiche);
        }

        [Fact]
        public void Le_comptoir_s_ouvre_et_sa_fiche_client_demande_le_NIP_puis_ouvre_frmClient()
        {
            Connecter();
            // A counter user (usager.usagercomptoir = 1) whose PIN is 86420, with the permissions of the test user.
            Sql(@"delete from permission where idusager = 8642; delete from permission_comptabilite where idusager = 8642; delete from usager where id = 8642;
                  insert into usager (id, nomusager, idsuccursale, nom, prenom, actif, courriel, motdepasse, estequipe, langue, nbre_instance, licence, visibilite,
                                      usagercomptoir, nip, msg_nouveautes_ne_plus_afficher)
                    values (8642, 'comptoir8642', 1, 'Comptoir', 'Test', 1, 'comptoir8642@exemple.test', '', 0, 0, 5, 0, 0, 1, '86420', 1);
                  create temporary table p as select * from permission where idusager = @t; update p set id = 0, idusager = 8642; insert into permission select * from p;
                  create temporary table pc as select * from permission_comptabilite where idusager = @t; update pc set idusager = 8642;
                  insert into permission_comptabilite select * from pc;", ("@t", Auth.Usager.Id));
            // As the login does for a counter user.
            var comptoir = new RENSATIX.Entites.GetDatabase().GetUsager.GetUsagerParCourrielPourAuthentification("comptoir8642@exemple.test", null, null);
            Assert.True(comptoir.UsagerComptoir);
            Auth.Usager = null;
            Auth.UsagerComptoir = comptoir;
            bool nip = false, fiche = false;
            int? usagerDeLaFiche = null;
            string titre = null;
            SurFil(() => new menucomptoir(), m =>
            {
                titre = m.Text;
                // The PIN form and the client card are modal: a timer of this thread answers them.
                var minuterie = new System.Windows.Forms.Timer { Interval = 100 };
                minuterie.Tick += (s, e) =>
                {
                    var n = Application.OpenForms.OfType<frmSaisirNip>().FirstOrDefault(x => x.Visible);
                    if (n != null && !nip)
                    {
                        nip = true;
                        ((TextBox)Champ(n, "txtNip")).Text = "86420";
                        Activer(Champ(n, "qitmConfirmer"));
                        return;
                    }
                    var c = Application.OpenForms.OfType<frmClient>().FirstOrDefault(x => x.Visible);
                    if (c != null) { fiche = true; usagerDeLaFiche = Auth.Usager?.Id; c.Close(); }
                };
                minuterie.Start();
                Activer(Champ(m, "qitmFicheClient"));
                minuterie.Dispose();
            });
            Assert.Equal("RENSATIX - COMPAGNIE", titre);
            Assert.True(nip);
            Assert.True(fiche);
            Assert.Equal(8642, usagerDeLaFiche);
            Assert.Null(Auth.Usager);
        }

        [Fact]
        public void Le_comptoir_liste_un_appel_de_service_sans_transaction_et_oublie_l_usager_NIP_refuse_par_division()
        {
            Connecter();
            new RENSATIX.Entites.GetDatabase().GetUsager.UpdateMsgNouveautesNePlusAfficher();
            // A client of a division the PIN user (the test user, PIN 97531) is not part of, with an open service call
            // that names no transaction (reference left empty).
            Sql(@"delete from appelservice where client = 'H76-8650'; delete from client_s_division where idclient = 8650; delete from client_s where idclient = 8650;
                  delete from typeentite where id = 8650; delete from usager_division where idusager = @t; update usager set nip = '97531' where id = @t;
                  insert into client_s (idclient, numero, nom, adresse, ville, code_postal, idpays, idprovince, idtaxe_groupe, idterme_paiement, idrecevable, langue, actif)
                    values (8650, 'H76-8650', 'Appels Comptoir', '1 rue du Test', 'Laval', 'H7G 2T1', 1, 1, 1, 1, 1, 0, 1);
                  insert into typeentite (id, type, descriptionfr, descriptionan, numero, code) values (8650, 0, 'Division H76', 'Division H76', 0, '');
                  insert into client_s_division (idclient, iddivision) values (8650, 8650);
                  insert into appelservice (numero, client, reference, reclamation, statut, dateouverture) values (8650, 'H76-8650', 0, 'Porte', 0, now());", ("@t", Auth.Usager.Id));
            Auth.UsagerComptoir = Auth.Usager;
            Auth.Usager = null;
            var listees = new System.Collections.Generic.List<int>();
            var messages = new System.Collections.Generic.List<string>();
            bool nip = false;
            try
            {
                SurFil(() => new menucomptoir(), m =>
                {
                    ((TextBox)Champ(m, "txtNumeroClient")).Text = "H76-8650";
                    Appeler(m, "txtNumeroClient_Validating", null, null);
                    var liste = (System.Collections.Generic.List<RENSATIX.Entites.Transaction>)Champ(Champ(m, "frmLstTransac"), "lstTransactions");
                    listees.AddRange(liste.Select(t => t.Reference));
                    FacturationTests.AttendrePayeEnEntier((frmLstTransacMenuPrin)Champ(m, "frmLstTransac"));
                    Sql("update parametre set facturation_par_division = 1");
                    var minuterie = FacturationTests.Repondre(f =>
                    {
                        if (f is frmSaisirNip n) { nip = true; ((TextBox)Champ(n, "txtNip")).Text = "97531"; Activer(Champ(n, "qitmConfirmer")); return true; }
                        if (f is frmConfirmerClient c) { ((TextBox)Champ(c, "txtNumero")).Text = "H76-8650"; FacturationTests.Cliquer(c, "btnConfirmer"); return true; }
                        if (f.GetType() != typeof(Form)) messages.Add(FacturationTests.Texte(f));
                        return false;
                    }, m);
                    Appeler(m, "qitmFactureDirect_ItemActivated", null, null);
                    minuterie.Dispose();
                });
            }
            finally { Sql("update parametre set facturation_par_division = 0; update usager set nip = '' where nip = '97531'"); }
            Assert.Equal(new[] { 8650 }, listees);
            Assert.True(nip);
            Assert.Single(messages);
            Assert.Contains("ne fait pas partie de votre division", messages[0]);
            // The refusal signs the PIN user out again.
            Assert.Null(Auth.Usager);
        }
    }
}
