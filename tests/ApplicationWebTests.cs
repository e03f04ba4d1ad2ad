using System;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using RENSATIX;
using Xunit;
using static Tests.Commun;

namespace Tests
{
    // 004, behind the login: the pages of the vendor's web app, opened in frmApplicationWeb once its API (the
    // stand-in stubs/ApplicationWeb, AdresseApiWebApp) has given the server's time and taken the sign-in token.
    public class ApplicationWebTests : IDisposable
    {
        public void Dispose() => Auth.Usager = null;

        // The window runs its own message loop on an STA thread; a dialog left open fails the test instead of hanging it.
        static void SurFil(Func<Form> creer, Action<Form> surAffichage)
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
            if (erreur != null) throw new Exception(erreur.ToString(), erreur);
        }

        // I6: "Prise d'inventaire" opens the web app's inventory count page with a token naming the company's
        // database, the user, the branch and the server's time.
        [Fact]
        public void I6_la_prise_d_inventaire_ouvre_la_page_web_avec_le_jeton_de_l_usager()
        {
            Connecter();
            string lien = null, titre = null;
            SurFil(() => new menu(), m =>
            {
                Appeler(m, "qitmPriseInv_ItemActivated", null, null);
                var page = Application.OpenForms.OfType<frmApplicationWeb>().Single();
                lien = Champ<string>(page, "lienwebapp");
                titre = page.Text;
                page.Close();
                page.Dispose();
            });

            Assert.Equal("Prise de l'inventaire", titre);
            const string debut = "https://webapp.vendorhost.example:443/PriseInventaire/PIApplicationBureau?token=";
            Assert.StartsWith(debut, lien);
            var jeton = Encoding.UTF8.GetString(Convert.FromBase64String(lien.Substring(debut.Length))).Split('&');
            Assert.Equal(new[] { "database=" + BaseDeDonnees, "userid=" + Auth.Usager.Id, "succursaleActive=1" }, jeton.Take(3));
            Assert.StartsWith("time=", jeton[3]);
            Assert.True((DateTime.Now - DateTime.Parse(jeton[3].Substring(5))).Duration() < TimeSpan.FromMinutes(5));
        }
    }
}
